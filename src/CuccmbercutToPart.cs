/*
 * Handles the cutting step: a collider tagged cook entering this trigger plays the cut sound,
 * hides the knife and fades in the cut cucumber, then swaps the board for the plate and the tomato
 * tray.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CuccmbercutToPart : MonoBehaviour
{

    bool iscut=false;
    float enterY = 0;
    float exitY = 0;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "cook")
        {
            AudioManager.instance.PlaySound("cutvegetables");
            // Deactivating the parent also deactivates this object, which stops further trigger
            // hits.
            transform.parent.gameObject.SetActive(false);
            transform.parent.transform.parent.transform.Find("knife_cut").gameObject.SetActive(false);
            transform.parent.transform.parent.transform.Find("cucumber_cut").GetComponent<Image>().DOFade(1, 2).OnComplete(() =>
            {
                transform.parent.transform.parent.gameObject.SetActive(false);
                transform.parent.transform.parent.transform.parent.Find("plate_target").gameObject.SetActive(true);
                transform.parent.transform.parent.transform.parent.Find("tray/tray_tomato").GetComponent<RectTransform>().DOAnchorPos(new Vector2(400, -280), 0.5f);
            });
        }
    }

    /// <summary>
    /// Returns true when the recorded enter and exit heights differ by at least 20; for example,
    /// 100 and 115 differ by 15, which gives false.
    /// </summary>
    public bool GetCutSucceed()
    {
        if(Mathf.Abs(exitY- enterY)<20)
        {
            return false;           
        }
        return true;
    }
}
