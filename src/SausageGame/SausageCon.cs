/*
 * Runs a step-by-step sausage cooking minigame on a UI canvas. Each step slides one tray item to
 * RightDownPos; clicking it loads that item's texture into the shared ingredients image, which
 * then follows the mouse. Releasing it within distanceThreshold of targetPos plays the step's
 * animation and slides the next tray item in. The order is pork, egg, seasoning, spatula,
 * sausagemix, sausageraw, sausageboil, then the finished plate; no release branch here brings
 * tray_sausagemix in, as SausageCollider's sequence moves it. CurrentIngreident, isBottle,
 * targetPos and begincook carry state between frames.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;

/// <summary>
/// Every child is looked up by name through transform.Find, so the paths used below must exist; a
/// missing one returns null and the following GetComponent call throws.
/// </summary>
public class SausageCon : MonoBehaviour
{
    /// <summary>
    /// Holds the texture of the item last clicked; each name appended to ingredientTexPath must
    /// load as a Texture2D from Resources, since its width and height are read at once.
    /// </summary>
    Texture2D ingredientTex;//食材贴图
    /// <summary>
    /// Set in Start; while true, a release near targetPos runs a step, and the final step clears
    /// it.
    /// </summary>
    bool begincook;//是否开始烹饪
    /// <summary>
    /// When true, the dragged item tilts and lifts near targetPos. Only the seasoning and
    /// sausagemix picks set it true; spatula and sausageraw set it false, while pork, egg and
    /// sausageboil leave it as it was.
    /// </summary>
    bool isBottle;//是否是瓶子类
    /// <summary>
    /// Folder inside Resources; the item name is appended, e.g. plus "pork".
    /// </summary>
    string ingredientTexPath = "Texture/CookGame/CountryFood/Sausage/";//图片地址
    /// <summary>
    /// Replaced in Start by the RightDownPos child's anchored position; every tray item slides here
    /// and the dragged item is reset here.
    /// </summary>
    Vector2 RightDownPos = new Vector2(400, -280);//食材拖入的盘子位
    /// <summary>
    /// Drop target: the cuttingboard's anchored position until the sausagemix step switches it to
    /// inductioncooker.
    /// </summary>
    Vector2 targetPos = Vector2.zero;//target位置
    /// <summary>
    /// Chooses which release branch runs; set when a tray item is clicked, so a release before any
    /// pick matches no branch.
    /// </summary>
    string CurrentIngreident = string.Empty;//食材

    /// <summary>
    /// Compared with the straight-line distance in anchored units: an offset of (50, 60) from
    /// targetPos gives 78.1 and counts, while (60, 60) gives 84.9 and does not.
    /// </summary>
    public int distanceThreshold = 80;//食材可拖入距离阈值
    /// <summary>
    /// Exclusive x bounds for dragging spatula_con in its parent's local space; a cursor at x = -70
    /// leaves the spatula at its last x.
    /// </summary>
    float spatulaMinX = -60;//铲子的左右边界
    float spatulaMaxX = 30;

    /// <summary>
    /// Positions are read from scene children before the first slide, so the pork item moves to the
    /// RightDownPos marker rather than the field's default.
    /// </summary>
    void Start()
    {
        begincook = true;//开始烹饪
        RightDownPos = transform.Find("RightDownPos").GetComponent<RectTransform>().anchoredPosition;
        targetPos = transform.Find("cuttingboard").GetComponent<RectTransform>().anchoredPosition;
        //默认第一个进度：猪肉丝
        transform.Find("tray/tray_pork").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
    }

    void Update()
    {
        // Negative z turns clockwise; scaled by deltaTime it makes 45 degrees per second whatever
        // the frame rate.
        transform.Find("cuttingboard/rotatePoint").GetComponent<RectTransform>().Rotate(new Vector3(0, 0, -45 * Time.deltaTime));
        if (Input.GetMouseButton(0))
        {
            //拖动食材
            if (transform.Find("ingredients").gameObject.activeSelf)
            {
                // Converts the cursor into this object's local space through Camera.main, so while
                // active the ingredients image sits under the cursor every frame.
                Vector2 targetScreenPos;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(this.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out targetScreenPos);
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = targetScreenPos;
            }
            //与物体交互（砧板或盘子）
            RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);//创建一条线检测2D碰撞。
            if (hit2D.collider != null)
            {  
                // Objects tagged cook are moved themselves rather than through the ingredients
                // image.
                if (hit2D.collider.gameObject.tag == "cook")
                {
                    //当从砧板中拿取食材
                    if (hit2D.collider.gameObject.name != "spatula_con")
                    {
                        // Uses the hit object's parent space because the hit object's
                        // anchoredPosition is relative to that parent.
                        Vector2 targetScreenPos;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(hit2D.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out targetScreenPos);
                        hit2D.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = targetScreenPos;
                    }
                    else
                    {
                        //激活绞肉时移动的炒菜铲,解锁旋转锚点
                        hit2D.collider.gameObject.transform.parent.transform.Find("rotatePoint").gameObject.SetActive(false);
                        Vector2 targetScreenPos;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(hit2D.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out targetScreenPos);
                        // Only x follows the cursor and y is kept; a cursor outside the open range
                        // leaves the spatula where it was, e.g. x = 10 moves it, x = 30 does not.
                        if (targetScreenPos.x > spatulaMinX && targetScreenPos.x < spatulaMaxX)
                        {
                            hit2D.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(targetScreenPos.x, hit2D.collider.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
                        }

                    }
                }
                else if (hit2D.collider.gameObject.tag == "tray")
                {
                    // Spatula step: puts spatula_con on the cuttingboard at (25, 210, -10) and
                    // tags it cook, so later held frames drag it through the cook branch above.
                    if (hit2D.collider.gameObject.name=="spatula")
                    {
                        transform.Find("cuttingboard/spatula_con").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(25, 210, -10);
                        transform.Find("cuttingboard/spatula_con").gameObject.SetActive(true);
                        transform.Find("cuttingboard/spatula_con").gameObject.tag = "cook";
                        //开始绞肉(当铲子进入托盘时将碗内的蛋液开启为长方形碰撞器)
                        transform.Find("cuttingboard/liquid").GetComponent<BoxCollider2D>().enabled = true;
                        // Hiding the clicked spatula keeps the next frame's raycast from running
                        // this branch again.
                        hit2D.collider.gameObject.SetActive(false);
                        //激活绞肉时移动的炒菜铲,解锁旋转锚点
                        transform.Find("cuttingboard/rotatePoint").gameObject.SetActive(true);
                        // Clears the tilt left over from the seasoning pick.
                        isBottle = false;
                    }
                    else if (hit2D.collider.gameObject.name == "pork")
                    {
                        //食材为猪肉
                        CurrentIngreident = "pork";
                        //Texture2D生成Sprite
                        ingredientTex = Resources.Load(ingredientTexPath + "pork") as Texture2D;
                        // Builds a sprite from the whole texture with a centred pivot and sizes
                        // both the image and its collider to the texture's pixel size, so items of
                        // any size fit.
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height)
                            , new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        //食材激活
                        transform.Find("ingredients").gameObject.SetActive(true);
                        // The drag starts from the drop-off point where the tray item was, and the
                        // tray item is then hidden so the next raycast misses it.
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_pork").gameObject.SetActive(false);
                        
                    }
                    else if (hit2D.collider.gameObject.name == "egg")
                    {
                        //食材为鸡蛋
                        CurrentIngreident = "egg";
                        //Texture2D生成Sprite
                        ingredientTex = Resources.Load(ingredientTexPath + "egg") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height)
                            , new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        //食材激活
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_egg").gameObject.SetActive(false);
                    }
                    else if (hit2D.collider.gameObject.name == "seasoning")
                    {
                        // Seasoning is dragged as a bottle, since isBottle is set true below.
                        CurrentIngreident = "seasoning";
                        //图片生成Sprite
                        ingredientTex = Resources.Load(ingredientTexPath + "seasoning") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height)
                            , new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        //食材激活
                        transform.Find("ingredients").gameObject.SetActive(true);
                        //复位
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_seasoning").gameObject.SetActive(false);
                        isBottle = true;
                    }
                    else if (hit2D.collider.gameObject.name == "sausagemix")
                    {
                        // Sausagemix is also a bottle: it tilts and lifts near the board.
                        CurrentIngreident = "sausagemix";
                        //Texture2D生成Sprite
                        ingredientTex = Resources.Load(ingredientTexPath + "sausagemix") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0,0,ingredientTex.width,ingredientTex.height)
                            ,new Vector2(0.5f,0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        //食材激活
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_sausagemix").gameObject.SetActive(false);
                        isBottle = true;
                    }
                    else if (hit2D.collider.gameObject.name == "sausageraw")
                    {
                        // From here targetPos is inductioncooker, so this item is dropped on the
                        // cooker; isBottle is cleared so it stays upright.
                        CurrentIngreident = "sausageraw";
                        //Texture2D生成Sprite
                        ingredientTex = Resources.Load(ingredientTexPath + "sausageraw") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height)
                            , new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        //食材激活
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_sausageraw").gameObject.SetActive(false);
                        isBottle = false;
                    }
                    else if (hit2D.collider.gameObject.name == "sausageboil")
                    {
                        // Leaves isBottle false from the sausageraw pick.
                        CurrentIngreident = "sausageboil";
                        //Texture2D生成Sprite
                        ingredientTex = Resources.Load(ingredientTexPath + "sausageboil") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height)
                            , new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        //食材激活
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_sausageboil").gameObject.SetActive(false);
                    }
                }

            }
            // The tilt and 30-unit lift don't build up frame by frame: the cursor-follow step
            // above resets the position first, so a held bottle sits 30 units above the cursor.
            if (Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
            {
                //到达规定范围后，并且是限定操作的情况下，旋转角度
                if (isBottle)
                {
                    transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 100);
                    transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition += new Vector2(0,30);
                }
                
            }
            else
            {
                 // Away from the target the item is upright again.
                 transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            }
            
        }

        // The release distance uses the position from the last held frame, lift included.
        if (Input.GetMouseButtonUp(0))
        {
            if (begincook)
            {
                if (Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
                {
                    // The item is hidden and sent back to the drop-off point before the step runs,
                    // so it is ready for the next pick.
                    transform.Find("ingredients").gameObject.SetActive(false);
                    transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                    // Pork: pork_raw fades in and only then does the egg tray item slide in; each
                    // branch below starts the next step from its own completion callback, which
                    // keeps the order.
                    if (CurrentIngreident == "pork")
                    {
                        //音效播放
                        AudioManager.instance.PlaySound("solidinbowl");
                        //生肉淡入
                        transform.Find("cuttingboard/liquid/pork_raw").GetComponent<Image>().DOFade(1, 0.5f)
                            .OnComplete(delegate ()
                            {
                                //托盘蛋液入位
                                transform.Find("tray/tray_egg").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                            });
                    }
                    else if (CurrentIngreident == "egg")
                    {
                        //音效播放
                        AudioManager.instance.PlaySound("egg");
                        transform.Find("cuttingboard/liquid/egg").GetComponent<Image>().DOFade(1, 0.5f)
                            .OnComplete(delegate ()
                            {
                                //托盘调味料入位
                                transform.Find("tray/tray_seasoning").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                            });
                    }
                    else if(CurrentIngreident=="seasoning")
                    {
                        //音效播放
                        AudioManager.instance.PlaySound("solidinbowl");
                        // Seasoning slides the board's spatula to x 420 instead of a tray item;
                        // clicking it starts the spatula step.
                        transform.Find("cuttingboard/liquid/seasoning").GetComponent<Image>().DOFade(1, 0.5f)
                            .OnComplete(delegate ()
                            {
                                //托盘铲子复位
                                transform.Find("cuttingboard/spatula").GetComponent<RectTransform>().DOAnchorPosX(420, 0.5f);
                            });
                    }
                    else if(CurrentIngreident=="sausagemix")
                    {
                        //音效播放
                        AudioManager.instance.PlaySound("solidinbowl");
                        // Swaps cuttingboard/casings for the sausage image.
                        transform.Find("cuttingboard/casings").gameObject.SetActive(false);
                        transform.Find("cuttingboard/sausage").GetComponent<Image>().DOFade(1, 0.5f)
                            .OnComplete(delegate ()
                            {
                                transform.Find("cuttingboard").gameObject.SetActive(false);
                                //下一进度托盘生肠·生
                                transform.Find("inductioncooker").gameObject.SetActive(true);
                                // Switches the drop target so later items must be dropped on the
                                // cooker; this happens before tray_sausageraw arrives.
                                targetPos = transform.Find("inductioncooker").GetComponent<RectTransform>().anchoredPosition;
                                transform.Find("tray/tray_sausageraw").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                            });
                    }
                    else if(CurrentIngreident=="sausageraw")//将生肠道放入滚水中
                    {
                        //音效播放
                        AudioManager.instance.PlaySound("boil");
                        // The boiling image fades in over 2 s, then fades out in 0.1 s while
                        // sausage_boiled fades in; those two tweens start together.
                        transform.Find("inductioncooker/boilsausage").GetComponent<Image>().DOFade(1, 2f)
                            .OnComplete(delegate ()
                            {
                                //覆盖滚水
                                transform.Find("inductioncooker/boilsausage").GetComponent<Image>().DOFade(0, 0.1f);
                                transform.Find("inductioncooker/boilsausage/sausage_boiled").GetComponent<Image>().DOFade(1, 0.5f)
                                .OnComplete(delegate ()
                                {
                                    // Deactivating boilsausage also hides its sausage_boiled
                                    // child; the pot then moves to x -709 and back to x -49 before
                                    // frysausage appears.
                                    transform.Find("inductioncooker/boilsausage").gameObject.SetActive(false);
                                    transform.Find("inductioncooker/pot").GetComponent<RectTransform>().DOAnchorPosX(-709, 0.5f)
                                    .OnComplete(delegate ()
                                    {
                                        //锅铲入锅炸熟
                                        transform.Find("inductioncooker/pot").GetComponent<RectTransform>().DOAnchorPosX(-49, 0.5f)
                                        .OnComplete(delegate ()
                                        {
                                            //食物入油炸熟后，托盘变为油炸后的熟肠道
                                            transform.Find("inductioncooker/frysausage").gameObject.SetActive(true);
                                            transform.Find("inductioncooker/frysausage/boil").GetComponent<Image>().DOFade(1, 0.5f);
                                            // The boiled tray item slides in alongside the 0.5 s
                                            // fade of frysausage/boil, not after it.
                                            transform.Find("tray/tray_sausageboil").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                                        });
                                    
                                    });
                                

                                });
                                
                            });
                    }
                    else if(CurrentIngreident=="sausageboil")
                    {
                        AudioManager.instance.PlaySound("fry");//音效播放
                        transform.Find("inductioncooker/frysausage").GetComponent<Image>().DOFade(1, 2f)
                            .OnComplete(delegate()
                            {
                                // Cleared once the 2 s fry fade ends; from then on releases run no
                                // step.
                                begincook = false;//停止更新
                                transform.Find("inductioncooker/frysausage").gameObject.SetActive(false);//覆盖到锅里的香肠一样
                                transform.Find("inductioncooker/sausageinpot").GetComponent<Image>().DOFade(1, 2f).SetEase(Ease.OutExpo)
                                .OnComplete(delegate ()
                                {
                                    transform.Find("inductioncooker").gameObject.SetActive(false);
                                    // GameObject.Find only returns an active object, so UIRoot
                                    // must be active here; Shrink scales the canvas so its
                                    // reference size fits inside the screen.
                                    GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;
                                    transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
                                    transform.Find("eat_bg").gameObject.SetActive(true);
                                    transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f, 0.4f, 0.4f);
                                    transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -153.5f);
                                    // The coroutine's first line runs at once, turning
                                    // succeed_partical on while plate_target is still inactive; it
                                    // shows when the next line activates the plate and is turned
                                    // off after 1 s.
                                    StartCoroutine(ShowPartical(1));
                                    transform.Find("plate_target").gameObject.SetActive(true);
                                    AudioManager.instance.PlaySound("finishfood");
                                    // completefood's collider is enabled only after its 1 s fade,
                                    // so it can't be hit before it is visible.
                                    transform.Find("plate_target/completefood").GetComponent<Image>().DOFade(1, 1)
                                    .OnComplete(delegate ()
                                    {
                                        //当吃完料理时候，触发挑战通过的碰撞
                                        transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled = true;
                                    });

                                });
                            });
                    }
                }
            }

        }
    }
    /// <summary>
    /// Keeps succeed_partical on for time seconds of scaled time, then turns it off; the final step
    /// calls it with 1.
    /// </summary>
    IEnumerator ShowPartical(float time)
    {
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(false);
    }

}
