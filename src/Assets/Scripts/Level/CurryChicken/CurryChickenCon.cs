/*
 * Runs a curry chicken cooking scene that is driven entirely by mouse input in Update. Pressing a
 * tray object either swaps a tool into the scene or loads that ingredient's picture into the
 * shared ingredients image, which then follows the cursor. Objects tagged cook are dragged
 * directly. Releasing the ingredients image within distanceThreshold of the cooker fades in that
 * ingredient's layer and slides the next tray item into view, so the ingredients arrive in a fixed
 * chain from chicken to black pepper. The last step moves the spatula aside and clears begincook,
 * which stops further drops.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
using DG.Tweening.Core;

/// <summary>
/// Every lookup goes through transform.Find by child path, so renaming or moving a child such as
/// ingredients, tray or inductioncooker makes the matching branch throw a null reference.
/// </summary>
public class CurryChickenCon : MonoBehaviour
{
    /// <summary>
    /// Texture of the ingredient picked last. It is replaced on each tray click and used to size
    /// the ingredients image and its collider.
    /// </summary>
    private Texture2D ingredientTex;
    /// <summary>
    /// Gates the drop check on mouse release. It is set in Start and cleared once the black pepper
    /// layer has faded in.
    /// </summary>
    private bool begincook = false;
    /// <summary>
    /// The ingredient name is appended to this prefix, so chicken loads
    /// Texture/CookGame/CountryFood/Currychicken/chicken from Resources.
    /// </summary>
    private string ingredientTexPath = "Texture/CookGame/CountryFood/Currychicken/";
    /// <summary>
    /// Set only by the black pepper branch and cleared only by the spatula branch. While true, the
    /// held image tilts over the cooker.
    /// </summary>
    private bool isBottle = false;
    /// <summary>
    /// Both bounds are exclusive and in the spatula's parent space. A pointer outside them leaves
    /// the spatula where it last was; it is not clamped to the edge.
    /// </summary>
    private float spatulaMinX = -135f;//铲子面板安全区域限制
    private float spatulaMaxX = 260f;
    /// <summary>
    /// Name of the last ingredient taken from the tray, used on release to pick the cooker layer.
    /// It is never cleared.
    /// </summary>
    private string CurrentIngreident = string.Empty;
    /// <summary>
    /// Distance in anchored units between the ingredients image and targetPos. For example, an
    /// offset of (50, 60) gives about 78.1, which is under 80 and counts as over the cooker.
    /// </summary>
    public int distanceThreshold = 80;//交互阈值
    /// <summary>
    /// Overwritten in Start from the RightDownPos child. A picked ingredient appears here, and each
    /// next tray item slides here.
    /// </summary>
    private Vector2 RightDownPos = new Vector2(400f, -280f);
    /// <summary>
    /// Cooker position, compared with the ingredients image. Both are direct children of this
    /// object, so their anchored positions share one space.
    /// </summary>
    private Vector2 targetPos = Vector2.zero;
    /// <summary>
    /// Slides the knife to x 410 over one second and caches the two positions Update uses.
    /// targetPos is read only once, so moving the cooker later does not move the drop zone.
    /// </summary>
    private void Start()
    {
        //刀子动画
        this.transform.Find("cuttingboard/knife").GetComponent<RectTransform>().DOAnchorPosX(410, 1f, false);
        RightDownPos = transform.Find("RightDownPos").GetComponent<RectTransform>().anchoredPosition;
        begincook = true;
        targetPos = transform.Find("inductioncooker").GetComponent<RectTransform>().anchoredPosition;
    }

    /// <summary>
    /// While the left button is held, this moves dragged objects and handles tray clicks. On the
    /// release frame it checks for a drop on the cooker.
    /// </summary>
    private void Update()
    {
        if (Input.GetMouseButton(0))
        {
            // The shown ingredient image follows the pointer in this object's space. This runs
            // before the click handling below, so on the frame of a tray click the image is placed
            // at RightDownPos and only starts following on the next frame.
            if (transform.Find("ingredients").gameObject.activeSelf == true)
            {
                Vector2 tar = Vector2.zero;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out tar);
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = tar;
            }
            //铲子拖拽
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            // A zero-direction 2D raycast returns just the collider under the pointer's world
            // point. One hit serves both the drag checks and the tray-click checks.
            if (hit.collider != null)
            {
                if (hit.collider.gameObject.tag == "cook")
                {
                    // The spatula only slides sideways: its y is kept, and x comes from the
                    // pointer when it lies strictly between spatulaMinX and spatulaMaxX. At x 300
                    // the pointer is past 260, so the spatula stays put.
                    if (hit.collider.gameObject.name == "spatula_con")
                    {
                        Vector2 localPos = Vector2.zero;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out localPos);
                        if (localPos.x > spatulaMinX && localPos.x < spatulaMaxX)
                        {
                            hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(localPos.x, hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
                        }
                    }
                    else
                    {
                        // Any other object tagged cook, such as knife_cut after the knife is
                        // picked, has its anchor placed under the pointer in its parent's space.
                        Vector2 tar = Vector2.zero;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out tar);
                        hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = tar;
                    }
                }
            }
            //工具点击
            if (hit.collider != null)
            {
                // Objects tagged tray act as buttons, and each branch hides the clicked item or
                // its tray copy.
                if (hit.collider.gameObject.tag == "tray")
                {
                    if (hit.collider.gameObject.name == "knife")
                    {
                        // knife_cut is tagged cook so the drag branch above moves it from the next
                        // frame on.
                        transform.Find("cuttingboard/knife_cut").gameObject.tag = "cook";
                        hit.collider.gameObject.SetActive(false);
                        transform.Find("cuttingboard/knife_cut").gameObject.SetActive(true);
                        // The cut line fades in over one second, and its collider is enabled only
                        // when the fade completes, so it cannot be hit before it is visible.
                        transform.Find("cuttingboard/chicken/line").GetComponent<Image>().DOFade(1f, 1f).OnComplete(() =>
                        {
                            transform.Find("cuttingboard/chicken/line").GetComponent<BoxCollider2D>().enabled = true;
                        });
                    }
                    else if (hit.collider.gameObject.name == "spatula")
                    {
                        // The spatula inside the cooker replaces the tray spatula and gets the
                        // cook tag so it can be slid. isBottle is cleared so the held image no
                        // longer tilts.
                        transform.Find("inductioncooker/spatula_con").gameObject.SetActive(true);
                        transform.Find("inductioncooker/spatula_con").gameObject.tag = "cook";
                        hit.collider.gameObject.SetActive(false);
                        isBottle = false;
                    }
                    else if (hit.collider.gameObject.name == "chicken")
                    {
                        // Each ingredient branch does the same steps: record the name for the drop
                        // check, load the texture, and build a sprite over the whole texture with
                        // a centred pivot. It then sizes the image and its BoxCollider2D to the
                        // texture's pixel size, shows the image at RightDownPos and hides the tray
                        // copy.
                        CurrentIngreident = "chicken";
                        ingredientTex = Resources.Load(ingredientTexPath + "chicken") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_chicken").gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "potato")
                    {
                        CurrentIngreident = "potato";
                        ingredientTex = Resources.Load(ingredientTexPath + "potato") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_potato").gameObject.SetActive(false);
                    }
                    // This starts a new if chain, so the tests below run even after an earlier
                    // branch matched. The hit has one name, so at most one ingredient branch still
                    // runs.
                    if (hit.collider.gameObject.name == "carrot")
                    {
                        CurrentIngreident = "carrot";
                        ingredientTex = Resources.Load(ingredientTexPath + "carrot") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_carrot").gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "mushroom")
                    {
                        CurrentIngreident = "mushroom";
                        ingredientTex = Resources.Load(ingredientTexPath + "mushroom") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_mushroom").gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "pea")
                    {
                        CurrentIngreident = "pea";
                        ingredientTex = Resources.Load(ingredientTexPath + "pea") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_pea").gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "tomato")
                    {
                        CurrentIngreident = "tomato";
                        ingredientTex = Resources.Load(ingredientTexPath + "tomato") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_tomato").gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "curry")
                    {
                        CurrentIngreident = "curry";
                        ingredientTex = Resources.Load(ingredientTexPath + "curry") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_curry").gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "blackpepper")
                    {
                        CurrentIngreident = "blackpepper";
                        ingredientTex = Resources.Load(ingredientTexPath + "blackpepper") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_blackpepper").gameObject.SetActive(false);
                        // Black pepper is the only ingredient that tilts over the cooker.
                        isBottle = true;
                    }
                }
            }

            //瓶子转动
            if (Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
            {
                // Near the cooker, a held bottle is tipped 100 degrees and lifted 30 units. The
                // image was just reset to the pointer, so the bottle shows 30 units above the
                // cursor instead of drifting upward frame by frame.
                if (isBottle)
                {
                    transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 100);
                    transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 30);
                }
            }
            else
            {
                // Away from the cooker the rotation is reset every frame, so the bottle
                // straightens as soon as it leaves the zone. The image's position is read here
                // even while it is hidden.
                transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            }
        }
        //交互目标检测
        if (Input.GetMouseButtonUp(0) && begincook == true)
        {
            // A release counts as a drop only when the image ends within distanceThreshold of
            // targetPos. Otherwise it stays where it was let go and jumps back to the pointer on
            // the next press.
            if (Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
            {
                // Hiding and parking the image stops it following the pointer. Later releases do
                // not match again unless RightDownPos itself lies within distanceThreshold of the
                // cooker.
                transform.Find("ingredients").gameObject.SetActive(false);
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                // Each drop fades in that ingredient's cooker layer and, once it is fully shown,
                // slides the next tray item to RightDownPos. The order is chicken, potato, carrot,
                // mushroom, pea, tomato, curry, black pepper.
                if (CurrentIngreident == "chicken")
                {
                    // Only chicken plays the fry sound and fades two layers in turn, the chicken
                    // and then its cooked overlay, before the potato is brought in.
                    AudioManager.instance.PlaySound("fry");
                    transform.Find("inductioncooker/chicken").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
                    {
                        transform.Find("inductioncooker/chicken/chicken_cook").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
                        {
                            transform.Find("tray/tray_potato").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f, false);
                        });
                    });
                }
                else if (CurrentIngreident == "potato")
                {
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("inductioncooker/chicken/potato").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
                    {
                        transform.Find("tray/tray_carrot").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f, false);
                    });
                }
                else if (CurrentIngreident == "carrot")
                {
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("inductioncooker/chicken/carrot").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
                    {
                        transform.Find("tray/tray_mushroom").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f, false);
                    });
                }
                else if (CurrentIngreident == "mushroom")
                {
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("inductioncooker/chicken/mushroom").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
                    {
                        transform.Find("tray/tray_pea").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f, false);
                    });
                }
                else if (CurrentIngreident == "pea")
                {
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("inductioncooker/chicken/pea").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
                    {
                        transform.Find("tray/tray_tomato").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f, false);
                    });
                }
                else if (CurrentIngreident == "tomato")
                {
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("inductioncooker/chicken/tomato").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
                    {
                        transform.Find("tray/tray_curry").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f, false);
                    });
                }
                else if (CurrentIngreident == "curry")
                {
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("inductioncooker/chicken/curry").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
                    {
                        transform.Find("tray/tray_blackpepper").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f, false);
                    });
                }
                else if (CurrentIngreident == "blackpepper")
                {
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("inductioncooker/chicken/blackpepper").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
                    {
                        // After the last layer, the spatula inside the cooker slides to x 500.
                        // Clearing begincook here ends every later drop check on release.
                        transform.Find("inductioncooker/spatula").GetComponent<RectTransform>().DOAnchorPosX(500, 0.5f, false);
                        begincook = false;
                    });
                }
            }
        }
    }
}
