/*
 * Finishes the stirring step on the first trigger contact with the liquid: the spatula plays its
 * tween path, then the mixed layer fades in, the liquid hides, flakes appear and the mixed tray
 * item slides in.
 */
using UnityEngine;
using DG.Tweening;

public class ChickenbagLiquidCollider : MonoBehaviour
{
    /// <summary>
    /// Makes the path and its follow-up run once; later contacts only play the sound.
    /// </summary>
    private bool isFirstSucceed = true;
    //搅拌锅具
    void OnTriggerEnter2D(Collider2D other)
    {
        AudioManager.instance.PlaySound("spoon");
        if (isFirstSucceed)
        {
            isFirstSucceed = false;
            transform.parent.transform.Find("spatula_con").GetComponent<DOTweenPath>().DOPlay();
            // Untagging stops ChickenbagCon from dragging the spatula during the path.
            transform.parent.transform.Find("spatula_con").gameObject.tag = "Untagged";
            transform.parent.transform.Find("spatula_con").GetComponent<DOTweenPath>().onComplete.AddListener(() =>
            {
                transform.parent.transform.Find("spatula_con").gameObject.SetActive(false);
                transform.Find("mixed").GetComponent<UnityEngine.UI.Image>().DOFade(1, 1f).OnComplete(() =>
                {
                    gameObject.SetActive(false);
                    transform.parent.transform.Find("flake").gameObject.SetActive(true);
                    transform.parent.transform.parent.transform.Find("tray/tray_mixed").GetComponent<RectTransform>().DOAnchorPos(new Vector2(400, -280), 0.5f);
                });
            });
        }
    }
}
