/*
 * Drives a step-by-step cooking game on UI elements. Pressing a tray item loads its texture into
 * one shared "ingredients" image, which then follows the pointer. Releasing that image within
 * distanceThreshold of the current target adds the ingredient: its layer fades in on the cooker,
 * cutting board or oven, and when the DOTween fade completes the next tray item slides to
 * RightDownPos. CurrentIngreident, isBottle and targetPos carry state from a pickup in one frame
 * to the drop in a later one. The last step clears begincook, shows the finished plate and runs
 * ShowPartical. Start must run first, so the marker position and the first target are read before
 * any drag.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BeefSteakCon : MonoBehaviour {
    /// <summary>
    /// Resources folder prefix. Each pickup appends the tray item's name, so "beef" loads the
    /// texture named beef in this folder, and every pickable tray name needs a matching texture
    /// here.
    /// </summary>
    private string ingredientTexPath = "Texture/CookGame/CountryFood/BeefSteak/";
    /// <summary>
    /// Name of the last picked ingredient. It is set on pickup and read on mouse-up to choose the
    /// drop step, and it is not reset after a drop.
    /// </summary>
    private string CurrentIngreident = string.Empty;
    private Texture2D ingredientTex;
    /// <summary>
    /// Drop radius in anchoredPosition units, compared with the distance from the ingredients image
    /// to targetPos. It is public, so an Inspector value can replace 150.
    /// </summary>
    public int distanceThreshold = 150;
    /// <summary>
    /// Exclusive x bounds, in the cooker's local space, within which spatula_con follows the
    /// pointer. Points outside leave it where it was rather than pinning it to the edge.
    /// </summary>
    private float spatulaMinX = -240;
    private float spatulaMaxX = -30;
    /// <summary>
    /// Default that Start overwrites with the RightDownPos marker's position. It is both where tray
    /// items slide in to and where the ingredients image is parked.
    /// </summary>
    private Vector2 RightDownPos = new Vector2(400, -280);
    /// <summary>
    /// Gates only the mouse-up drop handling. Dragging while the button is held keeps working after
    /// the final step sets this false.
    /// </summary>
    private bool begincook = false;
    /// <summary>
    /// Drop target: the cooker's position from Start, switched to the oven's position after the pie
    /// top is added.
    /// </summary>
    private Vector2 targetPos = Vector2.zero;
    /// <summary>
    /// True from the black pepper pickup until the pie top pickup, so the pepper and every
    /// ingredient picked up between them is tilted while held over the target.
    /// </summary>
    private bool isBottle = false;

    // Use this for initialization
    private void Start () {
        // Read before the tween below, so the beef tray slides to the marker rather than to the
        // field's default.
        RightDownPos = transform.Find("RightDownPos").GetComponent<RectTransform>().anchoredPosition;

        // First step: bring the beef tray on screen. Later trays are moved in only by the drop
        // callbacks in Update.
        transform.Find("tray/tray_beef").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
        begincook = true;
        // Both distance checks in Update compare this value with the ingredients image's
        // anchoredPosition.
        targetPos = transform.Find("inductioncooker").GetComponent<RectTransform>().anchoredPosition;
    }

    // Update is called once per frame
    private void Update () {
        // This whole block repeats on every frame the left button is held, not just on the press
        // frame, so a held button keeps hitting a tray item until that item is hidden.
        if (Input.GetMouseButton(0)) {
            // Converts the pointer into this object's local rect space and moves the carried image
            // there. It runs before the raycast, so on the pickup frame the image stays at
            // RightDownPos and follows the pointer from the next frame on.
            if (transform.Find("ingredients").gameObject.activeSelf) {
                Vector2 localPoint = Vector2.zero;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(),
                                                                        Input.mousePosition,
                                                                        Camera.main,
                                                                        out localPoint);
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = localPoint;
            }

            // A zero direction makes this a point test: it returns a collider lying under the
            // pointer's world position, or none.
            RaycastHit2D ray = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (ray.collider != null) {
                // Objects tagged cook are dragged directly. The pointer is converted into each
                // one's own parent space, so nested children land under the pointer too.
                if (ray.collider.gameObject.tag == "cook") {
                    if (ray.collider.gameObject.name != "spatula_con") {
                        Vector2 localPoint = Vector2.zero;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(ray.collider.transform.parent
                                                                                                .GetComponent<RectTransform>(),
                                                                                Input.mousePosition,
                                                                                Camera.main,
                                                                                out localPoint);
                        ray.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = localPoint;
                    } else {
                        // spatula_con slides only sideways along the cooker and keeps its y.
                        Vector2 localPoint = Vector2.zero;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(ray.collider.transform.parent
                                                                                                .GetComponent<RectTransform>(),
                                                                                Input.mousePosition,
                                                                                Camera.main,
                                                                                out localPoint);
                        // Example: a local x of -100 lies inside (-240, -30), so the spatula moves
                        // to x -100 with its y kept. At x -20 the test fails and it keeps its last
                        // position.
                        if (localPoint.x > spatulaMinX && localPoint.x < spatulaMaxX) {
                            ray.collider.gameObject.GetComponent<RectTransform>().anchoredPosition =
                            new Vector2(localPoint.x, ray.collider.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
                        }
                    }
                } else if (ray.collider.gameObject.tag == "tray") {
                    // Picking up the tray spatula swaps it for spatula_con on the cooker at (-25,
                    // 215, -10). Retagging it cook lets the branch above drag it from the next
                    // frame, and hiding the tray spatula stops it being hit again.
                    if (ray.collider.gameObject.name == "spatula") {
                        transform.Find("inductioncooker/spatula_con").GetComponent<RectTransform>().anchoredPosition3D =
                        new Vector3(-25, 215, -10);
                        transform.Find("inductioncooker/spatula_con").gameObject.SetActive(true);
                        transform.Find("inductioncooker/spatula_con").gameObject.tag = "cook";
                        ray.collider.gameObject.SetActive(false);
                    } else if (ray.collider.gameObject.name == "beef") {
                        CurrentIngreident = "beef";
                        ingredientTex = Resources.Load(ingredientTexPath + "beef") as Texture2D;
                        // Example: a 200 by 120 texture gives a 200 by 120 image and hit box, so
                        // the dragged graphic and its collider match the art's pixel size.
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex,
                                                                                                   new Rect(
                                                                                                       0,
                                                                                                       0,
                                                                                                       ingredientTex
                                                                                                           .width,
                                                                                                       ingredientTex
                                                                                                           .height),
                                                                                                   new Vector2(0.5f,
                                                                                                               0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta =
                        new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size =
                        new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        // Parking at RightDownPos shows the image where the tray items slide to,
                        // in place of the tray item hidden next.
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_beef").gameObject.SetActive(false);
                    } else if (ray.collider.gameObject.name == "onion") {
                        CurrentIngreident = "onion";
                        ingredientTex = Resources.Load(ingredientTexPath + "onion") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex,
                                                                                                   new Rect(
                                                                                                       0,
                                                                                                       0,
                                                                                                       ingredientTex
                                                                                                           .width,
                                                                                                       ingredientTex
                                                                                                           .height),
                                                                                                   new Vector2(0.5f,
                                                                                                               0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta =
                        new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size =
                        new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_onion").gameObject.SetActive(false);
                    }

                    // This starts a separate if rather than an else-if. The names differ, so at
                    // most one branch of either chain runs for a hit.
                    if (ray.collider.gameObject.name == "bruschetta") {
                        CurrentIngreident = "bruschetta";
                        ingredientTex = Resources.Load(ingredientTexPath + "bruschetta") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex,
                                                                                                   new Rect(
                                                                                                       0,
                                                                                                       0,
                                                                                                       ingredientTex
                                                                                                           .width,
                                                                                                       ingredientTex
                                                                                                           .height),
                                                                                                   new Vector2(0.5f,
                                                                                                               0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta =
                        new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size =
                        new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_bruschetta").gameObject.SetActive(false);
                    } else if (ray.collider.gameObject.name == "blackpepper") {
                        CurrentIngreident = "blackpepper";
                        ingredientTex = Resources.Load(ingredientTexPath + "blackpepper") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex,
                                                                                                   new Rect(
                                                                                                       0,
                                                                                                       0,
                                                                                                       ingredientTex
                                                                                                           .width,
                                                                                                       ingredientTex
                                                                                                           .height),
                                                                                                   new Vector2(0.5f,
                                                                                                               0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta =
                        new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size =
                        new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_blackpepper").gameObject.SetActive(false);
                        // From here until pietop is picked up, anything carried over the target is
                        // tilted.
                        isBottle = true;
                    } else if (ray.collider.gameObject.name == "beefsoup") {
                        CurrentIngreident = "beefsoup";
                        ingredientTex = Resources.Load(ingredientTexPath + "beefsoup") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex,
                                                                                                   new Rect(
                                                                                                       0,
                                                                                                       0,
                                                                                                       ingredientTex
                                                                                                           .width,
                                                                                                       ingredientTex
                                                                                                           .height),
                                                                                                   new Vector2(0.5f,
                                                                                                               0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta =
                        new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size =
                        new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_beefsoup").gameObject.SetActive(false);
                    } else if (ray.collider.gameObject.name == "flour") {
                        CurrentIngreident = "flour";
                        ingredientTex = Resources.Load(ingredientTexPath + "flour") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex,
                                                                                                   new Rect(
                                                                                                       0,
                                                                                                       0,
                                                                                                       ingredientTex
                                                                                                           .width,
                                                                                                       ingredientTex
                                                                                                           .height),
                                                                                                   new Vector2(0.5f,
                                                                                                               0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta =
                        new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size =
                        new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_flour").gameObject.SetActive(false);
                    } else if (ray.collider.gameObject.name == "meatfilling") {
                        CurrentIngreident = "meatfilling";
                        ingredientTex = Resources.Load(ingredientTexPath + "meatfilling") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex,
                                                                                                   new Rect(
                                                                                                       0,
                                                                                                       0,
                                                                                                       ingredientTex
                                                                                                           .width,
                                                                                                       ingredientTex
                                                                                                           .height),
                                                                                                   new Vector2(0.5f,
                                                                                                               0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta =
                        new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size =
                        new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_meatfilling").gameObject.SetActive(false);
                    } else if (ray.collider.gameObject.name == "pietop") {
                        CurrentIngreident = "pietop";
                        ingredientTex = Resources.Load(ingredientTexPath + "pietop") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex,
                                                                                                   new Rect(
                                                                                                       0,
                                                                                                       0,
                                                                                                       ingredientTex
                                                                                                           .width,
                                                                                                       ingredientTex
                                                                                                           .height),
                                                                                                   new Vector2(0.5f,
                                                                                                               0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta =
                        new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size =
                        new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_pietop").gameObject.SetActive(false);
                        // Clears the tilt for the pie top and for the beef pie picked up after it.
                        isBottle = false;
                    } else if (ray.collider.gameObject.name == "beefpie") {
                        CurrentIngreident = "beefpie";
                        ingredientTex = Resources.Load(ingredientTexPath + "beefpie") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex,
                                                                                                   new Rect(
                                                                                                       0,
                                                                                                       0,
                                                                                                       ingredientTex
                                                                                                           .width,
                                                                                                       ingredientTex
                                                                                                           .height),
                                                                                                   new Vector2(0.5f,
                                                                                                               0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta =
                        new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size =
                        new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_beefpie").gameObject.SetActive(false);
                    }
                }
            }

            // Runs even when no ingredient is visible, using the image's stored position. Example
            // with the default 150: an offset of (90, 100) from targetPos is about 134.5 away,
            // which is close enough to tilt a bottle and to count as a drop.
            if (Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition,
                                 targetPos) < distanceThreshold) {
                // Tilts the image 100 degrees and lifts it 30 units. The drag line resets the
                // position on each held frame, so the lift does not pile up and the bottle stays
                // 30 units above the pointer.
                if (isBottle) {
                    transform.Find("ingredients").GetComponent<RectTransform>().localRotation =
                    Quaternion.Euler(0, 0, 100);
                    transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition +=
                    new Vector2(0, 30);
                }
            } else {
                // Leaving the radius straightens the image again, so a bottle stays tilted only
                // while it is held near the target.
                transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            }
        }

        // A drop is judged once, on the release frame, and only while begincook is set.
        if (Input.GetMouseButtonUp(0) && begincook) {
            if (Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition,
                                 targetPos) < distanceThreshold) {
                // Hides the carried image and parks it before the step runs, so the next pickup
                // starts from RightDownPos.
                transform.Find("ingredients").gameObject.SetActive(false);
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                // Each branch plays a sound, fades its layer's alpha to 1 and, once that tween
                // completes, slides the next tray item to RightDownPos. The chain runs beef,
                // onion, bruschetta, black pepper, beef soup, flour, then meat filling, pie top
                // and beef pie.
                if (CurrentIngreident == "beef") {
                    AudioManager.instance.PlaySound("fry");
                    // The next tray item moves only after this 0.5 second fade ends.
                    transform.Find("inductioncooker/beef").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() => {
                        transform.Find("tray/tray_onion").GetComponent<RectTransform>()
                                 .DOAnchorPos(RightDownPos, 0.5f);
                    });
                } else if (CurrentIngreident == "onion") {
                    AudioManager.instance.PlaySound("fry");
                    transform.Find("inductioncooker/beef/onion").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() => {
                        transform.Find("tray/tray_bruschetta").GetComponent<RectTransform>()
                                 .DOAnchorPos(RightDownPos, 0.5f);
                    });
                } else if (CurrentIngreident == "bruschetta") {
                    AudioManager.instance.PlaySound("fry");
                    transform.Find("inductioncooker/beef/bruschetta").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() => {
                        transform.Find("tray/tray_blackpepper").GetComponent<RectTransform>()
                                 .DOAnchorPos(RightDownPos, 0.5f);
                    });
                } else if (CurrentIngreident == "blackpepper") {
                    // Pepper plays a different sound from the frying steps, and beef soup and
                    // flour use boil.
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("inductioncooker/beef/blackpepper").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() => {
                        transform.Find("tray/tray_beefsoup").GetComponent<RectTransform>()
                                 .DOAnchorPos(RightDownPos, 0.5f);
                    });
                } else if (CurrentIngreident == "beefsoup") {
                    AudioManager.instance.PlaySound("boil");
                    transform.Find("inductioncooker/beef/beefsoup").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() => {
                        transform.Find("tray/tray_flour").GetComponent<RectTransform>()
                                 .DOAnchorPos(RightDownPos, 0.5f);
                    });
                } else if (CurrentIngreident == "flour") {
                    AudioManager.instance.PlaySound("boil");
                    transform.Find("inductioncooker/beef/flour").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() => {
                        // After flour, the callback moves the cooker's spatula to (550, 41)
                        // instead of bringing in a tray item.
                        transform.Find("inductioncooker/spatula").GetComponent<RectTransform>()
                                 .DOAnchorPos(new Vector2(550, 41), 0.5f);
                    });
                } else if (CurrentIngreident == "meatfilling") {
                    AudioManager.instance.PlaySound("waterinbowl");
                    // From the meat filling on, the layers sit on the cutting board and fade over
                    // 1 second rather than 0.5.
                    transform.Find("cuttingboard/pie_inside").GetComponent<Image>().DOFade(1, 1).OnComplete(() => {
                        transform.Find("tray/tray_pietop").GetComponent<RectTransform>()
                                 .DOAnchorPos(RightDownPos, 0.5f);
                    });
                } else if (CurrentIngreident == "pietop") {
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("cuttingboard/pie_top").GetComponent<Image>().DOFade(1, 1).OnComplete(() => {
                        // Swaps the cutting board for the oven and retargets drops to the oven, so
                        // the beef pie must be released near it. This runs inside the callback, so
                        // drops are measured against the cooker until the 1 second fade ends.
                        transform.Find("cuttingboard").gameObject.SetActive(false);
                        transform.Find("oven").gameObject.SetActive(true);
                        targetPos = transform.Find("oven").GetComponent<RectTransform>().anchoredPosition;
                        transform.Find("tray/tray_beefpie").GetComponent<RectTransform>()
                                 .DOAnchorPos(RightDownPos, 0.5f);
                    });
                } else if( CurrentIngreident == "beefpie") {
                    // The beef pie brings in no further tray item. It runs the oven sequence and
                    // ends the cooking.
                    AudioManager.instance.PlaySound("ovencountdown");
                    // The inner fade targets the alpha the outer one has already reached, so it
                    // only waits 2 seconds. The oven sound therefore plays about 2.1 seconds after
                    // the drop.
                    transform.Find("oven").GetComponent<Image>().DOFade(0, 0.1f).OnComplete(()=> {
                        transform.Find("oven").GetComponent<Image>().DOFade(0, 2).OnComplete(() => {
                            AudioManager.instance.PlaySound("oven");
                        });
                    });
                    // Runs alongside the fades above and finishes at 2.5 seconds, after the oven
                    // sound.
                    transform.Find("oven/oven_close").GetComponent<Image>().DOFade(1, 2.5f).SetEase(Ease.OutExpo).OnComplete(() => {
                        transform.Find("oven").gameObject.SetActive(false);
                        // Ends drop handling, so no later release runs these branches again.
                        begincook = false;
                        // Looks up the canvas root by name across the scene. It must exist and
                        // carry a CanvasScaler.
                        GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;
                        // Two eat_bg objects are shown, one under the parent and one under this
                        // object.
                        transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
                        transform.Find("eat_bg").gameObject.SetActive(true);
                        // Scales the plate to 0.4 and places it at (0, -153.5) before revealing
                        // it, so it appears already in place.
                        transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -153.5f);
                        transform.Find("plate_target").gameObject.SetActive(true);
                        AudioManager.instance.PlaySound("finishfood");
                        // The collider is enabled only after the 1 second fade, so the finished
                        // dish cannot be hit while it is still appearing.
                        transform.Find("plate_target/completefood").GetComponent<Image>().DOFade(1, 1f).OnComplete(() => {
                            StartCoroutine(ShowPartical(1));
                            transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled = true;
                        });
                    });
                }
            }
        }
    }

    /// <summary>
    /// Shows the success particle object for time seconds, then hides it. WaitForSeconds counts
    /// scaled time, and deactivating this object stops the coroutine before the hide runs.
    /// </summary>
    private IEnumerator ShowPartical(float time) {
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(false);
    }
}
