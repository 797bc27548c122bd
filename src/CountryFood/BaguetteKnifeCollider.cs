/*
 * When any collider enters its 2D trigger, it plays the cutting sound, hides itself and knife_con,
 * and fades dough_bread in over one second. Once that fade ends, it hides the parent, shows the
 * sibling oven and slides tray_bread to (400, -280).
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class BaguetteKnifeCollider : MonoBehaviour
{
    private float enterY;   // 进入时的y分量
    private float exitY;    // 离开时的y分量

    bool iscut;
    void OnTriggerEnter2D(Collider2D other)
    {
        AudioManager.instance.PlaySound("cutvegetables");
        transform.gameObject.SetActive(false);
        transform.parent.transform.Find("knife_con").gameObject.SetActive(false);
        transform.parent.transform.Find("dough_bread").GetComponent<Image>().DOFade(1, 1).OnComplete(() =>
        {
            transform.parent.gameObject.SetActive(false);
            transform.parent.transform.parent.transform.Find("oven").gameObject.SetActive(true);
            //将tray里的面包改为可以拖动状态
            transform.parent.transform.parent.transform.Find("tray/tray_bread").GetComponent<RectTransform>().DOAnchorPos(new Vector2(400, -280), 0.5f);
        });
    }

    public bool GetCutSucceed()
    {
        // True when enterY and exitY differ by 20 or more in either direction; for example, 100
        // and 85 differ by 15, giving false.
        if (Mathf.Abs(exitY - enterY) < 20)
        {
            return false;
        }
        return true;
    }
}
