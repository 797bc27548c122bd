/*
 * Runs a drag-and-drop salad-making scene on a UI canvas, reading the pointer each frame in
 * Update. Clicking a tray item under the pointer either readies the knife for cutting or loads
 * that ingredient's texture into the shared "ingredients" image, which then follows the pointer.
 * Releasing it near the cutting board fades the matching piece into the finished plate and slides
 * the next tray item into view. The items run in a fixed chain: tomato, cucumber, onion, pepper,
 * salad dressing, vinegar. The vinegar drop stops further drops and switches the scene to the
 * eating view.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SaladCon : MonoBehaviour
{
    /// <summary>
    /// Texture of the most recently picked ingredient, reloaded from Resources on every pick.
    /// </summary>
    private Texture2D ingredientTex;
    /// <summary>
    /// Resources folder prefix; the ingredient name is appended to form the load path, e.g. this
    /// prefix plus "tomato".
    /// </summary>
    private string ingredientTexPath = "Texture/CookGame/CountryFood/Salad/";
    /// <summary>
    /// Name of the ingredient on the dragged image; mouse-up compares it against the ingredient
    /// names to choose which plate piece appears.
    /// </summary>
    private string CurrentIngreident = string.Empty;

    /// <summary>
    /// Distance, in anchored-position units of this object's rect, within which a dragged
    /// ingredient counts as over the cutting board.
    /// </summary>
    public int distanceThreshold = 80;
    /// <summary>
    /// Set in Start and cleared by the vinegar drop, so no drop after the final step is handled.
    /// </summary>
    bool begincook = false;
    /// <summary>
    /// Set by picking salad dressing and cleared only by the vinegar drop, so both bottle items
    /// tilt when held over the board.
    /// </summary>
    bool isBottle = false;
    /// <summary>
    /// Overwritten in Start by the anchored position of the "RightDownPos" child; used as the spawn
    /// point for ingredients and the slide target for the next tray item.
    /// </summary>
    Vector2 RightDownPos = new Vector2(400, -280);
    Vector2 targetPos = Vector2.zero;
    // Start is called before the first frame update
    void Start()
    {
        // Slides the board's knife to x = 410 over one second as the opening animation.
        transform.Find("cuttingboard/knife").GetComponent<RectTransform>().DOAnchorPosX(410, 1);
        begincook = true;
        // Read here instead of relying on the initializer, so the layout in the scene decides
        // where ingredients appear.
        RightDownPos = transform.Find("RightDownPos").GetComponent<RectTransform>().anchoredPosition;
        // All drop and tilt distance checks measure against this stored position, so moving the
        // board at runtime does not move the drop zone.
        targetPos = transform.Find("cuttingboard").GetComponent<RectTransform>().anchoredPosition;
    }
    // Update is called once per frame
    void Update()
    {
        // Runs on every frame the left button is held, not just the first one. This means picking,
        // dragging and tilting all repeat each frame while the button stays down.
        if (Input.GetMouseButton(0))
        {
            if (transform.Find("ingredients").gameObject.activeSelf)
            {
                Vector2 pos = Vector2.zero;
                // Converts the screen pointer into this object's local rect space so the
                // ingredient's anchored position lands under the cursor.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out pos);
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = pos;
            }
            // A zero-direction 2D raycast only returns the collider that contains the pointer's
            // world point.
            Vector2 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            RaycastHit2D hit = Physics2D.Raycast(point, Vector2.zero);
            if (hit.collider != null)
            {
                // Objects tagged "cook" are draggable tools, and each follows the pointer in its
                // parent's local space. The knife step below applies this tag to knife_cut at
                // runtime.
                if (hit.collider.gameObject.tag == "cook")
                {
                    Vector2 pos = Vector2.zero;
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out pos);

                    hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = pos;
                }
                else if (hit.collider.gameObject.tag == "tray")
                {
                    //选择工具
                    if (hit.collider.gameObject.name == "knife")
                    {
                        // Moves the tray knife to a fixed spot once the cutting knife has taken
                        // its place.
                        hit.collider.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(1007, -64);

                        transform.Find("cuttingboard/knife_cut").gameObject.tag = "cook";
                        transform.Find("cuttingboard/knife_cut").gameObject.SetActive(true);
                        // Tomato is cut first. When the tomato on the board is hidden, the line is
                        // shown on the cucumber instead.
                        if (transform.Find("cuttingboard/tomato").gameObject.activeSelf)
                        {
                            transform.Find("cuttingboard/tomato/line").GetComponent<Image>().DOFade(1, 1).OnComplete(() =>
                            {
                                // The cut line's collider is enabled only after the one-second
                                // fade finishes, so a cut cannot register before the line is
                                // visible.
                                transform.Find("cuttingboard/tomato/line").GetComponent<BoxCollider2D>().enabled = true;
                            });
                        }
                        else
                        {
                            transform.Find("cuttingboard/cucumber/line").GetComponent<Image>().DOFade(1, 1).OnComplete(() =>
                            {
                                transform.Find("cuttingboard/cucumber/line").GetComponent<BoxCollider2D>().enabled = true;
                            });
                        }
                    }
                    //选择番茄
                    else if (hit.collider.gameObject.name == "tomato")
                    {
                        CurrentIngreident = "tomato";
                        // The cast yields null if no Texture2D exists at that path, and the width
                        // reads that follow depend on it.
                        ingredientTex = Resources.Load(ingredientTexPath + "tomato") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        // Sizes both the image and its collider to the texture's pixel size, e.g.
                        // a 200x150 texture gives a 200x150 rect and box.
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);

                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;

                        // Hides the tray copy so the item appears to have been picked up.
                        transform.Find("tray/tray_tomato").gameObject.SetActive(false);
                    }
                    //选择黄瓜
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
                    }

                    //洋葱
                    if (hit.collider.gameObject.name == "onion")
                    {
                        CurrentIngreident = "onion";
                        ingredientTex = Resources.Load(ingredientTexPath + "onion") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);

                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;

                        transform.Find("tray/tray_onion").gameObject.SetActive(false);
                    }
                    //胡椒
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
                    }

                    //色拉酱
                    else if (hit.collider.gameObject.name == "saladdressing")
                    {
                        CurrentIngreident = "saladdressing";
                        ingredientTex = Resources.Load(ingredientTexPath + "saladdressing") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);

                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;

                        transform.Find("tray/tray_saladdressing").gameObject.SetActive(false);
                        // Marks the dragged item as a bottle so it pours when held over the board.
                        isBottle = true;
                    }
                    //醋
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
                    }
                }
            }
            // Checked every held frame, even when nothing was picked this frame. For example, with
            // the pointer 50 units from the board, 50 < 80, so the item counts as over the board.
            if (Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
            {
                if (isBottle)
                {
                    // Tilts the bottle 100 degrees and raises it 30 units to look like pouring. On
                    // the next frame, the follow step resets the position to the pointer, so the
                    // offset does not build up.
                    transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 100);
                    transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 30);
                }

            }
            else
            {
                // Moving away from the board straightens the item again, whether or not it is a
                // bottle.
                transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            // The drop only counts within the threshold. Released elsewhere, the ingredient stays
            // active where it is and can be grabbed again.
            if (begincook && Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
            {
                transform.Find("ingredients").gameObject.SetActive(false);
                // Sends the shared image back to the spawn point so the next pick starts from
                // there.
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                if (CurrentIngreident == "tomato")
                {
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("plate_target/completefood/tomato").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                    {
                        // After the tomato piece fades onto the plate, the cucumber tray item
                        // slides in. Each later branch follows the same pattern for the next item
                        // in the chain.
                        transform.Find("tray/tray_cucumber").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                    });
                }
                else if (CurrentIngreident == "cucumber")
                {
                    AudioManager.instance.PlaySound("solidinbowl");

                    transform.Find("plate_target/completefood/cucumber").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                    {
                        transform.Find("tray/tray_onion").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                    });
                }

                //洋葱
                else if (CurrentIngreident == "onion")
                {
                    AudioManager.instance.PlaySound("solidinbowl");

                    transform.Find("plate_target/completefood/onion").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                    {
                        transform.Find("tray/tray_pepper").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);

                    });
                }
                //胡椒
                else if (CurrentIngreident == "pepper")
                {
                    AudioManager.instance.PlaySound("solidinbowl");

                    transform.Find("plate_target/completefood/pepper").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                    {
                        transform.Find("tray/tray_saladdressing").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                    });
                }

                //色拉酱
                else if (CurrentIngreident == "saladdressing")
                {
                    // The two bottle items use a pouring sound, while solid items use a different
                    // one.
                    AudioManager.instance.PlaySound("waterinbowl");

                    transform.Find("plate_target/completefood/saladdressing").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                    {
                        transform.Find("tray/tray_vinegar").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                    });
                }
                //醋
                else if (CurrentIngreident == "vinegar")
                {
                    // Clearing both flags here ends the drop loop and the tilt for good.
                    begincook = false;
                    isBottle = false;
                    AudioManager.instance.PlaySound("waterinbowl");

                    // The vinegar fade lasts 2.5 seconds with an OutExpo ease, longer than the 0.5
                    // second fades of the earlier steps. The finished-plate view waits until it
                    // completes.
                    transform.Find("plate_target/completefood/vinegar").GetComponent<Image>().DOFade(1, 2.5f).SetEase(Ease.OutExpo).OnComplete(() =>
                    {
                        AudioManager.instance.PlaySound("finishfood");

                        // Switches the root canvas scaler to Shrink mode for the eating view.
                        GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;
                        transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
                        transform.Find("eat_bg").gameObject.SetActive(true);
                        // Shrinks the plate to 40 percent and moves it to a fixed spot for the
                        // eating view.
                        transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -153.5f);
                        StartCoroutine(ShowPartical(1));

                        // Enabling this collider makes the finished food hittable only after the
                        // dish is complete.
                        transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled = true;
                    });

                }
            }

        }
    }
    /// <summary>
    /// Shows the success particle object for the given number of seconds, then hides it; the
    /// vinegar step calls it with 1.
    /// </summary>
    IEnumerator ShowPartical(float time)
    {
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(true);
        yield return new WaitForSeconds(time);

        transform.Find("plate_target/succeed_partical").gameObject.SetActive(false);

    }
}
