/*
 * Runs a UI drag-and-drop minigame that builds a yogurt dish in layers on the canvas this object
 * belongs to. Start wires three plate buttons: choosing one copies that food's sprite into
 * plate_target, fades it in, and then slides the yogurt tray into place. While the left button is
 * held, Update picks tray items by a 2D raycast, loads the matching texture into the shared
 * "ingredients" image and makes it follow the pointer. A release near plate_target fades in that
 * item's layer and slides in the next trays: yogurt, then a caviar, then vanilla. Vanilla finishes
 * the dish and makes it draggable.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class YogurtCon : MonoBehaviour
{
    /// <summary>
    /// Texture of the item currently held; the caviar and vanilla branches unload the previous
    /// texture before replacing it.
    /// </summary>
    private Texture2D ingredientTex;
    /// <summary>
    /// Resources folder prefix; the picked item's name is appended, e.g. prefix + "redcaviar".
    /// </summary>
    private string ingredientTexPath = "Texture/CookGame/CountryFood/Yogurt/";

    /// <summary>
    /// Gates the drop check on release; Start sets it true and the vanilla drop sets it false, so
    /// no layers can be added after the dish is finished.
    /// </summary>
    private bool begincook = false;
    /// <summary>
    /// Name of the last tray item picked; on release it selects which completefood child fades in.
    /// </summary>
    private string CurrentIngreident = string.Empty;

    /// <summary>
    /// Largest distance, in anchored units, between ingredients and plate_target that still counts
    /// as a drop; positions (0,0) and (100,100) are about 141 apart, under 150, so that drop
    /// counts.
    /// </summary>
    public int distanceThreshold = 150;

    /// <summary>
    /// The default is replaced in Start; used as the slide-in target for several trays and as the
    /// reset spot for ingredients.
    /// </summary>
    private Vector2 RightDownPos = new Vector2(400, -280f);

    void Start()
    {
        // Read from a marker child so the position follows the scene layout rather than the
        // default.
        RightDownPos = transform.Find("RightDownPos").GetComponent<RectTransform>().anchoredPosition;

        // The three plate handlers differ only in which child sprite they copy into completefood.
        transform.Find("Btn_plate/plate_biscuits").GetComponent<Button>().onClick.AddListener(
        () =>
        {
            //播放音乐
            AudioManager.instance.PlaySound("solidinbowl");

            // The sprite is set before the fade so the fade reveals the chosen food rather than
            // whatever image was there.
            transform.Find("plate_target/completefood").GetComponent<Image>().sprite = transform.Find("Btn_plate/plate_biscuits/biscuits").GetComponent<Image>().sprite;
            transform.Find("plate_target").gameObject.SetActive(true);

            // The yogurt tray moves only after the one-second fade completes, so it arrives after
            // the base is fully shown.
            transform.Find("plate_target/completefood").GetComponent<Image>().DOFade(1f,1f).OnComplete(()=> {

                   transform.Find("tray/tray_yogurt").GetComponent<RectTransform>().DOAnchorPos(RightDownPos,0.5f);
            });
            // Hiding all three buttons lets only one base be chosen.
            transform.Find("Btn_plate/plate_biscuits").gameObject.SetActive(false);
            transform.Find("Btn_plate/plate_pancake").gameObject.SetActive(false);
            transform.Find("Btn_plate/plate_eggcake").gameObject.SetActive(false);
        });

        // Same sequence as the biscuit handler, using the pancake sprite.
        transform.Find("Btn_plate/plate_pancake").GetComponent<Button>().onClick.AddListener(
        () =>
        {
            //播放音乐
            AudioManager.instance.PlaySound("solidinbowl");

            transform.Find("plate_target/completefood").GetComponent<Image>().sprite = transform.Find("Btn_plate/plate_pancake/pancake").GetComponent<Image>().sprite;
            transform.Find("plate_target").gameObject.SetActive(true);

            transform.Find("plate_target/completefood").GetComponent<Image>().DOFade(1f, 1f).OnComplete(() => {

                transform.Find("tray/tray_yogurt").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
            });
            transform.Find("Btn_plate/plate_biscuits").gameObject.SetActive(false);
            transform.Find("Btn_plate/plate_pancake").gameObject.SetActive(false);
            transform.Find("Btn_plate/plate_eggcake").gameObject.SetActive(false);
        });

        // Same sequence again, using the eggcake sprite.
        transform.Find("Btn_plate/plate_eggcake").GetComponent<Button>().onClick.AddListener(
        () =>
        {
            //播放音乐
            AudioManager.instance.PlaySound("solidinbowl");

            transform.Find("plate_target/completefood").GetComponent<Image>().sprite = transform.Find("Btn_plate/plate_eggcake/eggcake").GetComponent<Image>().sprite;
            transform.Find("plate_target").gameObject.SetActive(true);

            transform.Find("plate_target/completefood").GetComponent<Image>().DOFade(1f, 1f).OnComplete(() => {

                transform.Find("tray/tray_yogurt").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
            });
            transform.Find("Btn_plate/plate_biscuits").gameObject.SetActive(false);
            transform.Find("Btn_plate/plate_pancake").gameObject.SetActive(false);
            transform.Find("Btn_plate/plate_eggcake").gameObject.SetActive(false);
        });

        // Set at the end of Start, so the release check is active from the first frame, before a
        // plate is chosen.
        begincook = true;
    }

    void Update()
    {    
        // True on every frame the button is held, so following and picking repeat each frame of a
        // drag.
        if (Input.GetMouseButton(0))
        {

            // ingredients becomes active only when a tray item is picked; the pointer is converted
            // into this object's rect space with Camera.main so the held item tracks it.
            if (transform.Find("ingredients").gameObject.activeSelf)
            {
                Vector2 localPos = Vector2.zero;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out localPos);

                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = localPos;
            }


            // A zero-direction raycast acts as a point test, returning the 2D collider under the
            // pointer, if any.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                // Only the finished food gets the "cook" tag, so this branch lets the completed
                // dish be dragged, positioned in its parent's rect space.
                if(hit.collider.gameObject.tag =="cook")
                {
                    Vector2 localPos = Vector2.zero;
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out localPos);

                    hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = localPos;
                }
                else if (hit.collider.gameObject.tag == "tray")
                {
                    // Each tray branch loads the item's texture, builds a sprite from the whole
                    // texture with a centred pivot, sizes the image and its collider to the
                    // texture's pixel size, shows ingredients at a start point and hides the
                    // source tray.
                    if(hit.collider.gameObject.name == "yogurt")
                    {
                          CurrentIngreident = "yogurt";
                        ingredientTex = Resources.Load(ingredientTexPath + "yogurt") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);

                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        // Placed at the tray's spot this frame; from the next held frame the
                        // follow step above moves it under the pointer.
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;


                        transform.Find("tray/tray_yogurt").gameObject.SetActive(false);
                       
                    }
                    else if(hit.collider.gameObject.name == "redcaviar")
                    {
                        CurrentIngreident = "redcaviar";
                        // Frees the previous held texture before loading the replacement.
                        Resources.UnloadAsset(ingredientTex);
                        ingredientTex = Resources.Load(ingredientTexPath + "redcaviar") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);

                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        // Starts where the red caviar tray was slid to, (-230, -285).
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = new Vector2(-230f, -285f);

                        // All three caviar trays are hidden, so only one caviar can be used.
                        transform.Find("tray/tray_redcaviar").gameObject.SetActive(false);
                    
                        transform.Find("tray/tray_greencaviar").gameObject.SetActive(false);

                        transform.Find("tray/tray_blackcaviar").gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "greencaviar")
                    {
                        CurrentIngreident = "greencaviar";
                        Resources.UnloadAsset(ingredientTex);
                        ingredientTex = Resources.Load(ingredientTexPath + "greencaviar") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);

                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        // Starts where the green caviar tray was slid to, (70, -285).
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = new Vector2(70f, -285f);

                        transform.Find("tray/tray_redcaviar").gameObject.SetActive(false);
                       
                        transform.Find("tray/tray_greencaviar").gameObject.SetActive(false);

                        transform.Find("tray/tray_blackcaviar").gameObject.SetActive(false);
                    
                    }
                    else if (hit.collider.gameObject.name == "blackcaviar")
                    {
                        CurrentIngreident = "blackcaviar";
                        Resources.UnloadAsset(ingredientTex);
                        ingredientTex = Resources.Load(ingredientTexPath + "blackcaviar") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);

                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        // Starts at RightDownPos, where the black caviar tray was slid to.
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;

                        transform.Find("tray/tray_redcaviar").gameObject.SetActive(false);
                    
                        transform.Find("tray/tray_greencaviar").gameObject.SetActive(false);

                        transform.Find("tray/tray_blackcaviar").gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "vanilla")
                    {
                        CurrentIngreident = "vanilla";
                        Resources.UnloadAsset(ingredientTex);
                        ingredientTex = Resources.Load(ingredientTexPath + "vanilla") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);

                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;

                        // Only the vanilla tray is hidden; it is the last item.
                        transform.Find("tray/tray_vanilla").gameObject.SetActive(false);
                    
                    }
                
                }
            }
        }

        // True only on the frame the button is released.
        if (Input.GetMouseButtonUp(0))
        {
              // Both objects are direct children of this transform, so their anchored positions
              // are compared in the same space. If nothing was picked, ingredients still sits at
              // RightDownPos from the last reset, so the drop counts only if that spot is within
              // the threshold.
              if (begincook && Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition) < distanceThreshold)
            {
                // Hiding and resetting keeps the same item from counting again on the next
                // release.
                transform.Find("ingredients").gameObject.SetActive(false);
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                if (CurrentIngreident == "yogurt")
                {
                    AudioManager.instance.PlaySound("solidinbowl");



                    // Once the yogurt layer is shown, the three caviar trays slide to their pick
                    // positions.
                    transform.Find("plate_target/completefood/yogurt").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(()=> {

                        transform.Find("tray/tray_redcaviar").GetComponent<RectTransform>().DOAnchorPos(new Vector2(-230f,-285), 0.5f);
                        transform.Find("tray/tray_greencaviar").GetComponent<RectTransform>().DOAnchorPos(new Vector2(70f,-285), 0.5f);
                        transform.Find("tray/tray_blackcaviar").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                    
                    });

                
                }
                else if(CurrentIngreident == "redcaviar")
                {
                    AudioManager.instance.PlaySound("solidinbowl");

                    // Any caviar leads to the vanilla tray, so the three caviar branches continue
                    // the same way.
                    transform.Find("plate_target/completefood/redcaviar").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() => {
                        transform.Find("tray/tray_vanilla").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                    });
                }
                else if(CurrentIngreident == "greencaviar")
                {
                    AudioManager.instance.PlaySound("solidinbowl");


                    transform.Find("plate_target/completefood/greencaviar").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() => {
                        transform.Find("tray/tray_vanilla").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                    });
                }
                else if(CurrentIngreident == "blackcaviar")
                {
                    AudioManager.instance.PlaySound("solidinbowl");

                    transform.Find("plate_target/completefood/blackcaviar").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() => {
                        transform.Find("tray/tray_vanilla").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                    });

                }
                else if(CurrentIngreident == "vanilla")
                {
                    AudioManager.instance.PlaySound("solidinbowl");

                    // The vanilla layer fades more slowly with an OutExpo ease, and its completion
                    // ends the game.
                    transform.Find("plate_target/completefood/vanilla").GetComponent<Image>().DOFade(1f, 2.5f).SetEase(Ease.OutExpo).OnComplete(() => {
                        //播放音乐
                        AudioManager.instance.PlaySound("finishfood");
                        // Switches the root CanvasScaler to Shrink matching for the eating view.
                        GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;
                        // Activates an eat_bg under the parent and another under this object.
                        transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
                        transform.Find("eat_bg").gameObject.SetActive(true);
                        // Shrinks the plate to 40% and moves it down for the eating view.
                        transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -153.5f);
                        // Shows the success particles for one second.
                        StartCoroutine(ShowPartical(1f));

                        // Enabling the collider and tagging it "cook" makes the raycast in Update
                        // hit the dish and drag it.
                        transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled = true;
                        transform.Find("plate_target/completefood").gameObject.tag = "cook";
                        // Clearing the flag stops all later release checks.
                        begincook = false;
                      
                    });

              
                }
            }
        }
    }

    /// <summary>
    /// Shows the success particle object, waits the given number of seconds, then hides it again.
    /// </summary>
    IEnumerator ShowPartical(float time)
    {
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(false);
    }
}
