/*
 * Advances the potato step when a collider tagged cook enters. It plays a cutting sound, hides
 * this object's parent and knife_cut, and fades potato_cut in over one second. It then swaps
 * potato_cut for liquid, enables liquid/potato_cut's collider and starts a blinking hint.
 */
using UnityEngine;
using DG.Tweening;
public class PotatoPieCollider : MonoBehaviour
{
    float enterY;
    float exitY;
    bool iscut;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "cook")
        {
            AudioManager.instance.PlaySound("cutvegetables");
            this.transform.parent.gameObject.SetActive(false);
            this.transform.parent.parent.transform.Find("knife_cut").gameObject.SetActive(false);
            this.transform.parent.parent.transform.Find("potato_cut").GetComponent<UnityEngine.UI.Image>().DOFade(1, 1).OnComplete(delegate
            {
                this.transform.parent.parent.transform.Find("potato_cut").gameObject.SetActive(false);
                this.transform.parent.parent.transform.Find("liquid").gameObject.SetActive(true);
                this.transform.parent.parent.transform.Find("liquid/potato_cut").GetComponent<BoxCollider2D>().enabled = true;
                this.transform.parent.parent.transform.Find("liquid/point").gameObject.SetActive(true);
                this.transform.parent.parent.transform.Find("liquid/point/Image").GetComponent<UnityEngine.UI.Image>().DOFade(0, 0.2f).SetLoops(-1, LoopType.Yoyo);
            });
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
    }
    /// <summary>
    /// Counts a cut as good only when exitY and enterY differ by at least 20: 100 and 115 give 15,
    /// so false; 100 and 125 give 25, so true.
    /// </summary>
    public bool GetCutSucceed()
    {
        if (Mathf.Abs(exitY - enterY) < 20)
        {
            return false;
        }
        return true;
    }
}
