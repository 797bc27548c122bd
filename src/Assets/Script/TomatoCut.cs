/*
 * Handles the cut on the tomato's cut line. When a "cook"-tagged object, such as the active
 * cutting knife, enters this line's trigger, the whole tomato and the cutting knife are hidden and
 * the knife is reset to x = 396. The cut-tomato image then fades in over two seconds, after which
 * the cucumber appears and the board knife slides back to x = 410.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TomatoCut : MonoBehaviour
{
    float enterY;
    float exitY;
    bool iscut = false;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "cook")
        {
            AudioManager.instance.PlaySound("cutvegetables");

            // The parent is the tomato itself and its parent is the cutting board, which is why
            // siblings are looked up two levels up.
            transform.parent.gameObject.SetActive(false);
            transform.parent.transform.parent.transform.Find("knife_cut").gameObject.SetActive(false);
            transform.parent.transform.parent.transform.Find("knife_cut").GetComponent<RectTransform>().anchoredPosition = new Vector2(396, 0);
            transform.parent.transform.parent.transform.Find("tomato_cut").GetComponent<Image>().DOFade(1, 2).OnComplete(() =>
            {
                transform.parent.transform.parent.transform.Find("tomato_cut").gameObject.SetActive(false);
                transform.parent.transform.parent.transform.Find("cucumber").gameObject.SetActive(true);
                transform.parent.transform.parent.transform.Find("knife").GetComponent<RectTransform>().DOAnchorPosX(410, 0.5f);
            });
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
    }

    public bool GetCutSucceed()
    {
        // Counts a cut as successful when the vertical travel between enter and exit is at least
        // 20 units. For example, entering at 100 and exiting at 70 gives 30, which returns true.
        if (Mathf.Abs(exitY - enterY) < 20)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            if (iscut)
            {

            }
        }
    }
}
