/*
 * Plays a spoon sound on every 2D trigger entry, whatever the other collider is. Only the first
 * entry starts a stirring sequence, with each step chained through tween completion callbacks. It
 * ends with the parent hidden, inductioncooker shown, and tray/tray_oystermix sliding to (400,
 * -280) over half a second.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.UI;
public class OysterCollider : MonoBehaviour
{
    private int fryNum;
    private bool isFirstSucceed = true;
    private void OnTriggerEnter2D(Collider2D other)
    {
        {
            AudioManager.instance.PlaySound("spoon");
            if (isFirstSucceed)
            {
                // Cleared first, so later entries only play the sound and the one-shot sequence
                // cannot be stacked.
                isFirstSucceed = false;
                this.transform.parent.transform.Find("spatula_con").GetComponent<DOTweenPath>().DOPlay();
                // Untagging takes spatula_con out of the drag handling that moves objects tagged
                // cook.
                this.transform.parent.transform.Find("spatula_con").gameObject.tag = "Untagged";
                this.transform.parent.transform.Find("spatula_con").GetComponent<DOTweenPath>().onComplete.AddListener(delegate
                {
                    this.transform.parent.transform.Find("spatula_con").gameObject.SetActive(false);
                    this.transform.Find("mixed").GetComponent<Image>().DOFade(1, 1).OnComplete(
                    delegate
                    {
                        this.transform.parent.gameObject.SetActive(false);

                        this.transform.parent.parent.transform.Find("inductioncooker").gameObject.SetActive(true);
                        this.transform.parent.parent.transform.Find("tray/tray_oystermix").GetComponent<RectTransform>().DOAnchorPos(new Vector2(400, -280), 0.5f);
                    });
                });
            }
        }
    }
}
