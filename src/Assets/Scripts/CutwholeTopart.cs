/*
 * Handles one cut: when any 2D collider enters this trigger, it plays the cutvegetables sound and
 * hides its parent and the grandparent's knife_cut. It then fades chicken_cut in over 2 s, and on
 * completion hides the grandparent, shows the inductioncooker beside it and slides tray_chicken to
 * (400, -280).
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CutwholeTopart : MonoBehaviour
{
    private float enterY;
    private float exitY;
    private bool iscut;

    private void OnTriggerEnter2D(Collider2D other)
    {
        AudioManager.instance.PlaySound("cutvegetables");
        transform.parent.gameObject.SetActive(false);
        transform.parent.transform.parent.transform.Find("knife_cut").gameObject.SetActive(false);
        transform.parent.transform.parent.transform.Find("chicken_cut").GetComponent<Image>().DOFade(1, 2).OnComplete(() =>
        {
            transform.parent.transform.parent.gameObject.SetActive(false);
            transform.parent.transform.parent.transform.parent.transform.Find("inductioncooker").gameObject.SetActive(true);
            transform.parent.transform.parent.transform.parent.transform.Find("tray/tray_chicken").GetComponent<RectTransform>().DOAnchorPos(new Vector2(400, -280), 1, false);
        });
    }
    private void OnTriggerExit2D(Collider2D other)
    {
    }

    /// <summary>
    /// Returns true when the two heights differ by at least 20; for example, 100 and 115 differ by
    /// 15, which gives false.
    /// </summary>
    public bool GetCutSucceed()
    {
        if (Mathf.Abs(exitY - enterY) < 20)
            return false;
        else
            return true;
    }

}
