/*
 * Completes the potato cut when an object tagged cook enters this trigger. It plays the cut sound,
 * hides the parent and the cut knife, fades in the cut potato, then swaps it for the liquid and
 * slides the flour tray item to (370, -285).
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 切土豆节点
/// </summary>
public class PotatoCut : MonoBehaviour 
{
  float enterY = 0f;// 进入碰撞盒的高度y
  float exitY = 0f;// 离开碰撞盒的高度y
  bool isCut = false;

  /// <summary>
  /// Hiding the parent also disables this object, so the trigger fires at most once. The
  /// grandparent must hold knife_cut, potato_cut and liquid, and the object above it must hold
  /// tray/tray_flour.
  /// </summary>
  private void OnTriggerEnter2D(Collider2D other)
  {
    if (other.gameObject.tag=="cook")
    {
      // 播放切菜音效
      AudioManager.instance.PlaySound("cutvegetables");

      // 拿掉土豆根部连接
      transform.parent.gameObject.SetActive(false);
      transform.parent.transform.parent.transform.Find("knife_cut").gameObject.SetActive(false);

      // 切好的土豆逐渐显现
      transform.parent.transform.parent.transform.Find("potato_cut").GetComponent<Image>().DOFade(1f, 1f).OnComplete(()=>
      {
        transform.parent.transform.parent.transform.Find("potato_cut").gameObject.SetActive(false);
        // 展示土豆泥液体
        transform.parent.transform.parent.transform.Find("liquid").gameObject.SetActive(true);

        // 指引拿走地瓜粉
        transform.parent.transform.parent.transform.parent.transform.Find("tray/tray_flour").GetComponent<RectTransform>().DOAnchorPos(new Vector2(370f, -285f), 0.5f);
      });
    }
  }

  // 返回是否切完
  public bool GetCutSucceed()
  {
    // A cut counts when the two heights differ by 20 or more: entering at 100 and leaving at 75
    // gives 25, which is true; leaving at 90 gives 10, which is false.
    if (Mathf.Abs(exitY-enterY)<20)
    {
      return false;
    }

    return true;
  }
}
