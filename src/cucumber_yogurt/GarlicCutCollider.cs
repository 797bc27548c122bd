/*
 * Completes the garlic cut when any 2D trigger enters this cutting guide. It plays the cut sound,
 * hides the garlic and board knife, and fades in the cut garlic. It then hides that, shows the
 * liquid bowl and slides the tray yogurt to (400, -280).
 */
using UnityEngine;
using DG.Tweening;

public class GarlicCutCollider : MonoBehaviour
{
    float enterY;
    float exitY;
    bool iscut;

    void OnTriggerEnter2D(Collider2D other)
    {
        AudioManager.instance.PlaySound("cutvegetables");
        transform.parent.gameObject.SetActive(false);
        transform.parent.transform.parent.transform.Find("knife_cut").gameObject.SetActive(false);
        transform.parent.transform.parent.transform.Find("garlic_cut").GetComponent<UnityEngine.UI.Image>().DOFade(1, 1).OnComplete(()=>{
            transform.parent.transform.parent.transform.Find("garlic_cut").gameObject.SetActive(false);
            transform.parent.transform.parent.transform.Find("liquid").gameObject.SetActive(true);
            transform.parent.transform.parent.transform.parent.Find("tray/tray_yogurt").GetComponent<RectTransform>().DOAnchorPos(new Vector2(400, -280), 0.5f);
        });
    }

    void OnTriggerExit2D(Collider2D other)
    {
    }

    /// <summary>
    /// Reports success only when the vertical span between entry and exit is at least 20 units.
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
