/*
 * Runs a drag-and-drop cooking minigame on a UI canvas. Start caches the home and drop positions
 * and slides the knife in. Update drags objects under the pointer and, on release, reacts to
 * whatever ingredient was dropped near the board. Clicking a tray item loads its texture into the
 * shared "ingredients" image, which then follows the pointer. Releasing it within
 * distanceThreshold of targetPos fades that ingredient into the bowl and slides the next tray item
 * into view. After the olive, targetPos moves for the final "mixed" drop, whose tweens reveal the
 * finished plate and clear begincook.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class CucumberYogurtCon : MonoBehaviour
{

    /// <summary>
    /// Resources-relative folder; each ingredient branch appends its own name, such as "yogurt", to
    /// load that texture.
    /// </summary>
    string ingredientTexPath = "Texture/CookGame/CountryFood/Cucumber/";
    /// <summary>
    /// Name of the last ingredient picked from the tray. The release handler compares it against
    /// fixed strings to decide which bowl layer to fade in and which tray item comes next.
    /// </summary>
    string CurrentIngreident = string.Empty;
    Texture2D ingredientTex;
    /// <summary>
    /// Largest distance, in this canvas's anchored units, between the dragged ingredient and
    /// targetPos that still counts as over the drop spot. The same test drives both the tilt while
    /// dragging and the drop on release.
    /// </summary>
    public int distanceThreshold = 80;
    /// <summary>
    /// Set in Start and cleared only when the final plate is shown; after that, releases no longer
    /// drop anything.
    /// </summary>
    bool begincook = false;
    /// <summary>
    /// The default is replaced in Start by the RightDownPos marker's position. Picked ingredients
    /// start here, dropped ones return here, and the next tray items slide here.
    /// </summary>
    Vector2 RightDownPos = new Vector2(400f, -280f);
    /// <summary>
    /// Drop spot. It starts at the cutting board's position, and the olive drop moves it to (-349,
    /// 0) for the final step.
    /// </summary>
    Vector2 targetPos = Vector2.zero;
    /// <summary>
    /// Open range for the stirring handle's local x. A pointer at exactly -60 or 30, or beyond
    /// either, leaves the handle where it was.
    /// </summary>
    float spatulaMinX = -60;
    float spatulaMaxX = 30;
    /// <summary>
    /// Set by the yogurt and vinegar pick-ups so they tilt while over the drop spot. The spatula
    /// and cucumber branches clear it.
    /// </summary>
    bool isBottle = false;

    void Start()
    {
        begincook = true;
        // Takes the home and drop points from scene markers rather than from the field defaults.
        RightDownPos = transform.Find("RightDownPos").GetComponent<RectTransform>().anchoredPosition;
        targetPos = transform.Find("cuttingboard").GetComponent<RectTransform>().anchoredPosition;
        // Tweens the knife to x = 410 over one second as the scene opens.
        transform.Find("cuttingboard/knife").GetComponent<RectTransform>().DOAnchorPosX(410, 1f);
    }
    void Update()
    {
        // Spins rotatePoint clockwise at 45 degrees per second. Scaling by frame time keeps the
        // speed independent of frame rate.
        transform.Find("cuttingboard/rotatePoint").GetComponent<RectTransform>().Rotate(new Vector3(0f, 0f, -45 * Time.deltaTime));
        // GetMouseButton is true on every frame the button is held, so all dragging below re-runs
        // each frame.
        if (Input.GetMouseButton(0))
        {
            if (transform.Find("ingredients").gameObject.activeSelf)
            {
                // Converts the screen pointer into this object's local canvas space so the held
                // ingredient sits under the cursor.
                Vector2 pos = Vector2.zero;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(this.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out pos);
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = pos;
            }
            // A zero-length 2D ray at the pointer's world point returns the collider under it;
            // this is how buttons and draggable parts are picked.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                // Objects tagged "cook" are draggable. Most follow the pointer freely, while the
                // stirring handle only slides horizontally.
                if (hit.collider.gameObject.tag == "cook")
                {
                    if (hit.collider.gameObject.name != "spatula_con")
                    {
                        Vector2 pos = Vector2.zero;
                        // Converts into the hit object's parent space because anchoredPosition is
                        // measured relative to that parent.
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out pos);
                        hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = pos;
                    }
                    else
                    {
                        // Hides the rotating indicator once stirring starts; picking the spatula
                        // from the tray shows it again.
                        hit.collider.gameObject.transform.parent.transform.Find("rotatePoint").gameObject.SetActive(false);
                        Vector2 pos = Vector2.zero;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out pos);
                        // Keeps the handle strictly inside spatulaMinX..spatulaMaxX. For example,
                        // a pointer at x = -80 is ignored, while x = -20 moves the handle to -20
                        // with its y unchanged.
                        if (pos.x > spatulaMinX && pos.x < spatulaMaxX)
                        {
                            hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(pos.x, hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
                        }
                    }
                }
                else if (hit.collider.gameObject.tag == "tray")
                {
                    // Swaps the clicked spatula for the board handle at (25, 210, -10). The handle
                    // is retagged "cook" so the branch above drags it, and the liquid collider is
                    // enabled.
                    if (hit.collider.gameObject.name == "spatula")
                    {
                        transform.Find("cuttingboard/spatula_con").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(25, 210, -10);
                        transform.Find("cuttingboard/spatula_con").gameObject.SetActive(true);
                        transform.Find("cuttingboard/spatula_con").gameObject.tag = "cook";
                        transform.Find("cuttingboard/liquid").GetComponent<BoxCollider2D>().enabled = true;
                        hit.collider.gameObject.SetActive(false);
                        transform.Find("cuttingboard/rotatePoint").gameObject.SetActive(true);
                        isBottle = false;
                    }
                    else if (hit.collider.gameObject.name == "knife")
                    {
                        // Retags the board knife as draggable and parks the clicked knife at
                        // (1007, -64).
                        transform.Find("cuttingboard/knife_cut").gameObject.tag = "cook";
                        hit.collider.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(1007, -64);
                        transform.Find("cuttingboard/knife_cut").gameObject.SetActive(true);
                        // Fades in the cut guide of whichever item is on the board: the cucumber
                        // if it is active, otherwise the garlic. The guide's collider is enabled
                        // only when the fade ends, so no cut triggers during the fade.
                        if (transform.Find("cuttingboard/cucumber").gameObject.activeSelf)
                        {
                            transform.Find("cuttingboard/cucumber/line").GetComponent<Image>().DOFade(1, 1).OnComplete(()=>{
                                transform.Find("cuttingboard/cucumber/line").GetComponent<BoxCollider2D>().enabled = true;
                            });
                        }
                        else
                        {
                            transform.Find("cuttingboard/garlic/line").GetComponent<Image>().DOFade(1, 1).OnComplete(() =>
                            {
                                transform.Find("cuttingboard/garlic/line").GetComponent<BoxCollider2D>().enabled = true;
                            });
                        }
                    }
                    else if (hit.collider.gameObject.name == "yogurt")
                    {
                        // Each ingredient branch repeats the same steps. It records the name,
                        // loads the texture, and sizes the shared image and its collider to the
                        // texture's pixels. It then shows the image at RightDownPos and hides the
                        // tray copy.
                        CurrentIngreident = "yogurt";
                        ingredientTex = Resources.Load(ingredientTexPath + "yogurt") as Texture2D;
                        // The sprite covers the whole texture with a centred pivot.
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        // The collider size follows the texture so its hit area matches the
                        // visible image.
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_yogurt").gameObject.SetActive(false);
                        isBottle = true;
                    }
                    else if (hit.collider.gameObject.name == "cucumber")
                    {
                        CurrentIngreident = "cucumber";
                        ingredientTex = Resources.Load(ingredientTexPath + "cucumber") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_cucumber").gameObject.SetActive(false);
                        isBottle = false;
                    }
                    else if (hit.collider.gameObject.name == "garlic")
                    {
                        CurrentIngreident = "garlic";
                        ingredientTex = Resources.Load(ingredientTexPath + "garlic") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_garlic").gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "vinegar")
                    {
                        CurrentIngreident = "vinegar";
                        ingredientTex = Resources.Load(ingredientTexPath + "vinegar") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_vinegar").gameObject.SetActive(false);
                        isBottle = true;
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
                    else if (hit.collider.gameObject.name == "olive")
                    {
                        CurrentIngreident = "olive";
                        ingredientTex = Resources.Load(ingredientTexPath + "olive") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_olive").gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "mixed")
                    {
                        CurrentIngreident = "mixed";
                        ingredientTex = Resources.Load(ingredientTexPath + "mixed") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_mixed").gameObject.SetActive(false);
                    }
                }
            }
            // Runs on every held frame, after the pointer-follow step. Within distanceThreshold, a
            // bottle is tipped to 100 degrees and moved 30 units up. Because the follow step
            // resets its position each frame, the net result is a lift of 30 above the cursor.
            // Anywhere else it is kept upright.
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
                transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            }
        }
        // GetMouseButtonUp fires once on release; the drop test uses the ingredient's last dragged
        // position.
        if (Input.GetMouseButtonUp(0))
        {
            if (begincook)
            {
                // After each drop the image is hidden and put back at RightDownPos. Later releases
                // elsewhere therefore fail this test, as long as RightDownPos lies farther than
                // distanceThreshold from targetPos.
                if (Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
                {
                    transform.Find("ingredients").gameObject.SetActive(false);
                    transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                    // Each drop plays a sound, fades that ingredient's layer under liquid to full
                    // opacity over 0.5 s, then slides the next tray item to RightDownPos. The
                    // order is yogurt, then cucumber, garlic, vinegar, salt and olive.
                    if (CurrentIngreident == "yogurt")
                    {
                        AudioManager.instance.PlaySound("waterinbowl");
                        transform.Find("cuttingboard/liquid/yogurt").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                        {
                            transform.Find("tray/tray_cucumber").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
                    }
                    else if (CurrentIngreident == "cucumber")
                    {
                        AudioManager.instance.PlaySound("solidinbowl");
                        transform.Find("cuttingboard/liquid/cucumber").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                        {
                            transform.Find("tray/tray_garlic").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
                    }
                    else if (CurrentIngreident == "garlic")
                    {
                        AudioManager.instance.PlaySound("solidinbowl");
                        transform.Find("cuttingboard/liquid/garlic").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                        {
                            transform.Find("tray/tray_vinegar").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
                    }
                    else if (CurrentIngreident == "vinegar")
                    {
                        AudioManager.instance.PlaySound("waterinbowl");
                        transform.Find("cuttingboard/liquid/vinegar").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                        {
                            transform.Find("tray/tray_salt").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
                    }
                    else if (CurrentIngreident == "salt")
                    {
                        AudioManager.instance.PlaySound("solidinbowl");
                        transform.Find("cuttingboard/liquid/salt").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                        {
                            transform.Find("tray/tray_olive").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
                    }
                    else if (CurrentIngreident == "olive")
                    {
                        AudioManager.instance.PlaySound("waterinbowl");
                        transform.Find("cuttingboard/liquid/olive").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                        {
                            // After the olive, the spatula slides to x = 420 and the drop spot
                            // moves to (-349, 0), where the mixed bowl must be dropped next.
                            transform.Find("cuttingboard/spatula").GetComponent<RectTransform>().DOAnchorPosX(420, 0.5f);
                            targetPos = new Vector2(-349, 0);
                        });
                    }
                    else if (CurrentIngreident == "mixed")
                    {
                        AudioManager.instance.PlaySound("ovencountdown");
                        // The second fade keeps the same target alpha, so it acts as a two-second
                        // wait before the oven sound plays.
                        transform.Find("freezer").GetComponent<Image>().DOFade(0, 0.1f).OnComplete(() =>
                        {
                            transform.Find("freezer").GetComponent<Image>().DOFade(0, 2).OnComplete(() =>
                            {
                                AudioManager.instance.PlaySound("oven");
                            });
                        });
                        // The closed-door fade lasts 2.5 s with an OutExpo ease; the result screen
                        // appears only when it ends.
                        transform.Find("freezer/freezer_close").GetComponent<Image>().DOFade(1, 2.5f).SetEase(Ease.OutExpo).OnComplete(() =>
                        {
                            // Clearing begincook stops any further drop handling on release.
                            begincook = false;
                            transform.Find("freezer").gameObject.SetActive(false);
                            // Switches the scene's UIRoot canvas scaler to Shrink matching for the
                            // result screen.
                            GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;
                            transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
                            transform.Find("eat_bg").gameObject.SetActive(true);
                            // Shows the finished plate at 40% scale, placed 153.5 units below its
                            // anchor.
                            transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f, 0.4f, 0.4f);
                            transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -153.5f);
                            transform.Find("plate_target").gameObject.SetActive(true);
                            AudioManager.instance.PlaySound("finishfood");
                            // Once the dish has fully faded in, particles play for one second and
                            // the dish's collider is enabled.
                            transform.Find("plate_target/completefood").GetComponent<Image>().DOFade(1, 1).OnComplete(()=>{
                                StartCoroutine(ShowPartical(1));
                                transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled = true;
                            });
                        });
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows the success particle object, waits the given number of seconds in scaled time, then
    /// hides it again.
    /// </summary>
    IEnumerator ShowPartical(float time)
    {
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(false);
    }
}
