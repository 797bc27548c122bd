/*
 * Runs a drag-and-drop cooking minigame on a UI canvas. While the mouse is held, Update moves the
 * shared "ingredients" image and any object tagged "cook" with the cursor. Pressing on a
 * "tray"-tagged object either swaps the knife for a draggable cut knife or loads that ingredient's
 * texture into the "ingredients" image. Releasing the ingredient within distanceThreshold of
 * targetPos plays a tween chain that slides the next tray item in, so the stages run flour,
 * squidraw, potato, squid. After squidraw the target moves from the cutting board to the induction
 * cooker, and after squid the plate, the eating background and a one-second particle effect are
 * shown.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 制作炸花枝丸游戏控制器
/// </summary>
public class FrySquidCon : MonoBehaviour
{
  private Texture2D ingredientTex;// 食材图片
  /// <summary>
  /// Set in Start and cleared once the squid starts frying; while it is false, releasing the mouse
  /// never runs the drop logic.
  /// </summary>
  private bool begincook = false;// 是否开始炸
  /// <summary>
  /// Set true when flour is picked and false when squidraw is picked; potato and squid leave it
  /// unchanged. While it is true, the held ingredient tilts near the target.
  /// </summary>
  private bool isBottle = false;// 是否为旋转瓶
  /// <summary>
  /// Compared with the distance between anchored positions: 120 counts as close, 150 or more does
  /// not.
  /// </summary>
  public int distanceThreshold = 150;// 距离检测阈值
  private string ingredientTexPath = "Texture/CookGame/CountryFood/SquidPotato/";// 食材路径
  /// <summary>
  /// Chooses which tween chain runs on a drop; it is not cleared after a drop.
  /// </summary>
  private string CurrentIngreident = string.Empty;// 当前鼠标移动的食材
  /// <summary>
  /// Replaced in Start by the RightDownPos child's position. Picked ingredients start here, are
  /// parked here after a drop, and each next tray item slides here.
  /// </summary>
  private Vector2 RightDownPos = new Vector2(400f, -280f);// 右下角位置
  /// <summary>
  /// Starts as the cutting board's anchored position and moves to the induction cooker's once
  /// squidraw is dropped.
  /// </summary>
  private Vector2 targetPos = Vector2.zero;// 操作台位置


  /// <summary>
  /// Slides the knife in over half a second and reads both anchor positions from the scene, so the
  /// initial values of RightDownPos and targetPos are replaced before the first Update.
  /// </summary>
  void Start () 
  {
    // 刀的位置使它可以滑动
    transform.Find("cuttingboard/knife")
    .GetComponent<RectTransform>().DOAnchorPosX(410, 0.5f);

    begincook = true;

    RightDownPos = transform.Find("RightDownPos").GetComponent<RectTransform>().anchoredPosition;

    targetPos = transform.Find("cuttingboard").GetComponent<RectTransform>().anchoredPosition;
  }
  

  /// <summary>
  /// Each frame while the left button is held, this drags, picks from the tray and tilts; on the
  /// frame of release, it checks for a drop.
  /// </summary>
  void Update () 
  {
    if (Input.GetMouseButton(0))
    {
      // Following runs before the raycast. On the frame an ingredient is picked, it stays at
      // RightDownPos and starts following the cursor on the next frame.
      if (transform.Find("ingredients").gameObject.activeSelf)
      {
        Vector2 local_pos = Vector2.zero;
        // Converts the cursor into this object's rect space so it can be written as the
        // ingredient's anchored position.
        RectTransformUtility.ScreenPointToLocalPointInRectangle( gameObject.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out  local_pos);
        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = local_pos;
      }
      
      // A ray with zero direction returns the collider under the cursor point, if there is one.
      RaycastHit2D hitInfo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

      if (hitInfo.collider != null)
      {
        if (hitInfo.collider.gameObject.tag=="cook")
        {
          // The object named spatula_con is tagged cook but is excluded from dragging.
          if (hitInfo.collider.gameObject.name!="spatula_con")
          {
            // 被点中的物体跟随鼠标移动
            Vector2 local_pos = Vector2.zero;
            // Uses the hit object's parent rect, since anchoredPosition is measured in the
            // parent's space.
            RectTransformUtility.ScreenPointToLocalPointInRectangle( hitInfo.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out  local_pos);
            hitInfo.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = local_pos;
          }
        }
        else if (hitInfo.collider.gameObject.tag=="tray")
        {
          // Retagging knife_cut as cook makes it draggable by the branch above. The cut line
          // accepts contact only after the one-second fade, when its collider is enabled.
          if (hitInfo.collider.gameObject.name=="knife")
          {
            // 刀挪开后，砧板上显示切割线
            transform.Find("cuttingboard/knife_cut").gameObject.tag = "cook";
            hitInfo.collider.gameObject.SetActive(false);
            transform.Find("cuttingboard/knife_cut").gameObject.SetActive(true);

            transform.Find("cuttingboard/potato/line").GetComponent<Image>().DOFade(1f, 1f).OnComplete(()=>
            {
              transform.Find("cuttingboard/potato/line").GetComponent<BoxCollider2D>().enabled = true;
            });
          }
          else if (hitInfo.collider.gameObject.name=="flour")
          {
            CurrentIngreident = "flour";

            // The texture's pixel size becomes both the image size and the collider size, so the
            // draggable area matches the picture. The four ingredient branches differ only in the
            // texture name, the tray image they hide and the isBottle update.
            ingredientTex = Resources.Load(ingredientTexPath+"flour") as Texture2D;
            transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
            transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
            transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
            transform.Find("ingredients").gameObject.SetActive(true);
            transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
            // 拿走了托盘中的食材图片
            transform.Find("tray/tray_flour").gameObject.SetActive(false);
            // Only the flour pour tilts; see the distance check below.
            isBottle = true;
          }
          else if (hitInfo.collider.gameObject.name=="squidraw")
          {
            CurrentIngreident = "squidraw";

            ingredientTex = Resources.Load(ingredientTexPath+"squidraw") as Texture2D;
            transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
            transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
            transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
            transform.Find("ingredients").gameObject.SetActive(true);
            transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
            // 拿走了托盘中的食材图片
            transform.Find("tray/tray_squidraw").gameObject.SetActive(false);
            isBottle = false;
          }
          else if (hitInfo.collider.gameObject.name == "potato")
          {
            CurrentIngreident = "potato";

            ingredientTex = Resources.Load(ingredientTexPath+"potato") as Texture2D;
            transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
            transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
            transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
            transform.Find("ingredients").gameObject.SetActive(true);
            transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
            // 拿走了托盘中的食材图片
            transform.Find("tray/tray_potato").gameObject.SetActive(false);
          }
          else if (hitInfo.collider.gameObject.name == "squid")
          {
            CurrentIngreident = "squid";

            ingredientTex = Resources.Load(ingredientTexPath+"squid") as Texture2D;
            transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
            transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
            transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
            transform.Find("ingredients").gameObject.SetActive(true);
            transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
            // 拿走了托盘中的食材图片
            transform.Find("tray/tray_squid").gameObject.SetActive(false);
          }
        }
      }

      // 检测最新可操作物体是否靠近操作台中心
      if (Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
      {
        // While the ingredient follows the cursor, its position was reset earlier this frame. The
        // 100-degree tilt and 30-unit lift are therefore reapplied each frame rather than piling
        // up.
        if (isBottle)
        {
          transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0f, 0f, 100f);
          transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition += new Vector2(0f, 30f);
        }
      }
      else
      {
        // 设置为默认朝向
        transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0f, 0f, 0f);
      }
    }

    // Only a release within distanceThreshold of targetPos counts as a drop; a release elsewhere
    // leaves the ingredient where it is and still active.
    if (Input.GetMouseButtonUp(0))
    {
      // 当鼠标松开时
      if (begincook)
      {
        // 若最新可操作物体靠近操作台
        if (Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
        {
          // 强制将可操作物体放回原来位置并隐藏
          transform.Find("ingredients").gameObject.SetActive(false);
          transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;

          if (CurrentIngreident=="flour")
          {
            AudioManager.instance.PlaySound("solidinbowl");
            transform.Find("cuttingboard/liquid/flour").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(()=>
            {
              // Flour reveals its layer in the bowl and then brings squidraw in as the next item.
              transform.Find("tray/tray_squidraw").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
            });
          }
          else if (CurrentIngreident=="squidraw")
          {
            AudioManager.instance.PlaySound("solidinbowl");
            transform.Find("cuttingboard/liquid/squidraw").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(()=>
            {
              // The squid layer fades in after squidraw. The scene then switches to the cooker and
              // targetPos moves there, so later drops must land on the cooker.
              transform.Find("cuttingboard/liquid/squid").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(()=>
              {
                // 隐藏操作台
                transform.Find("cuttingboard").gameObject.SetActive(false);
                transform.Find("inductioncooker").gameObject.SetActive(true);

                // 修改操作台位置
                targetPos = transform.Find("inductioncooker").GetComponent<RectTransform>().anchoredPosition;

                transform.Find("tray/tray_potato").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
              });
            });
          }
          else if (CurrentIngreident=="potato")
          {
            AudioManager.instance.PlaySound("fry");
            // The raw potato fades in over 0.5 s and out over 0.1 s while the fried image fades
            // in. The raw node is then hidden and the squid tray item slides in.
            transform.Find("inductioncooker/potato").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(()=>
            {
              transform.Find("inductioncooker/potato").GetComponent<Image>().DOFade(0f, 0.1f);
              // 操作台展示炸土豆图片
              transform.Find("inductioncooker/potato/potato_cook").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(()=>
              {
                transform.Find("inductioncooker/potato").gameObject.SetActive(false);

                transform.Find("tray/tray_squid").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
              });
            });
          }
          else if (CurrentIngreident=="squid")
          {
            AudioManager.instance.PlaySound("fry");
            transform.Find("inductioncooker/squid").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(()=>
            {
              // Cleared as soon as the raw squid has faded in, so no later release enters the drop
              // logic.
              begincook = false;
              transform.Find("inductioncooker/squid").GetComponent<Image>().DOFade(0f, 0.1f);
              // 操作台展示炸花枝图片
              transform.Find("inductioncooker/squid/squid_cook").GetComponent<Image>().DOFade(1f, 2.5f).SetEase(Ease.OutExpo).OnComplete(()=>
              {
                AudioManager.instance.PlaySound("finishfood");

                transform.Find("inductioncooker").gameObject.SetActive(false);
                // Needs an active object named UIRoot that has a CanvasScaler; its match mode is
                // switched to Shrink before the eating scene appears.
                GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;
                // 加载桌面并推入食物
                transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
                // eat_bg is shown both under this object's parent and under this object.
                transform.Find("eat_bg").gameObject.SetActive(true);
                
                transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f, 0.4f, 0.4f);
                transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -153.5f);
                // Success particles stay on for one second.
                StartCoroutine(ShowPartical(1));

                transform.Find("plate_target").gameObject.SetActive(true);
                // The finished food's collider is enabled only at this point, so raycasts and
                // triggers reach it only after cooking ends.
                transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled = true;
              });
            });
          }
        }
      }
    }
  }


  /// <summary>
  /// 显示成功粒子特效
  /// </summary>
  IEnumerator ShowPartical(float time)
  {
    // Turns the particle node on, waits the given number of seconds in scaled time, then turns it
    // off.
    transform.Find("plate_target/succeed_partical").gameObject.SetActive(true);
    yield return new WaitForSeconds(time);
    transform.Find("plate_target/succeed_partical").gameObject.SetActive(false);
  }
}
