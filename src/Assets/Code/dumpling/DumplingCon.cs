/*
 * Runs the drag-and-drop steps of the dumpling cooking scene by polling the mouse every frame in
 * Update. While the button is held, a point raycast picks the collider under the pointer. Objects
 * tagged cook follow the pointer. Objects tagged tray start a step chosen by the object's name,
 * such as loading the texture of a picked ingredient or finishing the filling. On release, the
 * last picked ingredient counts as dropped if it lies near targetPos. Each drop's tween callback
 * then unlocks the next step, so the order is: rolling, then pork, then vegetables, then flake
 * click, then dumpling.
 */
using UnityEngine;
using System.Collections;
using System.Net.NetworkInformation;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;

public class DumplingCon : MonoBehaviour
{
    /// <summary>
    /// Texture of the most recently picked tray item, used to size the dragged ingredients object's
    /// sprite, RectTransform and collider.
    /// </summary>
    Texture2D ingredientTex;
    string ingredientTexPath = "Texture/CookGame/CountryFood/Dumpling/";
    /// <summary>
    /// Name of the last picked item (pork, vegetables or dumpling), read on mouse release to choose
    /// what the drop does.
    /// </summary>
    string CurrentIngreident=string.Empty;
    /// <summary>
    /// Set in Start and cleared by the dumpling drop, after which no release is handled as a drop.
    /// </summary>
    bool begincook;
    /// <summary>
    /// Largest distance, in anchored units, between the dragged item and targetPos at which a
    /// release still counts as a drop.
    /// </summary>
    public int distanceThreshold = 150;
    Vector2 RightDownPos = new Vector2(400, -280);
    Vector2 targetPos =Vector2.zero;

