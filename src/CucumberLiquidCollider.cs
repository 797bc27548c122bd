/*
 * Drives the mixing step. The first trigger contact plays the spatula's path, and when the path
 * ends, the spatula hides and the "mixed" image fades in. After that, this step closes, the
 * freezer step opens and the mixed tray slides to (400, -280). Every contact plays the spoon
 * sound.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CucumberLiquidCollider : MonoBehaviour
{
    private int fryNum = 0;
    private bool isFirstSucceed = true;
    private void OnTriggerEnter2D(Collider2D other)
    {
        AudioManager.instance.PlaySound("spoon");
        // The flag lets the animation chain start just once, so later contacts only replay the
        // sound.
        if (isFirstSucceed)
        {
            isFirstSucceed = false;
            transform.parent.transform.Find("spatula_con").GetComponent<DOTweenPath>().DOPlay();
            transform.parent.transform.Find("spatula_con").gameObject.tag = "Untagged";
            transform.parent.transform.Find("spatula_con").GetComponent<DOTweenPath>().onComplete.AddListener(() =>
            {
                transform.parent.transform.Find("spatula_con").gameObject.SetActive(false);
                transform.Find("mixed").GetComponent<Image>().DOFade(1, 1).OnComplete(() =>
                {
                    this.transform.parent.gameObject.SetActive(false);
                    this.transform.parent.transform.parent.transform.Find("freezer").gameObject.SetActive(true);
                    this.transform.parent.transform.parent.transform.Find("tray/tray_mixed").GetComponent<RectTransform>().DOAnchorPos(new Vector2(400, -280), 0.5f);
                });
            });
        }
        
        
    }
}
