/*
 * Drives a drag-and-drop burger game on a UI canvas, with all input polled in Update. A held mouse
 * button drags "cook"-tagged objects or picks up a "tray"-tagged item into the shared
 * "ingredients" proxy, which then follows the cursor. Releasing the proxy within distanceThreshold
 * of targetPos applies the held ingredient. Raw meat goes to the pot first, and then targetPos
 * switches to the plate. Each later placement fades in one burger layer and slides the next tray
 * item in. The fixed order is breadbottom, meat, tomato, cheese, lettuce, onion, breadtop, and the
 * last one ends the game and shows the eating screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG;
using DG.Tweening;

public class BurgerCon : MonoBehaviour {

    /// <summary>
    /// Texture loaded for the ingredient currently held. Each tray pickup replaces it.
    /// </summary>
    Texture2D ingredientTex;
    /// <summary>
    /// Gates all drop handling on release. Start sets it to true, and the breadtop completion sets
    /// it to false, after which releases do nothing.
    /// </summary>
    bool begincook;
    /// <summary>
    /// Exclusive x bounds for dragging spatula_con, in its parent's local rect space.
    /// </summary>
    float spatulaMinX = -135;
    float spatulaMaxX = 260;

    /// <summary>
    /// Name of the last tray item picked up, which selects the branch run on release. It is empty
    /// until the first pickup, so an early release matches no branch.
    /// </summary>
    string CurrentIngreident = string.Empty;
    /// <summary>
    /// Folder relative to Resources; the ingredient name is appended, so cheese loads from this
    /// path plus "cheese".
    /// </summary>
    string ingredientTexPath = "Texture/CookGame/CountryFood/Burger/";

    /// <summary>
    /// Largest anchored-position distance that still counts as a drop. With 150, a release 100
    /// right and 100 above the target is about 141.4 away and accepted, while one at 120 and 120 is
    /// about 169.7 away and ignored.
    /// </summary>
    public int distanceThreshold = 150;
    /// <summary>
    /// Start overwrites this default with the anchored position of the child "RightDownPos". It
    /// serves both as the spawn point for a picked-up ingredient and as the spot each next tray
    /// item slides to.
    /// </summary>
    private Vector2 RightDownPos = new Vector2(400, -280);

    /// <summary>
    /// Current drop target: the pot until raw meat is placed, then plate_target.
    /// </summary>
    private Vector2 targetPos = Vector2.zero;

    void Start()
    {
        begincook = true;
        // RightDownPos is read before the tween starts, so tray_meatraw slides to the position set
        // in the scene rather than to the default.
        RightDownPos = transform.Find("RightDownPos").GetComponent<RectTransform>().anchoredPosition;
        transform.Find("tray/tray_meatraw").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
        targetPos = transform.Find("inductioncooker/pot").GetComponent<RectTransform>().anchoredPosition;
    }

    // Update is called once per frame
    void Update () {

        // GetMouseButton is true on every frame the button is held, so dragging and pickups run
        // each frame until release.
        if (Input.GetMouseButton(0))
        {
            // While the proxy is shown, it is moved to the cursor, converted into this object's
            // local rect space through Camera.main.
            if(transform.Find("ingredients").gameObject.activeSelf)
            {
                Vector2 localPos = Vector2.zero;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out localPos);
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = localPos;
            }

            // A zero direction turns the raycast into a point test at the cursor's world position,
            // which returns the collider under the pointer.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {

                // Only "cook"-tagged objects can be dragged. The collider scripts untag
                // spatula_con to end its dragging.
                if (hit.collider.gameObject.tag == "cook")
                {
                    if (hit.collider.gameObject.name == "spatula_con")
                    {
                        Vector2 localDragPos = Vector2.zero;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out localDragPos);
                        // Outside the range the spatula simply stops updating rather than
                        // clamping. A cursor at local x = 300 leaves it at its last x inside the
                        // range, and its y never changes.
                        if (localDragPos.x > spatulaMinX && localDragPos.x < spatulaMaxX)
                        {
                            hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(localDragPos.x, hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
                        }
                    }
                    else
                    {
                        // Any other "cook" object follows the cursor freely in its parent's space.
                        // This includes completefood once the burger is finished.
                        Vector2 localDragPos = Vector2.zero;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out localDragPos);
                        hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = localDragPos;
                    }
                }
                else if (hit.collider.gameObject.tag == "tray")
                {
                    // Swaps the tray spatula for the pot's spatula_con. Tagging that one "cook"
                    // makes it draggable on later frames, and hiding the tray copy keeps this from
                    // running again.
                    if (hit.collider.gameObject.name == "spatula")
                    {
                        transform.Find("inductioncooker/spatula_con").gameObject.SetActive(true);
                        transform.Find("inductioncooker/spatula_con").gameObject.tag = "cook";
                        hit.collider.gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "meatraw")
                    {
                        // The pickup pattern repeated below: load the texture, build a sprite over
                        // the whole texture with a centred pivot, and size the rect and collider
                        // to the texture's pixel size (a 256×128 texture gives 256×128). The proxy
                        // is then shown at RightDownPos. If the asset is missing or not a
                        // Texture2D, the cast gives null and reading its width throws.
                        CurrentIngreident = "meatraw";
                        ingredientTex = Resources.Load(ingredientTexPath + "meatraw") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        // Hiding the tray item means the raycast cannot hit it on the next held
                        // frame, so each item is picked up once.
                        transform.Find("tray/tray_meatraw").gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "breadbottom")
                    {
                        CurrentIngreident = "breadbottom";
                        ingredientTex = Resources.Load(ingredientTexPath + "breadbottom") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_breadbottom").gameObject.SetActive(false);
                    }

                    // The branches for the plated ingredients follow the same pattern. Each tray
                    // item only becomes reachable after the previous placement slides it to
                    // RightDownPos.
                    if (hit.collider.gameObject.name == "meat")
                    {
                        CurrentIngreident = "meat";
                        ingredientTex = Resources.Load(ingredientTexPath + "meat") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_meat").gameObject.SetActive(false);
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
                    else if (hit.collider.gameObject.name == "cheese")
                    {
                        CurrentIngreident = "cheese";
                        ingredientTex = Resources.Load(ingredientTexPath + "cheese") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_cheese").gameObject.SetActive(false);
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
                    else if (hit.collider.gameObject.name == "lettuce")
                    {
                        CurrentIngreident = "lettuce";
                        ingredientTex = Resources.Load(ingredientTexPath + "lettuce") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_lettuce").gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "onion")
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
                    else if (hit.collider.gameObject.name == "breadtop")
                    {
                        CurrentIngreident = "breadtop";
                        ingredientTex = Resources.Load(ingredientTexPath + "breadtop") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_breadtop").gameObject.SetActive(false);
                    }
                }
            }
        }
        
        // Release handling runs only on the frame the button comes up, and only while begincook is
        // true.
        if (Input.GetMouseButtonUp(0))
        {
            if (begincook)
            {
                // Compares the proxy's anchored position with targetPos. This assumes both are in
                // comparable anchored spaces under this object.
                if (Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
                {
                    // The proxy is hidden and reset before the branch runs. The tween callbacks
                    // below fire later and do not depend on the proxy.
                    transform.Find("ingredients").gameObject.SetActive(false);
                    transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                    // Raw meat fades into the pot. On completion, the tray spatula slides to x =
                    // 500 and targetPos moves to plate_target, so every later ingredient must be
                    // dropped near the plate. Frying then continues through BurgerSpatulaCollider,
                    // which reveals plate_target and brings tray_breadbottom in.
                    if (CurrentIngreident == "meatraw")
                    {
                        AudioManager.instance.PlaySound("fry");
                        transform.Find("inductioncooker/meat").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                        {
                            transform.Find("inductioncooker/spatula").GetComponent<RectTransform>().DOAnchorPosX(500, 0.5f);
                            targetPos = transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition;
                        });
                    }
                    else if (CurrentIngreident == "breadbottom")
                    {
                        // Each plating branch fades in its own layer under
                        // plate_target/completefood. Its completion slides the next tray item to
                        // RightDownPos, chaining breadbottom, meat, tomato, cheese, lettuce, onion
                        // and breadtop.
                        AudioManager.instance.PlaySound("solidinbowl");

                        transform.Find("plate_target/completefood/breadbottom").GetComponent<Image>().DOFade(1,0.5f).OnComplete(()=>{
                            transform.Find("tray/tray_meat").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
                      
                    }
                    else if (CurrentIngreident == "meat")
                    {
                        AudioManager.instance.PlaySound("solidinbowl");
                        transform.Find("plate_target/completefood/meat").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() => {
                            transform.Find("tray/tray_tomato").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
                    }
                    else if (CurrentIngreident == "tomato")
                    {
                        AudioManager.instance.PlaySound("solidinbowl");
                        transform.Find("plate_target/completefood/tomato").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() => {
                            transform.Find("tray/tray_cheese").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
                    }
                    else if (CurrentIngreident == "cheese")
                    {
                        AudioManager.instance.PlaySound("solidinbowl");
                        transform.Find("plate_target/completefood/cheese").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() => {
                            transform.Find("tray/tray_lettuce").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
                    }
                    else if (CurrentIngreident == "lettuce")
                    {
                        AudioManager.instance.PlaySound("solidinbowl");
                        transform.Find("plate_target/completefood/lettuce").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() => {
                            transform.Find("tray/tray_onion").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
                    }
                    else if (CurrentIngreident == "onion")
                    {
                        AudioManager.instance.PlaySound("solidinbowl");
                        transform.Find("plate_target/completefood/onion").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() => {
                            transform.Find("tray/tray_breadtop").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
                    }
                    else if (CurrentIngreident == "breadtop")
                    {
                        AudioManager.instance.PlaySound("solidinbowl");
                        // The top bun uses a longer 2.5 s OutExpo fade, and its completion
                        // switches the scene from cooking to eating.
                        transform.Find("plate_target/completefood/breadtop").GetComponent<Image>().DOFade(1, 2.5f).SetEase(Ease.OutExpo).OnComplete(() => {
                            // Clearing the flag here, not at drop time, means releases during the
                            // 2.5 s fade still run the distance check.
                            begincook = false;
                            // Sets the UIRoot CanvasScaler to Shrink match mode for the eating
                            // screen. It throws if UIRoot is absent.
                            GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;
                            // Two eat_bg objects are shown: one that is a sibling of this object
                            // and one that is its child.
                            transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
                            transform.Find("eat_bg").gameObject.SetActive(true);
                            // Shrinks the plate to 0.4 scale and centres it horizontally at y =
                            // -153.5 for the eating view.
                            transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f, 0.4f, 0.4f);
                            transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -153.5f);

                            // Shows the success particle for 1 s.
                            StartCoroutine(ShowPartical(1f));

                            // Enabling the collider and tagging completefood "cook" lets the
                            // finished burger be dragged through the generic branch in Update.
                            transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled = true;
                            transform.Find("plate_target/completefood").gameObject.tag = "cook";
                            AudioManager.instance.PlaySound("finishfood");
                        });
                    }
                }
            }
        } 
    }

    /// <summary>
    /// Activates the particle, waits the given seconds in scaled time and deactivates it again. A
    /// timeScale of 0 would hold it active.
    /// </summary>
    private IEnumerator ShowPartical(float time)
    {
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(false);
    }
}
