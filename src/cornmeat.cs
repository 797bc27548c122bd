/*
 * Drives a drag-and-drop cooking scene on a UI canvas. While the left button is held, a 2D raycast
 * at the pointer picks the target: objects tagged cook are dragged, and objects tagged tray act as
 * pickups that swap in a draggable tool or load an ingredient sprite. Releasing drops the carried
 * ingredient onto plate_target when it is close enough, fading in that layer of the dish and
 * sliding the next tray item to RightDownPos. The chain pork, onion, vanilla, pineapple ends by
 * turning the corncake into a pickup that reveals the finished dish.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class cornmeat : MonoBehaviour
{
    /// <summary>
    /// Texture of the ingredient last picked up; its pixel size also sizes the carried image and
    /// its collider.
    /// </summary>
    private Texture2D ingredientTex;
    /// <summary>
    /// Gates the drop check on release; set in Start and cleared once the pineapple layer has faded
    /// in, so drops stop after the last ingredient.
    /// </summary>
    private bool begincook=false;
    /// <summary>
    /// Distance between the anchored positions of the carried ingredient and plate_target below
    /// which a release counts as a drop; the test is strict.
    /// </summary>
    public int distanceThreshold = 80;
    /// <summary>
    /// Open horizontal range, in the spatula parent's local units, inside which the spatula follows
    /// the pointer.
    /// </summary>
    private float spatulaMinX = -135, spatulaMaxX = 260;
    private string ingredientTexPath = "Texture/CookGame/CountryFood/Cornmeat/";
    /// <summary>
    /// Never cleared, so each release acts on whichever ingredient was loaded most recently.
    /// </summary>
    private string CurrentIngreident=string.Empty;
    /// <summary>
    /// Default only; Start overwrites it with the anchored position of the RightDownPos child
    /// before anything uses it.
    /// </summary>
    private Vector2 RightDownPos = new Vector2(400, -280);
    // Start is called before the first frame update
    void Start()
    {
        RightDownPos = transform.Find("RightDownPos").GetComponent<RectTransform>().anchoredPosition;
        transform.Find("cuttingboard/knife").GetComponent<RectTransform>().DOAnchorPos(new Vector2(440, -52), 0.5f);
        begincook = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame the button is held, so a branch below repeats while the pointer stays
        // over the same object unless that object is hidden or retagged.
        if (Input.GetMouseButton(0))
        {
            if(transform.Find("ingredients").gameObject.activeSelf)
            {
                Vector2 pos = Vector2.zero;
                // The pointer is converted into this object's local rect space and assigned
                // directly as the carried ingredient's anchoredPosition.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out pos);
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = pos;
            }
           
            // A zero direction makes the cast a point query that returns the collider under the
            // pointer's world position, if any.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider!=null)
            {
                if(hit.collider.gameObject.tag=="cook")
                {
                    if(hit.collider.gameObject.name=="spatula_con")
                    {
                        Vector2 pos = Vector2.zero;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out pos);
                        // Example: a local x of 300 is past spatulaMaxX 260, so the spatula keeps
                        // its last x; y is always kept, so it only slides sideways.
                        if (pos.x > spatulaMinX&& pos.x < spatulaMaxX)
                        {
                            hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(pos.x, hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
                        }
                    }
                    else
                    {
                        // Any other cook-tagged object follows the pointer freely in its parent's
                        // local space.
                        Vector2 pos = Vector2.zero;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out pos);
                        hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = pos;
                    }
                  
                }
                else if (hit.collider.gameObject.tag == "tray")
                {
                    // The resting knife is hidden and knife_cut, tagged cook, takes its place so
                    // it can be dragged; the line's collider stays off until its fade finishes.
                    if(hit.collider.gameObject.name=="knife")
                    {
                        transform.Find("cuttingboard/knife_cut").gameObject.tag = "cook";
                        hit.collider.gameObject.SetActive(false);
                        transform.Find("cuttingboard/knife_cut").gameObject.SetActive(true);
                        transform.Find("cuttingboard/pineapple/line").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() => {                           
                            transform.Find("cuttingboard/pineapple/line").GetComponent<BoxCollider2D>().enabled = true;

                        });
                    }
                    // Same swap for the spatula: the draggable spatula_con on the induction cooker
                    // replaces the resting one.
                    if (hit.collider.gameObject.name == "spatula")
                    {
                        transform.Find("inductioncooker/spatula_con").gameObject.tag = "cook";
                        hit.collider.gameObject.SetActive(false);
                        transform.Find("inductioncooker/spatula_con").gameObject.SetActive(true);
                    }


                    // Each ingredient branch loads the texture named after it and builds a sprite
                    // over the whole texture with a centred pivot. It sizes the image and its
                    // BoxCollider2D to the texture's pixels and parks the image at RightDownPos.
                    // Hiding the tray item stops later raycasts from hitting it again.
                    if (hit.collider.gameObject.name == "pork")
                    {
                        CurrentIngreident = "pork";
                        ingredientTex = Resources.Load(ingredientTexPath + "pork") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_meat").gameObject.SetActive(false);
                    }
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
                    if (hit.collider.gameObject.name == "vanilla")
                    {
                        CurrentIngreident = "vanilla";
                        ingredientTex = Resources.Load(ingredientTexPath + "vanilla") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_vanilla").gameObject.SetActive(false);
                    }
                    if (hit.collider.gameObject.name == "pineapple")
                    {
                        CurrentIngreident = "pineapple";
                        ingredientTex = Resources.Load(ingredientTexPath + "pineapple") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_pineapple").gameObject.SetActive(false);
                    }
                    // Reachable only after the pineapple drop enables this collider and retags the
                    // corncake as tray.
                    if(hit.collider.gameObject.name=="corncake")
                    {
                        transform.Find("plate_target/corncake").gameObject.SetActive(false);
                        transform.Find("plate_target/point").gameObject.SetActive(false);
                        // Stops the endless blink tween on the hint image, which would otherwise
                        // keep running on the hidden object.
                        transform.Find("plate_target/point/Image").GetComponent<Image>().DOKill();
                        transform.Find("plate_target/completefood").GetComponent<Image>().DOFade(1, 2.5f).SetEase(Ease.OutExpo).OnComplete(()=> {
                            // After the 2.5 s fade, root canvas scaling switches to Shrink and
                            // both eat_bg objects appear. The finished dish becomes draggable
                            // through its cook tag and collider, and plate_target shrinks to 0.4
                            // at (0, -153.5).
                            GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode=CanvasScaler.ScreenMatchMode.Shrink;
                            transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
                            transform.Find("eat_bg").gameObject.SetActive(true);
                            transform.Find("plate_target/completefood").gameObject.tag = "cook";
                            AudioManager.instance.PlaySound("finishfood");

                            transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled = true;
                            transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f, 0.4f, 0.4f);
                            transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -153.5f);

                            StartCoroutine(ShowPartical(1));
                        });
                    }

                }
            }
        }

        // Runs on the release frame whether or not an ingredient is carried; begincook false
        // disables it entirely.
        if (Input.GetMouseButtonUp(0) && begincook==true)
        {
            // Example: ingredients at (50, 60) with plate_target at (0, 0) gives about 78.1, under
            // 80, so it drops; at (60, 60) the distance is about 84.9 and nothing happens.
            if (Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition) < distanceThreshold)
            {
                transform.Find("ingredients").gameObject.SetActive(false);
                // Moving it back matters because the distance test reads this position even while
                // the object is hidden; left near the plate, every later release would pass.
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos ;
                // Each drop fades in its corncake layer and then slides the next tray item to
                // RightDownPos, which fixes the order pork, onion, vanilla, pineapple.
                if(CurrentIngreident=="pork")
                {
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("plate_target/corncake/pork").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(()=> {
                        transform.Find("tray/tray_onion").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                    });
                }
                else if (CurrentIngreident == "onion")
                {
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("plate_target/corncake/onion").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() => {
                        transform.Find("tray/tray_vanilla").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                    });
                }
                else if (CurrentIngreident == "vanilla")
                {
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("plate_target/corncake/vanilla").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() => {
                        transform.Find("tray/tray_pineapple").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                    });
                }
                else if (CurrentIngreident == "pineapple")
                {
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("plate_target/point").gameObject.SetActive(true);
                    // Infinite yoyo: the hint fades to 0 and back every 0.2 s until the corncake
                    // branch kills it.
                    transform.Find("plate_target/point/Image").GetComponent<Image>().DOFade(0f, 0.2f).SetLoops(-1,LoopType.Yoyo);
                    transform.Find("plate_target/corncake/pineapple").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() => {
                        // Once the fade finishes, the corncake becomes a tray-tagged pickup.
                        transform.Find("plate_target/corncake").GetComponent<BoxCollider2D>().enabled = true;
                        transform.Find("plate_target/corncake").gameObject.tag = "tray";
                        begincook = false;
                    });
                   
                }

                
            }

        }
    }

    /// <summary>
    /// Shows the success particle object for time seconds of scaled time, then hides it; the caller
    /// passes 1.
    /// </summary>
    IEnumerator ShowPartical(float time)
    {
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(false);
    }
}
