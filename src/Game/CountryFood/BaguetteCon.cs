/*
 * Runs the baguette minigame from the mouse. Each frame it moves whatever is being dragged, and a
 * click on a tray item either picks up an ingredient sprite or brings a tool onto the cutting
 * board. Releasing the sprite within distanceThreshold of the board fades in that ingredient's
 * layer, and the end of that fade slides in the next tray item, so ingredients must be added in a
 * fixed order. BaguetteDoughCollider and BaguetteKnifeCollider handle the rolling and cutting, and
 * dropping the bread runs the oven and plating animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class BaguetteCon : MonoBehaviour
{
    /// <summary>
    /// An ingredient's texture is loaded from this Resources folder plus the ingredient's name, for
    /// example this path followed by "flour".
    /// </summary>
    private string ingredientTexPath = "Texture/CookGame/CountryFood/Baguette/";
    /// <summary>
    /// Name of the last ingredient picked from the tray; the mouse-up handler uses it to choose
    /// which layer to fade in. It stays empty until the first pick, so an earlier drop near the
    /// board matches no branch.
    /// </summary>
    private string CurrentIngreident = string.Empty;
    /// <summary>
    /// Distance, in the anchored-position units of this object, within which the held sprite counts
    /// as over the board. Both the tilt while dragging and the drop on release compare against it.
    /// </summary>
    public int distanceThreshold = 80; // 例如设置为80像素
    private Texture2D ingredientTex;
    /// <summary>
    /// Start replaces this default with the anchored position of the RightDownPos child. Tray items
    /// slide to this spot, and picked sprites appear here.
    /// </summary>
    private Vector2 RightDownPos = new Vector2(400, -280);
    /// <summary>
    /// With spatulaMaxX, this sets the open x range in the board's local space where the spatula
    /// may be dragged. A cursor at or past either bound leaves the spatula where it was.
    /// </summary>
    private float spatulaMinX = -60f; // 铲子的最小x坐标
    private float spatulaMaxX = 30f; // 铲子的最大x坐标
    /// <summary>
    /// Start sets this to the cutting board's anchored position, and every drop is measured against
    /// it.
    /// </summary>
    private Vector2 targetPos = Vector2.zero;

    /// <summary>
    /// While true, a sprite held over the board tilts like a container being poured. The flour pick
    /// sets it true and taking the spatula sets it false. Yeast through water keep the true value,
    /// and the bread, picked after the spatula, does not tilt.
    /// </summary>
    bool isBottle = true;

    /// <summary>
    /// Gates the whole mouse-up handler. It is cleared once the bread drop begins its ending, so
    /// later releases are ignored.
    /// </summary>
    bool begincook;

    /// <summary>
    /// targetPos and RightDownPos are read here, before any frame can test a drop. Sliding the
    /// flour tray item in starts the ingredient sequence.
    /// </summary>
    void Start()
    {
        begincook = true;
        //获取右下角的位置
        RightDownPos = transform.Find("RightDownPos").GetComponent<RectTransform>().anchoredPosition;
        targetPos = transform.Find("cuttingboard").GetComponent<RectTransform>().anchoredPosition;
        transform.Find("tray/tray_flour").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        // Turns the board's rotatePoint clockwise at 45 degrees per second every frame, whether or
        // not it is visible.
        transform.Find("cuttingboard/rotatePoint").GetComponent<RectTransform>().Rotate(new Vector3(0, 0, -45) * Time.deltaTime);
        if (Input.GetMouseButton(0))
        {
            // The picked sprite follows the cursor while the button is held. The cursor is
            // converted into this object's local space, which matches the anchored positions used
            // for RightDownPos and targetPos.
            if (transform.Find("ingredients").gameObject.activeSelf)
            {
                Vector2 mousePos = Vector2.zero;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out mousePos);
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = mousePos;
            }

            // A zero-length raycast at the cursor's world point returns the 2D collider under it,
            // if any. Its tag then decides the action: "cook" objects are dragged, and "tray"
            // objects are clicked.
            Vector2 MousePoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast(MousePoint, Vector2.zero);

            if (hit.collider != null)
            {
                if (hit.collider.gameObject.tag == "cook")
                {
                    // Board tools tagged "cook", other than spatula_con, follow the cursor freely
                    // in their parent's local space.
                    if (hit.collider.gameObject.name != "spatula_con")
                    {
                        Vector2 mousePos = Vector2.zero;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out mousePos);
                        hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = mousePos;
                    }
                    else
                    {
                        // 隐藏旋转中心点
                        hit.collider.gameObject.transform.parent.transform.Find("rotatePoint").gameObject.SetActive(false);
                        Vector2 mousePos = Vector2.zero;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out mousePos);
                        // 限制铲子的移动范围
                        if (mousePos.x > spatulaMinX && mousePos.x < spatulaMaxX)
                        {
                            // Only x follows the cursor and y is kept, so the spatula slides
                            // sideways. For example, a cursor at x = 50 lies outside (-60, 30), so
                            // the spatula stays at its last position.
                            hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(mousePos.x, hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
                        }
                    }
                }
                else if (hit.collider.gameObject.tag == "tray")
                {
                    if (hit.collider.gameObject.name == "spatula")
                    {
                        // Taking the spatula puts its board copy at a fixed spot and tags it
                        // "cook", so the branch above drags it. It also enables the liquid's
                        // collider. Hiding the tray spatula stops this click from firing again.
                        transform.Find("cuttingboard/spatula_con").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(25, 210, -10);
                        transform.Find("cuttingboard/spatula_con").gameObject.SetActive(true);
                        transform.Find("cuttingboard/spatula_con").gameObject.tag = "cook";
                        transform.Find("cuttingboard/liquid").GetComponent<BoxCollider2D>().enabled = true;
                        hit.collider.gameObject.SetActive(false);
                        transform.Find("cuttingboard/rotatePoint").gameObject.SetActive(true);
                        isBottle = false;
                    }
                    else if (hit.collider.gameObject.name == "rolling")
                    {
                        // The rolling pin and the knife follow the same pattern as the spatula:
                        // show the board copy, tag it "cook" so it can be dragged, enable the
                        // collider of the dough it works on, and hide the tray item.
                        transform.Find("cuttingboard/rolling_con").gameObject.SetActive(true);
                        transform.Find("cuttingboard/rolling_con").gameObject.tag = "cook";
                        transform.Find("cuttingboard/dough").GetComponent<BoxCollider2D>().enabled = true;
                        hit.collider.gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "knife")
                    {
                        transform.Find("cuttingboard/knife_con").gameObject.SetActive(true);
                        transform.Find("cuttingboard/knife_con").gameObject.tag = "cook";
                        transform.Find("cuttingboard/dough_finish").GetComponent<BoxCollider2D>().enabled = true;
                        hit.collider.gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "dough_cut")
                    {
                        // dough_cut can only be hit after BaguetteDoughCollider enables its
                        // collider. The blink on point/Image loops forever, so DOKill stops it
                        // before point is hidden. The finished dough then fades in, and its
                        // callback slides the knife to x = 400.
                        hit.collider.gameObject.SetActive(false);
                        transform.Find("cuttingboard/point").gameObject.SetActive(false);
                        transform.Find("cuttingboard/point/Image").GetComponent<Image>().DOKill();
                        transform.Find("cuttingboard/dough_finish").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                        {
                            transform.Find("cuttingboard/knife").GetComponent<RectTransform>().DOAnchorPosX(400, 0.5f);
                        });

                    }
                    else if (hit.collider.gameObject.name == "flour")
                    {
                        // Every ingredient branch repeats these steps: remember the name, load its
                        // texture, size the shared "ingredients" sprite and its collider to the
                        // texture's pixel size, show it at RightDownPos, and hide the tray item so
                        // it cannot be picked twice. If no texture is found at the path,
                        // ingredientTex is null and the width read throws.
                        CurrentIngreident = "flour";

                        ingredientTex = Resources.Load(ingredientTexPath + "flour") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_flour").gameObject.SetActive(false);
                        isBottle = true;
                    }
                    else if (hit.collider.gameObject.name == "yeast")
                    {
                        CurrentIngreident = "yeast";

                        ingredientTex = Resources.Load(ingredientTexPath + "yeast") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_yeast").gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "sugar")
                    {
                        CurrentIngreident = "sugar";

                        ingredientTex = Resources.Load(ingredientTexPath + "sugar") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_sugar").gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "salt")
                    {
                        CurrentIngreident = "salt";

                        ingredientTex = Resources.Load(ingredientTexPath + "salt") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_salt").gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "water")
                    {
                        CurrentIngreident = "water";

                        ingredientTex = Resources.Load(ingredientTexPath + "water") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_water").gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "bread")
                    {

                        // Bread is picked the same way. BaguetteKnifeCollider brings tray_bread
                        // in, instead of a fade callback in this class.
                        CurrentIngreident = "bread";

                        ingredientTex = Resources.Load(ingredientTexPath + "bread") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_bread").gameObject.SetActive(false);
                    }
                }
            }

            // Runs every frame the button is held. An active sprite was just placed at the cursor,
            // so adding 30 to y does not build up; it sits 30 above the cursor, tilted 100
            // degrees. For example, a cursor at (50, 40) with the target at (0, 0) is about 64
            // away, which is under a threshold of 80, so the sprite tilts.
            if (Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
            {
                if (isBottle)
                {
                    transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 100);
                    transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 30);
                }
            }
            else
            {
                // Outside the range the sprite is straightened. The 30 offset goes away on its
                // own, because the next frame sets the position from the cursor again.
                transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (begincook)
            {
                // The drop is judged from the sprite's last position, including any tilt offset.
                // Moving it back to RightDownPos matters, because this check ignores whether the
                // sprite is active and a sprite left on the board would count on every later
                // release.
                if (Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
                {
                    transform.Find("ingredients").gameObject.SetActive(false);
                    transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                    // Each layer's fade-in callback brings in the next tray item, so the order is
                    // flour, yeast, sugar, salt, water. The water callback slides the spatula to x
                    // = 400.
                    if (CurrentIngreident == "flour")
                    {
                        AudioManager.instance.PlaySound("solidinbowl");
                        transform.Find("cuttingboard/liquid/flour").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                        {
                            transform.Find("tray/tray_yeast").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
                    }
                    else if (CurrentIngreident == "yeast")
                    {
                        AudioManager.instance.PlaySound("solidinbowl");
                        transform.Find("cuttingboard/liquid/yeast").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                        {
                            transform.Find("tray/tray_sugar").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
                    }
                    else if (CurrentIngreident == "sugar")
                    {
                        AudioManager.instance.PlaySound("solidinbowl");
                        transform.Find("cuttingboard/liquid/sugar").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                        {
                            transform.Find("tray/tray_salt").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
                    }
                    else if (CurrentIngreident == "salt")
                    {
                        AudioManager.instance.PlaySound("solidinbowl");
                        transform.Find("cuttingboard/liquid/salt").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                        {
                            transform.Find("tray/tray_water").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
                    }
                    else if (CurrentIngreident == "water")
                    {
                        AudioManager.instance.PlaySound("waterinbowl");
                        transform.Find("cuttingboard/liquid/water").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                        {
                            transform.Find("cuttingboard/spatula").GetComponent<RectTransform>().DOAnchorPosX(400, 0.5f);
                        });
                    }
                    else if (CurrentIngreident == "bread")
                    {
                        // The bread drop starts the ending. begincook is cleared in the first
                        // callback, 0.1 s later, and the oven fades and the oven_close fade then
                        // run in parallel.
                        transform.Find("plate_target/completefood").GetComponent<Image>().DOFade(1, 0.1f).OnComplete(() =>
                        {
                            begincook = false;
                            AudioManager.instance.PlaySound("ovencountdown");
                            // Fading to 0 and then to 0 again over 2 s changes nothing visible. It
                            // only delays the "oven" sound by about 2 s after the countdown sound.
                            transform.Find("oven").GetComponent<Image>().DOFade(0, 0.1f).OnComplete(() =>
                            {
                                transform.Find("oven").GetComponent<Image>().DOFade(0, 2).OnComplete(() =>
                                {
                                    AudioManager.instance.PlaySound("oven");
                                });
                            });
                            // When oven_close has faded in over 2.5 s with an out-expo ease, the
                            // oven is hidden and the scene's UIRoot canvas scaler switches to
                            // Shrink. plate_target is then shrunk to 0.4, placed and shown over
                            // the eat backgrounds; a scene without a UIRoot object makes this step
                            // throw.
                            transform.Find("oven/oven_close").GetComponent<Image>().DOFade(1, 2.5f).SetEase(Ease.OutExpo).OnComplete(() =>
                            {
                                transform.Find("oven").gameObject.SetActive(false);
                                GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;
                                transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
                                transform.Find("eat_bg").gameObject.SetActive(true);
                                transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f, 0.4f, 0.4f);
                                transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -153.5f);
                                transform.Find("plate_target").gameObject.SetActive(true);

                                AudioManager.instance.PlaySound("finishfood");
                                // completefood already reached full alpha in the earlier 0.1 s
                                // fade. This 1 s fade mainly sets the time before the particles
                                // start and the dish's collider is enabled.
                                transform.Find("plate_target/completefood").GetComponent<Image>().DOFade(1, 1).OnComplete(() =>
                                {
                                    StartCoroutine(ShowPartical(1f));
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
    /// Shows succeed_partical, waits the given seconds of scaled game time, then hides it; the
    /// final callback passes 1 s.
    /// </summary>
    IEnumerator ShowPartical(float time)
    {
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(false);
    }
}
