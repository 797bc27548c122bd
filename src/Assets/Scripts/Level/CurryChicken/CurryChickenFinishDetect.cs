/*
 * Finishes the dish when something enters this object's 2D trigger. Every entry plays the frying
 * sound, but only the first one starts the finishing chain: a spatula stir, a fade of the finished
 * pan, then a switch to the serving view with the plate. Each step starts from the previous
 * tween's completion callback, so the order is fixed.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

public class CurryChickenFinishDetect : MonoBehaviour
{
    private int fryNum = 0;
    /// <summary>
    /// Latch that makes the finishing chain run once even if the trigger is entered again.
    /// </summary>
    private bool isFirstSucceed = true;
    private void OnTriggerEnter2D(Collider2D other)
    {
        AudioManager.instance.PlaySound("pan_fry");
        if (isFirstSucceed)
        {
            isFirstSucceed = false;
            // Untagging spatula_con stops CurryChickenCon's cook-tag drag from moving it during
            // the tween.
            transform.parent.transform.Find("spatula_con").gameObject.tag = "Untagged";
            // Two yoyo loops take the spatula to x -25 and back at 0.5 s each, so the stir lasts
            // one second.
            transform.parent.transform.Find("spatula_con").GetComponent<RectTransform>().DOAnchorPosX(-25, 0.5f, false).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo).OnComplete(() =>
            {
                AudioManager.instance.PlaySound("boil");
                transform.parent.transform.Find("finish").GetComponent<Image>().DOFade(1f, 2.5f).SetEase(Ease.OutExpo).OnComplete(() =>
                {
                    // Switches to the serving view: the cooker panel is hidden, the canvas scaler
                    // is set to Shrink, and the plate is shown at 0.4 scale with its particles.
                    transform.parent.gameObject.SetActive(false);
                    GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;
                    this.transform.parent.parent.parent.Find("eat_bg").gameObject.SetActive(true);
                    this.transform.parent.parent.Find("eat_bg").gameObject.SetActive(true);
                    this.transform.parent.parent.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f, 0.4f, 0.4f);
                    this.transform.parent.parent.Find("plate_target").GetComponent<RectTransform>().localPosition = new Vector3(0, -153.5f);
                    this.transform.parent.parent.Find("plate_target").gameObject.SetActive(true);
                    this.transform.parent.parent.Find("plate_target/succeed_partical").gameObject.SetActive(true);
                    this.transform.parent.parent.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled = true;
                    AudioManager.instance.PlaySound("finishfood");
                    this.transform.parent.parent.Find("plate_target/completefood").GetComponent<Image>().DOFade(1f, 1.5f).OnComplete(() =>
                    {
                        // The finished food gets the cook tag only after its fade, so it cannot be
                        // dragged while it is still appearing.
                        this.transform.parent.parent.Find("plate_target/completefood").gameObject.tag = "cook";
                        this.transform.parent.parent.Find("plate_target/succeed_partical").gameObject.SetActive(false);
                    });
                });
            });
        }
    }
}
