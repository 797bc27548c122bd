/*
 * Runs a cutting step. When an object tagged "cook" enters this trigger, it plays a sound, hides
 * its own parent panel and parks the cut knife. It then fades in the cut cucumber image and, once
 * that finishes, swaps it for the garlic step and slides the knife aside. Every lookup goes
 * through the grandparent, so those named objects must sit there.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CucumberCutCollider : MonoBehaviour
{
    private float enterY;
    private float exitY;

    private bool iscut=false;
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Any collider not tagged "cook" is ignored.
        if(other.gameObject.tag== "cook")
        {
            AudioManager.instance.PlaySound("cutvegetables");
            this.transform.parent.gameObject.SetActive(false);
            this.transform.parent.transform.parent.transform.Find("knife_cut").gameObject.SetActive(false);
            this.transform.parent.transform.parent.transform.Find("knife_cut").GetComponent<RectTransform>().anchoredPosition = new Vector2(396, 0);

            // The garlic step only appears after this one-second fade to full opacity completes.
            this.transform.parent.transform.parent.transform.Find("cucumber_cut").GetComponent<Image>().DOFade(1, 1).OnComplete(()=> {
                this.transform.parent.transform.parent.transform.Find("cucumber_cut").gameObject.SetActive(false);
                this.transform.parent.transform.parent.transform.Find("garlic").gameObject.SetActive(true);
                this.transform.parent.transform.parent.transform.Find("knife").GetComponent<RectTransform>().DOAnchorPosX(410, 0.5f);
            });
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
       
    }

    public bool GetCutSucceed()
    {
        // Vertical travel under 20 counts as a failed cut: entering at 100 and leaving at 115
        // gives 15, so false.
        if (Mathf.Abs(exitY - enterY) < 20)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
}
