/*
 * Runs a one-time cooking-finished sequence when something enters this object's 2D trigger. Every
 * entry plays the spoon sound, but only the first starts the spatula's path tween and shakes this
 * object. When that path completes, the boil sound plays and the finish image fades in over 2
 * seconds. After that fade, the cooking panel is hidden, the canvas switches to Shrink matching,
 * and the plate with the finished food is shown, faded in and tagged "cook".
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class SpoonCollider : MonoBehaviour
{
    private int fryNum;
    /// <summary>
    /// Cleared on the first trigger entry so the sequence and its listener are set up once; later
    /// entries only play the sound.
    /// </summary>
    private bool isFirstSucceed = true;

    private void OnTriggerEnter2D(Collider2D other)
    {
        AudioManager.instance.PlaySound("spoon");
		if (isFirstSucceed)
        {
            isFirstSucceed = false;
            transform.parent.transform.Find("spatula_con").GetComponent<DOTweenPath>().DOPlay();
            transform.parent.transform.Find("spatula_con").gameObject.tag = "Untagged";

            // DOTween shake of the anchored position: 4 seconds, strength 1, 10 vibrations,
            // randomness 90, fading out at the end.
            GetComponent<RectTransform>().DOShakeAnchorPos(4, 1, 10, 90, false, true);
            transform.parent.transform.Find("spatula_con").GetComponent<DOTweenPath>().onComplete.AddListener(() =>
            {
                AudioManager.instance.PlaySound("boil");
                transform.parent.transform.Find("finish").GetComponent<Image>().DOFade(1, 2).OnComplete(() =>
                {
                    transform.parent.gameObject.SetActive(false);
					GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;
                    // "eat_bg" is searched for under both the great-grandparent and the
                    // grandparent, and each found object is activated.
                    transform.parent.transform.parent.transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
                    transform.parent.transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
                    AudioManager.instance.PlaySound("finishfood");
                    // The plate is shown at 0.4 scale, 153.5 units below its anchor.
                    transform.parent.transform.parent.transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f,0.4f,0.4f);
                    transform.parent.transform.parent.transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -153.5f);

                    transform.parent.transform.parent.transform.Find("plate_target").gameObject.SetActive(true);
                    transform.parent.transform.parent.transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled = true;
                    transform.parent.transform.parent.transform.Find("plate_target/succeed_partical").gameObject.SetActive(true);
                    
                    // Only once the food is fully opaque are the particles hidden and the "cook"
                    // tag set.
                    transform.parent.transform.parent.transform.Find("plate_target/completefood").GetComponent<Image>().DOFade(1, 1.5f).OnComplete(()=> {
                        transform.parent.transform.parent.transform.Find("plate_target/succeed_partical").gameObject.SetActive(false);
                        transform.parent.transform.parent.transform.Find("plate_target/completefood").gameObject.tag = "cook";
                    });
                });
            });
        }
    }
}
