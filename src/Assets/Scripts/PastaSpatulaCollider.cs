/*
 * Plays a frying sound on every 2D trigger contact, and on the first contact only runs a one-time
 * finishing sequence. The sequence locks the spatula control, swings it once, fades in the
 * finished food, then hides the cooker and switches the UIRoot canvas scaler to Shrink. It then
 * shows both eat_bg objects and a scaled-down plate, and finally turns the completed food into a
 * cook-tagged raycast target.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class PastaSpatulaCollider : MonoBehaviour
{
    private bool isFirstSucceed=true;//第一次翻炒完成才能隐藏锅和搅拌棒

    private int fryNum;
    private void OnTriggerEnter2D(Collider2D other)
    {
        AudioManager.instance.PlaySound("pan_fry");
        if(isFirstSucceed){
            isFirstSucceed=false;
            // Removing the cook tag stops PastaCon's drag branch from moving spatula_con while
            // this tween runs.
            transform.parent.transform.Find("spatula_con").gameObject.tag="Untagged";
            // Yoyo with two loops moves it to x = -25 over 0.5 s and back over another 0.5 s;
            // OnComplete fires only after both passes.
            transform.parent.transform.Find("spatula_con").GetComponent<RectTransform>().DOAnchorPosX(-25f,0.5f,false).SetEase(Ease.Linear).SetLoops(2,LoopType.Yoyo).OnComplete(()=>
            {
                transform.parent.transform.Find("finishfood").GetComponent<Image>().DOFade(1,2.5f).OnComplete(()=>
                {
                    transform.parent.gameObject.SetActive(false);//转场 锅消失 背景出现
                    // Shrink makes the canvas fit within the screen for the eating scene.
                    GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;
                    transform.parent.transform.parent.transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
                    transform.parent.transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
                    //盘子
                    transform.parent.transform.parent.transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f,0.4f,0.4f);
                    // The plate is placed at 0.4 scale, 153.5 units below its parent's center,
                    // before being shown.
                    transform.parent.transform.parent.transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-153.5f);
                    transform.parent.transform.parent.transform.Find("plate_target").gameObject.SetActive(true);
                    AudioManager.instance.PlaySound("finishfood");
                    transform.parent.transform.parent.transform.Find("plate_target/succeed_partical").gameObject.SetActive(true);
                    transform.parent.transform.parent.transform.Find("plate_target/completefood").GetComponent<Image>().DOFade(1,1.5f).OnComplete(()=>
                    {
                         transform.parent.transform.parent.transform.Find("plate_target/succeed_partical").gameObject.SetActive(false);
                         // Tagging the completed food cook and enabling its collider makes it a
                         // raycast target for cook-tag handling once the particles stop.
                         transform.parent.transform.parent.transform.Find("plate_target/completefood").gameObject.tag="cook";
                         transform.parent.transform.parent.transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled=true;
                    });
                });
            });
        }
    }
}
