/*
 * Runs a drag-and-drop fried oyster recipe on a UI panel. Start caches the spawn and drop-off
 * positions and starts a blinking hint. While the left button is held, Update drags the shared
 * ingredients image and point-tests the cursor for tray items that load an ingredient or advance a
 * step; it also moves cook-tagged objects. Releasing within distanceThreshold of targetPos drops
 * the current ingredient, and each drop's tween callback brings the next tray item to
 * RightDownPos, so steps run oyster, egg, flour, spatula mixing, then frying at the cooker. The
 * final fry callback clears begincook and shows the finished plate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class OysterCon : MonoBehaviour
{
    /// <summary>
    /// Folder under Resources; the ingredient name is appended to it to load that ingredient's
    /// texture.
    /// </summary>
    private string ingredientTexPath = "Texture/CookGame/CountryFood/Fryoyster/";
    /// <summary>
    /// Name of the last picked tray ingredient, compared on release to choose the drop effect.
    /// While empty it matches no drop branch.
    /// </summary>
    private string CurrentIngreident = string.Empty;
    private Texture2D ingredientTex;
    /// <summary>
    /// Set in Start and cleared only after the frying fade finishes, which stops any further
    /// release being handled as a drop.
    /// </summary>
    private bool begincook;
    /// <summary>
    /// Drop radius in anchored units: with targetPos at (0, 0), an ingredient at (50, 60) is about
    /// 78.1 away and counts as dropped, while (60, 60) at about 84.9 does not.
    /// </summary>
    public int distanceThreshold = 80;
    /// <summary>
    /// True while the flour is held, so it tilts like a pour over the target; stays set until the
    /// spatula is picked up.
    /// </summary>
    private bool isBottle;
    /// <summary>
    /// Fallback only; Start replaces it with the RightDownPos marker's anchored position, where new
    /// ingredients appear and tray items slide to.
    /// </summary>
    private Vector2 RightDownPos = new Vector2(400, -280);
    /// <summary>
    /// Drop-off point: the cutting board at first, switched to the induction cooker once the flour
    /// has been poured.
    /// </summary>
    private Vector2 targetPos = Vector2.zero;
    /// <summary>
    /// Open range for the spatula's x in its parent's local space. Cursor positions at or outside
    /// it are ignored rather than clamped, so at x = 45 the spatula stays where it last was.
    /// </summary>
    private float spatulaMinX = -60f;
    private float spatulaMaxX = 30f;
    void Start()
    {
        begincook = true;
        RightDownPos = this.transform.Find("RightDownPos").GetComponent<RectTransform>().anchoredPosition;
        targetPos = this.transform.Find("cuttingboard").GetComponent<RectTransform>().anchoredPosition;
        // An infinite yoyo loop keeps the hint blinking until the oyster shell is clicked, where
        // the tween is killed.
        this.transform.Find("point/Image").GetComponent<Image>().DOFade(0, 0.2f).SetLoops(-1, LoopType.Yoyo);
    }

    // Update is called once per frame
    void Update()
    {
        // Turns rotatePoint clockwise at 45 degrees per second, independent of frame rate, while
        // it is active.
        this.transform.Find("cuttingboard/rotatePoint").GetComponent<RectTransform>().Rotate(new Vector3(0,0,-45 * Time.deltaTime));
        if (Input.GetMouseButton(0))
        {
            if (this.transform.Find("ingredients").gameObject.activeSelf)
            {
                Vector2 localPoint = Vector2.zero;
                // Converts the cursor into this panel's local space so the held ingredient sits
                // under the pointer every frame.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out localPoint);
                this.transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = localPoint;
            }
            // A zero direction makes the raycast a point test at the cursor's world position,
            // returning the collider under it, if any.
            RaycastHit2D ray = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (ray.collider != null)
            {
                if (ray.collider.gameObject.tag == "cook")
                {
                    // Cook-tagged items other than spatula_con follow the cursor freely inside
                    // their parent.
                    if (ray.collider.gameObject.name != "spatula_con")
                    {
                        Vector2 localPoint = Vector2.zero;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(ray.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out localPoint);
                        ray.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = localPoint;
                    }
                    else
                    {
                        // Dragging the spatula hides the rotating hint.
                        ray.collider.gameObject.transform.parent.transform.Find("rotatePoint").gameObject.SetActive(false);
                        Vector2 localPoint = Vector2.zero;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(ray.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out localPoint);
                        if (localPoint.x > spatulaMinX && localPoint.x < spatulaMaxX)
                        {
                            ray.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(localPoint.x, ray.collider.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
                        }
                    }
                }
                else if (ray.collider.gameObject.tag == "tray")
                {
                    // Clicking the shell hides it and the blinking hint and fades the oyster meat
                    // in over one second. It then swaps the meat for the liquid and slides
                    // tray_oyster to RightDownPos as the first pickable ingredient.
                    if (ray.collider.gameObject.name == "oyster_shell")
                    {
                        ray.collider.gameObject.SetActive(false);
                        this.transform.Find("point").gameObject.SetActive(false);
                        this.transform.Find("point/Image").GetComponent<Image>().DOKill();
                        this.transform.Find("cuttingboard/oyster_meat").GetComponent<Image>().DOFade(1f, 1f).OnComplete(delegate
                        {
                            this.transform.Find("cuttingboard/oyster_meat").gameObject.SetActive(false);
                            this.transform.Find("cuttingboard/liquid").gameObject.SetActive(true);
                            this.transform.Find("tray/tray_oyster").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
                    }
                    else if (ray.collider.gameObject.name == "spatula")
                    {
                        // Spatula_con is reset to a fixed start position with z = -10, activated,
                        // and tagged cook so the drag code above moves it. Enabling the liquid's
                        // collider lets the stirring trigger respond.
                        this.transform.Find("cuttingboard/spatula_con").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(25, 210, -10);
                        this.transform.Find("cuttingboard/spatula_con").gameObject.SetActive(true);
                        this.transform.Find("cuttingboard/spatula_con").gameObject.tag = "cook";
                        this.transform.Find("cuttingboard/liquid").GetComponent<BoxCollider2D>().enabled = true;
                        ray.collider.gameObject.SetActive(false);
                        this.transform.Find("cuttingboard/rotatePoint").gameObject.SetActive(true);
                        isBottle = false;
                    }
                    else if (ray.collider.gameObject.name == "oyster")
                    {
                        // The oyster, egg, flour and oystermix branches differ only in name and
                        // tray entry. Each loads the named texture and sizes the image and its
                        // collider to the texture's pixel size. It then shows the shared
                        // ingredients object at RightDownPos and hides the tray entry it came
                        // from.
                        CurrentIngreident = "oyster";
                        ingredientTex = Resources.Load(ingredientTexPath + "oyster") as Texture2D;
                        this.transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        this.transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        this.transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        this.transform.Find("ingredients").gameObject.SetActive(true);
                        this.transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        this.transform.Find("tray/tray_oyster").gameObject.SetActive(false);
                    }
                    else if (ray.collider.gameObject.name == "egg")
                    {
                        CurrentIngreident = "egg";
                        ingredientTex = Resources.Load(ingredientTexPath + "egg") as Texture2D;
                        this.transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        this.transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        this.transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        this.transform.Find("ingredients").gameObject.SetActive(true);
                        this.transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        this.transform.Find("tray/tray_egg").gameObject.SetActive(false);
                    }
                    else if (ray.collider.gameObject.name == "flour")
                    {
                        CurrentIngreident = "flour";
                        ingredientTex = Resources.Load(ingredientTexPath + "flour") as Texture2D;
                        this.transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        this.transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        this.transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        this.transform.Find("ingredients").gameObject.SetActive(true);
                        this.transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        this.transform.Find("tray/tray_flour").gameObject.SetActive(false);
                        // Only flour is poured, so only it sets isBottle.
                        isBottle = true;
                    }
                    else if (ray.collider.gameObject.name == "oystermix")
                    {
                        CurrentIngreident = "oystermix";
                        ingredientTex = Resources.Load(ingredientTexPath + "oystermix") as Texture2D;
                        this.transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        this.transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        this.transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        this.transform.Find("ingredients").gameObject.SetActive(true);
                        this.transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        this.transform.Find("tray/tray_oystermix").gameObject.SetActive(false);
                    }
                }
            }
            // Runs on every held frame. With isBottle set and within range, the image is tilted
            // 100 degrees and lifted 30 units. While the drag step above re-places it under the
            // cursor each frame, the lift stays a fixed 30 above the pointer instead of building
            // up.
            if (Vector2.Distance(this.transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
            {
                if (isBottle)
                {
                    this.transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 100);
                    this.transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition += new Vector2(0,30);
                }
            }
            else
            {
                this.transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            }

        }
        // A drop counts only on the release frame, while begincook is set and the ingredient lies
        // within distanceThreshold of targetPos. The ingredient is hidden and reset to its spawn
        // point before its effect plays.
        if (Input.GetMouseButtonUp(0) && begincook && Vector2.Distance(this.transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
        {
            this.transform.Find("ingredients").gameObject.SetActive(false);
            this.transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
            if (CurrentIngreident == "oyster")
            {
                AudioManager.instance.PlaySound("solidinbowl");
                this.transform.Find("cuttingboard/liquid/oyster_raw").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(delegate
                {
                    // Each drop's completion callback slides in the next tray item, so ingredients
                    // are offered one after another.
                    this.transform.Find("tray/tray_egg").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                });
            }
            else if (CurrentIngreident == "egg")
            {
                AudioManager.instance.PlaySound("egg");
                this.transform.Find("cuttingboard/liquid/egg").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(delegate
                {
                    this.transform.Find("tray/tray_flour").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                });
            }
            else if (CurrentIngreident == "flour")
            {
                AudioManager.instance.PlaySound("waterinbowl");
                this.transform.Find("cuttingboard/liquid/flour").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(delegate
                {
                    this.transform.Find("cuttingboard/spatula").GetComponent<RectTransform>().DOAnchorPosX(420, 0.5f);
                    // From here on, drops target the induction cooker instead of the cutting
                    // board.
                    targetPos = this.transform.Find("inductioncooker").GetComponent<RectTransform>().anchoredPosition;
                });
            }
            else if (CurrentIngreident == "oystermix")
            {
                AudioManager.instance.PlaySound("fry");
                this.transform.Find("inductioncooker/fryoyster").GetComponent<Image>().DOFade(1, 2).OnComplete(delegate
                {
                    // Cleared once the frying fade ends, so no later release is treated as a drop.
                    begincook = false;
                    this.transform.Find("inductioncooker/fryoyster").gameObject.SetActive(false);
                    this.transform.Find("inductioncooker/oysterinpot").GetComponent<Image>().DOFade(1, 2.5f).SetEase(Ease.OutExpo).OnComplete(delegate
                    {
                        this.transform.Find("inductioncooker").gameObject.SetActive(false);
                        // Switches the root canvas to Shrink matching for the eating screen.
                        GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;

                        this.transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
                        // Shows both the parent's and this panel's eat_bg, then scales the plate
                        // to 0.4 and places it near the bottom centre.
                        this.transform.Find("eat_bg").gameObject.SetActive(true);
                        this.transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        this.transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -153.5f);

                        StartCoroutine(ShowPartical(1));

                        this.transform.Find("plate_target").gameObject.SetActive(true);
                        AudioManager.instance.PlaySound("finishfood");
                        this.transform.Find("plate_target/completefood").GetComponent<Image>().DOFade(1, 1).OnComplete(delegate
                        {
                            // The finished food's collider is enabled only after its fade-in
                            // completes.
                            this.transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled = true;
                        });
                    });
                });
            }
        }
    }
    /// <summary>
    /// Shows the success particle object for the given number of seconds, then hides it; called
    /// with 1 when the plate appears.
    /// </summary>
    IEnumerator ShowPartical(float time)
    {
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(false);
    }
}
