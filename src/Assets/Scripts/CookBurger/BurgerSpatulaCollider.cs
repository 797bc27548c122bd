/*
 * Finishes the frying step on the first 2D trigger entry, with pan_fry playing on every entry. It
 * first untags the sibling spatula_con so BurgerCon stops dragging it.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class BurgerSpatulaCollider : MonoBehaviour
{
    int fryNum = 0;
    bool isFirstSucceed = true;
    void OnTriggerEnter2D(Collider2D other)
    {
        AudioManager.instance.PlaySound("pan_fry");
        if (isFirstSucceed)
        {
            isFirstSucceed = false;
            transform.parent.transform.Find("spatula_con").gameObject.tag = "Untagged";
            // Two yoyo loops move the spatula to x = -25 and back over 1 s. Then this image fades
            // out while child meat_cook fades in, the cooker panel hides, plate_target appears and
            // tray_breadbottom slides to (370, -285).
            transform.parent.transform.Find("spatula_con").GetComponent<RectTransform>().DOAnchorPosX(-25, 0.5f)
                .SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo).OnComplete(()=> {
                    transform.GetComponent<Image>().DOFade(0, 0.1f);
                    transform.Find("meat_cook").GetComponent<Image>().DOFade(1, 1f).OnComplete(()=> {
                        transform.parent.gameObject.SetActive(false);
                        transform.parent.transform.parent.transform.Find("plate_target").gameObject.SetActive(true);
                        transform.parent.transform.parent.transform.Find("tray/tray_breadbottom").GetComponent<RectTransform>().DOAnchorPos(new Vector2(370, -285), 0.5f);
                    });
                });
        }
    }
}
