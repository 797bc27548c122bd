/*
 * Runs a one-shot cooking finish when something enters this trigger. It plays the spatula path and
 * shakes the water, then fades in the finished food, and finally switches to a scaled-down plate
 * that can be dragged. Every entry plays the spoon sound.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PotCollider : MonoBehaviour {

    int fryNum = 0;
    /// <summary>
    /// Cleared on the first entry, so later entries only play the sound and never restart the
    /// tweens or add a second completion listener.
    /// </summary>
    bool isFirstSucceed = true;

    void OnTriggerEnter2D(Collider2D other) {
        AudioManager.instance.PlaySound("spoon");

        if (isFirstSucceed) {
            isFirstSucceed = false;

            transform.parent.Find("spatula_con").GetComponent<DOTweenPath>().DOPlay();
            transform.parent.Find("spatula_con").gameObject.tag = "Untagged";
            transform.parent.Find("water/water_boil").GetComponent<RectTransform>().DOShakeAnchorPos(4, 1f, 10, 90);

            // Registered right after DOPlay in the same call, before the path can end, so it fires
            // once when the path finishes.
            transform.parent.Find("spatula_con").GetComponent<DOTweenPath>().onComplete.AddListener(() => {
                transform.parent.Find("water").gameObject.SetActive(false);
                transform.parent.Find("spatula_con").gameObject.SetActive(false);

                transform.parent.Find("ugari").GetComponent<Image>().DOFade(1f, 2.5f).SetEase(Ease.OutExpo).OnComplete(() => {
                    // Hiding the parent also hides this object, so it cannot trigger again after
                    // the fade.
                    transform.parent.transform.gameObject.SetActive(false);
                    GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;

                    transform.parent.parent.transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
                    transform.parent.parent.transform.Find("eat_bg").gameObject.SetActive(true);

                    transform.parent.parent.transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f, 0.4f, 0.4f);
                    transform.parent.parent.transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -153.5f);

                    transform.parent.parent.transform.Find("plate_target").gameObject.SetActive(true);
                    transform.parent.parent.transform.Find("plate_target/succeed_partical").gameObject.SetActive(true);

                    transform.parent.parent.transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled = true;
                    AudioManager.instance.PlaySound("finishfood");

                    transform.parent.parent.transform.Find("plate_target/completefood").GetComponent<Image>().DOFade(1f, 1.5f).OnComplete(()=> {
                        transform.parent.parent.transform.Find("plate_target/succeed_partical").gameObject.SetActive(false);
                        // The cook tag is set only after the 1.5 second fade; SushiCon.Update
                        // drags objects by this tag, so the food can be moved only once it is
                        // fully visible.
                        transform.parent.parent.transform.Find("plate_target/completefood").gameObject.tag = "cook";
                    });

                });
            });
        }
    }
}
