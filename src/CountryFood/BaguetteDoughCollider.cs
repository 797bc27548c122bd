/*
 * On its first 2D trigger contact it hides itself and the rolling pin, fades dough_cut in over one
 * second, then enables dough_cut's collider and shows point, whose image blinks in an endless yoyo
 * fade.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class BaguetteDoughCollider : MonoBehaviour
{
    int RollingNum;
    bool isfirstSucceed = true;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (isfirstSucceed)
        {
            // Cleared before any other step, so later contacts during the fade do nothing.
            isfirstSucceed = false;
            transform.gameObject.SetActive(false);
            transform.parent.transform.Find("rolling_con").gameObject.SetActive(false);
            transform.parent.transform.Find("dough_cut").GetComponent<Image>().DOFade(1, 1).OnComplete(() =>
            {
                transform.parent.transform.Find("dough_cut").GetComponent<BoxCollider2D>().enabled = true;
                transform.parent.transform.Find("point").gameObject.SetActive(true);
                transform.parent.transform.Find("point/Image").GetComponent<Image>().DOFade(0, 0.2f).SetLoops(-1, LoopType.Yoyo);
            });
        }
    }
}
