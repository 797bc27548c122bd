/*
 * Plays the koala's reaction to food: releasing the pointer while something is inside this trigger
 * hides the finished dish and starts eating, two seconds later the mouth laughs, the arm waves and
 * clapping plays, and two seconds after that the arm returns to normal and the ending page opens.
 * beginEat and beginLaugh chain the two timed phases, each timer reset at its end.
 */
using UnityEngine;

public class KolaEatingAnimation : MonoBehaviour
{
    /// <summary>
    /// Set by any collider entering this trigger and cleared by any exiting, with no check of which
    /// collider it is.
    /// </summary>
    bool isEatArea;
    bool beginEat;
    bool beginLaugh;
    float laughtimer;
    float Eattimer;
     private void OnTriggerEnter2D(Collider2D other) {
         isEatArea = true;
     }
    private void OnTriggerExit2D(Collider2D other) {
         isEatArea = false;
     }
    
    void Start()
    {
        
    }

    
    void Update()
    {
        if(Input.GetMouseButtonUp(0))
        {
            if(isEatArea)
            {
                AudioManager.instance.PlaySound("koala_eat");
                transform.parent.transform.parent.transform.Find("plate_target/completefood").gameObject.SetActive(false);
                transform.Find("mouth").GetComponent<Animator>().CrossFade("MouseEat",0.1f);
                beginEat = true;            
                
            }
        }
        if(beginEat)
        {
            if(Eattimer<2)
            {
                Eattimer += Time.deltaTime;
            }
            else
            {
              beginEat = false;
              Eattimer = 0;
              transform.Find("mouth").GetComponent<Animator>().CrossFade("MouseLaugh",0.1f);
              transform.Find("arm").GetComponent<Animator>().CrossFade("ArmWave",0.1f);
              beginLaugh = true;
              AudioManager.instance.PlaySound("hands_clapping");
            }
        }
        if(beginLaugh)
        {
            if(laughtimer<2)
            {
                laughtimer += Time.deltaTime;
            }
            else
            {
                beginLaugh = false;
                laughtimer = 0;
                transform.Find("arm").GetComponent<Animator>().CrossFade("ArmNormal",0.1f);
                TinyTeam.UI.TTUIPage.ShowPage<UI_cookgameending>("CountryGame");
            }
        }
    }
}
