/*
 * On the first trigger contact it plays the sibling spatula_con's DOTween path and untags that
 * spatula. When the path completes, the spatula hides, this object's mixed child fades in over 1
 * s, and this object deactivates. Then the sibling dough fades in, rolling slides to x 400, and
 * dough's collider is enabled.
 */
using UnityEngine;
using DG.Tweening;

public class BaguetteLiquidCollider : MonoBehaviour
{
    int fryNum;

    bool isFirstSucceed = true;
    void OnTriggerEnter2D(Collider2D other)
    {
        // This sound plays on every contact; only the sequence below is limited to the first one.
        AudioManager.instance.PlaySound("spoon");

        if (isFirstSucceed)
        {
            isFirstSucceed = false;
            transform.parent.transform.Find("spatula_con").GetComponent<DOTweenPath>().DOPlay();
            //首次成功之后，使得蛋液装盘任务的托盘的铲子停止进入碗的移动
            GameObject tray_spatula = transform.parent.transform.Find("spatula_con").gameObject;
            tray_spatula.tag = "Untagged";//将Tag修改为不可触发碰撞，阻止再次动画播放
            transform.parent.transform.Find("spatula_con").GetComponent<DOTweenPath>().onComplete.AddListener(delegate ()
            {
                transform.parent.transform.Find("spatula_con").gameObject.SetActive(false);
                transform.Find("mixed").GetComponent<UnityEngine.UI.Image>().DOFade(1, 1).OnComplete(delegate ()
                {
                    transform.gameObject.SetActive(false);
                    transform.parent.transform.Find("dough").GetComponent<UnityEngine.UI.Image>().DOFade(1, 0.5f).OnComplete(delegate()
                    {
                        transform.parent.transform.Find("rolling").GetComponent<RectTransform>().DOAnchorPosX(400, 0.5f);
                        transform.parent.transform.Find("dough").GetComponent<BoxCollider2D>().enabled = true;
                    });

                });
            });
            
        }



    }
}
