/*
 * Runs a one-time finish for the beef step when something enters this object's 2D trigger. The
 * sibling spatula_con plays its DOTweenPath and is untagged, so BurgerCon stops dragging it. Then
 * this object and the spatula hide, beefinpot fades in, the parent panel closes, the cuttingboard
 * opens and tray_meatfilling slides to (400, -280).
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class BeefCollider : MonoBehaviour
{

    int fryNum = 0;
    bool isFirstSucceed = true;
    void OnTriggerEnter2D(Collider2D other)
    {
        // The spoon sound plays on every trigger entry, but isFirstSucceed lets the sequence, and
        // the single onComplete listener it adds, run only on the first entry.
        AudioManager.instance.PlaySound("spoon");
        if (isFirstSucceed)
        {
            isFirstSucceed = false;
            transform.parent.transform.Find("spatula_con").GetComponent<DOTweenPath>().DOPlay();
            transform.parent.transform.Find("spatula_con").gameObject.tag = "Untagged";
            transform.GetComponent<RectTransform>().DOShakeAnchorPos(4f, 1f);
            transform.parent.transform.Find("spatula_con").GetComponent<DOTweenPath>().onComplete.AddListener(() => {
                gameObject.SetActive(false);
                transform.parent.transform.Find("spatula_con").gameObject.SetActive(false);
                transform.parent.transform.Find("beefinpot").GetComponent<Image>().DOFade(1, 1f).OnComplete(() => {
                    transform.parent.gameObject.SetActive(false);
                    transform.parent.transform.parent.transform.Find("cuttingboard").gameObject.SetActive(true);
                    transform.parent.transform.parent.transform.Find("tray/tray_meatfilling").GetComponent<RectTransform>().DOAnchorPos(new Vector2(400, -280), 0.5f);
                });
            });
        }
    }
}
