/*
 * Handles the frying step. Every trigger entry plays pan_fry, but only the first one untags the
 * sibling spatula_con so drag handling stops moving it. It then swings the spatula and, when that
 * ends, hides it and this object and fades in meat_cooked. Finally it hides the parent group,
 * shows plate_target and slides tray_meat to (400, -280).
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class fryColliderDetect : MonoBehaviour
{
    int fryNum = 0;
    bool isFirstSucceed = true;
    private void OnTriggerEnter2D(Collider2D other)
    {
        AudioManager.instance.PlaySound("pan_fry");
        if(isFirstSucceed==true)
        {
            isFirstSucceed = false;
            transform.parent.transform.Find("spatula_con").gameObject.tag = "Untagged";

            // Two yoyo loops of 0.5 s go to x -25 and back, so OnComplete fires after one second.
            transform.parent.transform.Find("spatula_con").GetComponent<RectTransform>().DOAnchorPosX(-25, 0.5f).SetEase(Ease.Linear).SetLoops(2,LoopType.Yoyo).OnComplete(()=> {

                gameObject.SetActive(false);
                transform.parent.transform.Find("spatula_con").gameObject.SetActive(false); 
                transform.parent.transform.Find("meat_cooked").GetComponent<Image>().DOFade(1, 1f).OnComplete(() => {
                    transform.parent.gameObject.SetActive(false);
                    transform.parent.transform.parent.transform.Find("plate_target").gameObject.SetActive(true);
                    transform.parent.transform.parent.transform.Find("tray/tray_meat").GetComponent<RectTransform>().DOAnchorPos(new Vector2(400,-280),0.5f);
                });
                
            });
        }
    }

}