    /// <summary>
    /// Slides the rolling pin to x 410 and reads the spawn and drop positions from marker objects,
    /// replacing the field defaults.
    /// </summary>
    void Start()
    {
        transform.Find("cuttingboard/rolling").GetComponent<RectTransform>().DOAnchorPosX(410, 0.5f);
        RightDownPos= transform.Find("RightDownPos").GetComponent<RectTransform>().anchoredPosition;
        begincook = true;
        targetPos = transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition;
    }

    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            // While an ingredient is picked up, it tracks the pointer in this object's local space
            // on every frame the button is held.
            if (transform.Find("ingredients").gameObject.activeSelf)
            {
                Vector2 mouseRaycastPos = Vector2.zero;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out mouseRaycastPos);
                
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = mouseRaycastPos;
                
            }
           
            // A ray with zero direction from the pointer's world point returns only the collider
            // under the pointer, so it acts as a point pick.
            RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            if (hit2D.collider != null)
            {                
                // Objects tagged cook are dragged by converting the pointer into their parent's
                // local space, so the result can be written straight to anchoredPosition.
                if (hit2D.collider.gameObject.tag == "cook")
                {
                    Vector2 raycastPos = Vector2.zero;
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(hit2D.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out raycastPos);
                    hit2D.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = raycastPos;
                }
                else if (hit2D.collider.gameObject.tag == "tray")
                {
                    
                    // Swaps the static rolling pin for rolling_con and tags it cook, so later held
                    // frames drag it.
                    if (hit2D.collider.gameObject.name == "rolling")
                    {                      
                        transform.Find("cuttingboard/rolling_con").gameObject.tag = "cook";
                        hit2D.collider.gameObject.SetActive(false);
                        transform.Find("cuttingboard/rolling_con").gameObject.SetActive(true);
                    }
                    // Picking a tray item fits the dragged object's sprite, size and collider to
                    // the loaded texture, shows it at RightDownPos and hides the tray copy; it
                    // follows the pointer from the next held frame.
                    if (hit2D.collider.gameObject.name == "pork")
                    {
                        CurrentIngreident = "pork";
                        ingredientTex = Resources.Load(ingredientTexPath+"pork") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta= new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_meat").gameObject.SetActive(false);
                    }
                   
                    if (hit2D.collider.gameObject.name == "vegetables")
                    {
                        CurrentIngreident= "vegetables";
                        ingredientTex = Resources.Load(ingredientTexPath+"vegetables") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_vegetables").gameObject.SetActive(false);
                    }
                   
                    if (hit2D.collider.gameObject.name == "dumpling")
                    {
                        CurrentIngreident = "dumpling";
                        ingredientTex = Resources.Load(ingredientTexPath + "dumpling") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_dumpling").gameObject.SetActive(false);
                    }

                    // Reachable only after the vegetables drop tags the flake as tray and enables
                    // its collider. It stops the blinking hint, then fades in the finished plate
                    // over 2 seconds before bringing in the cooker and the dumpling tray.
                    if (hit2D.collider.gameObject.name == "flake")
                    {
                        transform.Find("plate_target/point/Image").GetComponent<Image>().DOKill();                       
                        transform.Find("plate_target/point").gameObject.SetActive(false);
                        transform.Find("plate_target/flake").gameObject.SetActive(false);
                       
                        transform.Find("plate_target/completefood").GetComponent<Image>().DOFade(1, 2f).OnComplete(() =>
                        {
                            transform.Find("inductioncooker").gameObject.SetActive(true);
                            transform.Find("tray/tray_dumpling").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 1.5f);
                            transform.Find("plate_target").gameObject.SetActive(false);
                        });
                    }
                }
            }
        }
       
        // A release counts only while begincook holds and the item is closer than
        // distanceThreshold to targetPos. For example, with the target at (0, 0), an item at (100,
        // 100) is about 141.4 away and is accepted; an item at (120, 100) is about 156.2 away and
        // is ignored.
        if (Input.GetMouseButtonUp(0)&& begincook && Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition,targetPos) < distanceThreshold)
        {

            // Hiding the item and parking it at RightDownPos keeps the same drop from firing on a
            // later release, unless RightDownPos itself lies within the threshold.
            transform.Find("ingredients").gameObject.SetActive(false);
            transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
            // The pork drop fades in the pork layer, then slides the vegetables tray into view for
            // the next step.
            if (CurrentIngreident == "pork")
            {
                AudioManager.instance.PlaySound("solidinbowl");
                transform.Find("plate_target/flake/pork").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                {
                    transform.Find("tray/tray_vegetables").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                });
            }
            if (CurrentIngreident == "vegetables")
            {
                AudioManager.instance.PlaySound("solidinbowl");
                // Once the vegetables layer appears, the flake becomes clickable (collider on, tag
                // tray). The point hint blinks with an endless yoyo fade, which the flake branch
                // above stops with DOKill.
                transform.Find("plate_target/flake/vegetables").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                {
                    transform.Find("plate_target/flake").GetComponent<BoxCollider2D>().enabled = true;
                    transform.Find("plate_target/flake").gameObject.tag = "tray";
                    transform.Find("plate_target/point").gameObject.SetActive(true);
                    transform.Find("plate_target/point/Image").GetComponent<Image>().DOFade(0, 0.2f).SetLoops(-1, LoopType.Yoyo);

                });
            }

            if (CurrentIngreident == "dumpling")
            {
                // Cleared first, so no further release is processed while the water boils or
                // afterwards.
                begincook = false;
                AudioManager.instance.PlaySound("boil");
                // After a 3 second eased fade of the water, the scene switches to the eating view.
                // The cooker is hidden, the canvas scaler is set to Shrink and the eat backgrounds
                // are shown. The plate is shrunk to 0.4 at (0, -153.5), and its food is tagged
                // cook with its collider enabled so the pointer handling can drag it.
                transform.Find("inductioncooker/boil_water").GetComponent<Image>().DOFade(1, 3f).SetEase(Ease.OutExpo).OnComplete(() =>
                {
                    AudioManager.instance.PlaySound("finishfood");
                    transform.Find("inductioncooker").gameObject.SetActive(false);
                    GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;
                    transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
                    transform.Find("eat_bg").gameObject.SetActive(true);
                    transform.Find("plate_target").gameObject.SetActive(true);
                    transform.Find("plate_target/completefood").gameObject.tag = "cook";
                    transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled = true;
                    transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f, 0.4f, 0.4f);
                    transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -153.5f);
                    StartCoroutine(ShowPartical(1));
                });
            }

        }
    }

    /// <summary>
    /// Shows the success particles for the given number of seconds, then hides them; the dumpling
    /// step starts it with 1 second.
    /// </summary>
    IEnumerator ShowPartical(float time)
    {
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(false);
    }

   
}
