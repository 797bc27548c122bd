/*
 * Handles the mixing step. Every trigger entry plays the spoon sound, but only the first one plays
 * the sibling spatula_con's DOTweenPath. When the path completes, the spatula and this object are
 * hidden, mixed fades in over 1 s and is then hidden, mold fades in over 0.5 s, and the
 * grandparent's tray/tray_mixed slides to (400, -280).
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Plugins;

public class DonutCollider : MonoBehaviour
{
    int fryNum = 0;
    bool isFirstSucceed = true;
    private void OnTriggerEnter2D(Collider2D other)
    {
        AudioManager.instance.PlaySound("spoon");
        if (isFirstSucceed == true)
        {
            isFirstSucceed = false;
            transform.parent.transform.Find("spatula_con").GetComponent<DOTweenPath>().DOPlay();
            // Untagging takes the spatula out of the drag handling, which only moves objects
            // tagged cook, so the player cannot pull it while the path plays.
            transform.parent.transform.Find("spatula_con").gameObject.tag = "Untagged";
            
            transform.parent.transform.Find("spatula_con").GetComponent<DOTweenPath>().onComplete.AddListener(() => {
                transform.parent.transform.Find("spatula_con").gameObject.SetActive(false);   
                gameObject.SetActive(false);              
                transform.parent.transform.Find("mixed").GetComponent<Image>().DOFade(1, 1f).OnComplete(() => {
                    transform.parent.transform.Find("mixed").gameObject.SetActive(false);
                    transform.parent.transform.Find("mold").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() => {
                        transform.parent.transform.parent.transform.Find("tray/tray_mixed").GetComponent<RectTransform>().DOAnchorPos(new Vector2(400, -280), 0.5f);
                    });
                });
            });
        }
    }

}
