/*
 * A drag-and-drop cooking sequence on a UI canvas: the player picks an item from a tray, drags it
 * onto a target spot, and each successful drop fades in a picture layer and slides the next tray
 * item into view. Start slides in the first tray item and sets the first target, and Update then
 * handles both pointer-held dragging and the drop on release. The fields shared between these
 * steps are the current item name, the drop target position, the bottle flag and the beginCook
 * gate. The order of play comes from the OnComplete callbacks: lemon, shrimp, water, vanilla,
 * fishsauce, pepper, mushroom, clams, lemonjuice, then milk.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class TomYumKungCon : MonoBehaviour
{
    void Start()
    {
        // Replaces the field's default with the position of the RightDownPos marker child, so
        // every tray slide-in and every ingredient spawn uses the marker's layout position.
        RightDownPos = ((RectTransform)transform.Find("RightDownPos")).anchoredPosition;
        ((RectTransform)transform.Find("tray/tray_lemon")).DOAnchorPos(RightDownPos, 0.5f);
        // The first drop target is the cutting board; a lemon drop later moves it to the induction
        // cooker.
        targetPos = ((RectTransform)transform.Find("cuttingboard")).anchoredPosition;
        // Opens drop handling in Update; only the milk drop closes it again.
        beginCook = true;
    }
    /// <summary>
    /// Holds the texture most recently loaded for the dragged ingredient image; each tray pick
    /// overwrites it.
    /// </summary>
    private Texture2D ingredientTex;
    /// <summary>
    /// Resource folder prefix; each item's name is appended to it to load that item's texture.
    /// </summary>
    string ingredientTexPath = "Texture/CookGame/CountryFood/TomYumKung/";
    bool beginCook;
    /// <summary>
    /// Marks the held ingredient as one that tilts and lifts when it is near the target. Water,
    /// fishsauce and lemonjuice set it, vanilla, pepper and the spatula clear it, and the other
    /// picks keep the value left by the previous pick.
    /// </summary>
    bool isBottle;
    /// <summary>
    /// Open x range in the parent's local space in which the spatula follows the pointer.
    /// </summary>
    float spatulaMinX = -240f;
    float spatulaMaxX = -30f;
    /// <summary>
    /// Name of the last picked tray item; the release handler selects the drop outcome from it.
    /// </summary>
    string CurrentIngreident = string.Empty;
    /// <summary>
    /// Drop and tilt radius in anchored-position units, compared with the distance from the
    /// ingredient to targetPos.
    /// </summary>
    public int distanceThreshold = 80;
    Vector2 RightDownPos = new Vector2(400, -280);
    Vector2 targetPos = Vector2.zero;
    /// <summary>
    /// Runs every frame. While the button is held it drags objects and handles tray picks, and on
    /// release it checks whether the ingredient landed on the target.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            // Only an active ingredient image follows the pointer; it is active from a tray pick
            // until a successful drop.
            if (transform.Find("ingredients").gameObject.activeSelf)
            {
                Vector2 localPos = Vector2.zero;
                // Converts the pointer into this object's own rect space, which is the space the
                // ingredient's anchoredPosition uses.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), Input.mousePosition, //检测点击的位置在画布坐标系下的坐标为 localPos  获取坐标
                Camera.main, out localPos);
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = localPos;
            }
            // A zero direction makes this a point test: it returns the 2D collider under the
            // pointer, if there is one.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                // Objects tagged cook can be dragged; the knife and spatula branches below retag
                // their objects to cook so they become draggable.
                if (hit.collider.gameObject.tag == "cook")
                {
                    if (hit.collider.gameObject.name != "spatula_con")
                    {
                        Vector2 localPos = Vector2.zero;
                        // Converts into the parent's rect so the result matches the
                        // anchoredPosition space of the object being dragged.
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, //检测点击的位置在画布坐标系下的坐标为 localPos  获取坐标
                        Camera.main, out localPos);
                        hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = localPos;
                    }
                    else
                    {
                        Vector2 localPos = Vector2.zero;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, //检测点击的位置在画布坐标系下的坐标为 localPos  获取坐标
                        Camera.main, out localPos);
                        // Both bounds are strict and out-of-range pointers are ignored, not
                        // clamped, so the spatula stays at its last in-range x.
                        if (localPos.x > spatulaMinX && localPos.x < spatulaMaxX)
                        {
                            // Keeps the spatula's current y, so it slides only horizontally.
                            hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(localPos.x, hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
                        }
                    }
                }
                else if (hit.collider.gameObject.tag == "tray")
                {
                    // Picking the knife swaps it for the cutting-board knife and makes that knife
                    // draggable by retagging it cook.
                    if (hit.collider.gameObject.name == "knife")
                    {
                        transform.Find("cuttingboard/knife_cut").gameObject.tag = "cook";
                        hit.collider.gameObject.SetActive(false);
                        transform.Find("cuttingboard/knife_cut").gameObject.SetActive(true);
                        // The line's collider is enabled only once its one-second fade-in has
                        // finished.
                        transform.Find("cuttingboard/chicken/line").GetComponent<Image>().DOFade(1f, 1f).OnComplete(() =>
                        {
                           transform.Find("cuttingboard/chicken/line").GetComponent<BoxCollider2D>().enabled=true;
                        });
                    }
                    else if (hit.collider.gameObject.name == "spatula")
                    {
                        // Places the spatula at a fixed start position before it is shown and made
                        // draggable, then hides the tray spatula.
                        transform.Find("inductioncooker/spatula_con").GetComponent<RectTransform>().anchoredPosition3D=new Vector3(-25,215,-10);
                        transform.Find("inductioncooker/spatula_con").gameObject.SetActive(true);
                        transform.Find("inductioncooker/spatula_con").gameObject.tag = "cook";
                        hit.collider.gameObject.SetActive(false);
                        isBottle = false;
                    }
                    else if (hit.collider.gameObject.name == "lemon")
                    {
                        // Every ingredient pick follows the same steps: record the name, load its
                        // texture, give the shared ingredients image that sprite, size the image
                        // and its collider to the texture, show it at RightDownPos and hide the
                        // tray copy.
                        CurrentIngreident = "lemon";
                        ingredientTex = Resources.Load(ingredientTexPath + "lemon") as Texture2D;
                        // The sprite covers the whole texture and uses a centred pivot.
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        // The image and its BoxCollider2D both take the texture's pixel size, so
                        // the hit area matches what is drawn.
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        // Spawns the item at RightDownPos; from the next held frame it follows the
                        // pointer.
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        // Hiding the tray copy removes its collider from the point test, so the
                        // item cannot be picked twice.
                        transform.Find("tray/tray_lemon").gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "shrimp")
                    {
                        CurrentIngreident = "shrimp";
                        // Sets the drop gate again; Start has already set it.
                        beginCook = true;
                        ingredientTex = Resources.Load(ingredientTexPath + "shrimp") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_shrimp").gameObject.SetActive(false);
                    }

                    // This begins a separate if-chain, but every branch compares a different name,
                    // so at most one branch across both chains runs for any hit.
                    if (hit.collider.gameObject.name == "water")
                    {
                        CurrentIngreident = "water";
                        ingredientTex = Resources.Load(ingredientTexPath + "water") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_water").gameObject.SetActive(false);
                        // Water is a bottle item, so it tilts over the target.
                        isBottle = true;
                    }
                    else if (hit.collider.gameObject.name == "vanilla")
                    {
                        CurrentIngreident = "vanilla";
                        ingredientTex = Resources.Load(ingredientTexPath + "vanilla") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_vanilla").gameObject.SetActive(false);
                        // Vanilla is not a bottle item and hangs straight.
                        isBottle = false;
                    }
                    else if (hit.collider.gameObject.name == "fishsauce")
                    {
                        CurrentIngreident = "fishsauce";
                        ingredientTex = Resources.Load(ingredientTexPath + "fishsauce") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_fishsauce").gameObject.SetActive(false);
                        // Fishsauce is a bottle item.
                        isBottle = true;
                    }
                    else if (hit.collider.gameObject.name == "pepper")
                    {
                        CurrentIngreident = "pepper";
                        ingredientTex = Resources.Load(ingredientTexPath + "pepper") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_pepper").gameObject.SetActive(false);
                        // Pepper clears the flag.
                        isBottle = false;
                    }
                    else if (hit.collider.gameObject.name == "mushroom")
                    {
                        // Mushroom leaves isBottle as the previous pick set it.
                        CurrentIngreident = "mushroom";
                        ingredientTex = Resources.Load(ingredientTexPath + "mushroom") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_mushroom").gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "clams")
                    {
                        // Clams also leave isBottle unchanged.
                        CurrentIngreident = "clams";
                        ingredientTex = Resources.Load(ingredientTexPath + "clams") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_clams").gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "lemonjuice")
                    {
                        CurrentIngreident = "lemonjuice";
                        ingredientTex = Resources.Load(ingredientTexPath + "lemonjuice") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_lemonjuice").gameObject.SetActive(false);
                        // Lemonjuice is a bottle item.
                        isBottle = true;
                    }
                    else if (hit.collider.gameObject.name == "milk")
                    {
                        // Milk leaves isBottle unchanged, so it keeps the value the previous pick
                        // set.
                        CurrentIngreident = "milk";
                        ingredientTex = Resources.Load(ingredientTexPath + "milk") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_milk").gameObject.SetActive(false);
                    }
                }
            }
            // The check runs even when the image is hidden. Example: with targetPos at (0,0), an
            // image at (50,60) is about 78.1 away, which is under 80, so it counts as near.
            if (Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
            {
                if (isBottle)
                {
                    // Tilts the held item by 100 degrees about z to show pouring.
                    transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 100);
                    // The 30-unit lift does not build up from frame to frame, because the drag at
                    // the start of each held frame resets the position to the pointer first. It
                    // does remain after release. Example: a bottle with the pointer 60 above the
                    // target lifts to 90 away, which is at or over 80, so a drop there does not
                    // count.
                    transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 30f);
                }
            }
            else
            {
                // Away from the target, the item is always turned back upright, whether or not it
                // is a bottle.
                transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            }
        }
        // On the release frame the held-button branch is skipped, so the drop check uses the
        // position from the last held frame, including any bottle lift.
        if (Input.GetMouseButtonUp(0) && beginCook)
        {
            // The same 80-unit radius decides both the tilt and whether a drop is accepted.
            if (Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
            {
                // Hides the ingredient and parks it at RightDownPos, so a later release away from
                // any fresh pick stays outside the target radius unless RightDownPos itself lies
                // within 80 of targetPos.
                transform.Find("ingredients").gameObject.SetActive(false);
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                // CurrentIngreident is never cleared, so the branch is chosen by the last item
                // picked.
                if (CurrentIngreident=="lemon")
                {
                    // After the lemon, drops are aimed at the induction cooker.
                    targetPos = ((RectTransform)transform.Find("inductioncooker")).anchoredPosition;
                    AudioManager.instance.PlaySound("solidinbowl");

                    // The scene switch from the board to the cooker, and the shrimp's slide-in,
                    // wait for the 1.5-second fade to finish.
                    transform.Find("cuttingboard/lemonjuice").GetComponent<Image>().DOFade(1f, 1.5f).OnComplete(() =>
                    {
                        transform.Find("cuttingboard").gameObject.SetActive(false);
                        transform.Find("inductioncooker").gameObject.SetActive(true);
                        ((RectTransform)transform.Find("tray/tray_shrimp")).DOAnchorPos(RightDownPos, 0.5f);
                    });
                }
                else if (CurrentIngreident == "shrimp")
                {
                    // The shrimp goes through two stages: its raw layer fades in, then fades out
                    // quickly while the cooked layer fades in, and only after that does the water
                    // slide in.
                    AudioManager.instance.PlaySound("fry");
                    transform.Find("inductioncooker/shrimp").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
                    {
                        transform.Find("inductioncooker/shrimp").GetComponent<Image>().DOFade(0f, 0.1f);
                        transform.Find("inductioncooker/shrimp/shrimp_cook").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
                        {
                            ((RectTransform)transform.Find("tray/tray_water")).DOAnchorPos(RightDownPos, 0.5f);
                        });
                    });
                }
                else if (CurrentIngreident == "water")
                {
                    // Each later step fades in its own layer under the cooker's shrimp object and
                    // then slides the next tray item into view, which keeps the picks in a fixed
                    // order.
                    AudioManager.instance.PlaySound("boil");
                    transform.Find("inductioncooker/shrimp/water").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
                    {
                        ((RectTransform)transform.Find("tray/tray_vanilla")).DOAnchorPos(RightDownPos, 0.5f);
                    });
                }
                else if (CurrentIngreident == "vanilla")
                {
                    // Vanilla's layer, then fishsauce slides in.
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("inductioncooker/shrimp/vanilla").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
                    {
                        ((RectTransform)transform.Find("tray/tray_fishsauce")).DOAnchorPos(RightDownPos, 0.5f);
                    });
                }
                else if (CurrentIngreident == "fishsauce")
                {
                    // Fishsauce's layer, then pepper slides in.
                    AudioManager.instance.PlaySound("waterinbowl");
                    transform.Find("inductioncooker/shrimp/fishsauce").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
                    {
                        ((RectTransform)transform.Find("tray/tray_pepper")).DOAnchorPos(RightDownPos, 0.5f);
                    });
                }
                else if (CurrentIngreident == "pepper")
                {
                    // Pepper's layer, then mushroom slides in.
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("inductioncooker/shrimp/pepper").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
                    {
                        ((RectTransform)transform.Find("tray/tray_mushroom")).DOAnchorPos(RightDownPos, 0.5f);
                    });
                }
                else if (CurrentIngreident == "mushroom")
                {
                    // Mushroom's layer, then clams slide in.
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("inductioncooker/shrimp/mushroom").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
                    {
                        ((RectTransform)transform.Find("tray/tray_clams")).DOAnchorPos(RightDownPos, 0.5f);
                    });
                }
                else if (CurrentIngreident == "clams")
                {
                    // Clams' layer, then lemonjuice slides in.
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("inductioncooker/shrimp/clams").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
                    {
                        ((RectTransform)transform.Find("tray/tray_lemonjuice")).DOAnchorPos(RightDownPos, 0.5f);
                    });
                }
                else if (CurrentIngreident == "lemonjuice")
                {
                    // Lemonjuice's layer, then milk slides in.
                    AudioManager.instance.PlaySound("waterinbowl");
                    transform.Find("inductioncooker/shrimp/lemonjuice").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
                    {
                        ((RectTransform)transform.Find("tray/tray_milk")).DOAnchorPos(RightDownPos, 0.5f);
                    });
                }
                else if (CurrentIngreident == "milk")
                {
                    // Milk is the last step: no tray item follows, and the spatula on the cooker
                    // slides to x = 500.
                    AudioManager.instance.PlaySound("waterinbowl");
                    transform.Find("inductioncooker/shrimp/milk").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() =>
                    {
                        ((RectTransform)transform.Find("inductioncooker/spatula")).DOAnchorPosX(500f, 0.5f);
                        // Closing the gate inside the callback means drops are still accepted
                        // until the milk fade has finished; after that, releases no longer reach
                        // the drop handling.
                        beginCook=false;
                    });
                }
            }
        }
    }
}
