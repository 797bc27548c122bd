/*
 * When an object tagged "cook" enters this trigger, plays a cutting sound, hides the cutting stage
 * and fades in the cut image, then swaps the scene to the induction cooker and slides its spatula
 * to x 520.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CutColliderDetect : MonoBehaviour {
    private float enterY = 0f;
    private float exitY = 0f;
    bool iscut = false;

    void OnTriggerEnter2D (Collider2D other)
    {
        if (other.gameObject.tag == "cook") {
            AudioManager.instance.PlaySound ("cutvegetables");
            transform.parent.gameObject.SetActive (false);
            transform.parent.transform.parent.transform.Find ("knife_cut").gameObject.SetActive (false);
            // The swap waits for the 0.5 s fade to finish, so the grandparent stays visible until
            // the cut image is fully opaque.
            transform.parent.transform.parent.transform.Find ("pineapple_cut").GetComponent<Image> ().DOFade (1f, 0.5f).OnComplete (() => {
                transform.parent.transform.parent.gameObject.SetActive (false);
                transform.parent.transform.parent.transform.parent.transform.Find ("inductioncooker").gameObject.SetActive (true);
                transform.parent.transform.parent.transform.parent.transform.Find ("inductioncooker/spatula").GetComponent<RectTransform> ().DOAnchorPosX (520f, 0.5f);
            });
        }
    }

    /// <summary>
    /// True when the vertical travel is at least 20 units, e.g. enterY 0 and exitY 25 give true, 15
    /// gives false.
    /// </summary>
    public bool GetCutSucceed()
    {
        if (Mathf.Abs (exitY - enterY) < 20) {
            return false;
        }
        return true;
    }
}
