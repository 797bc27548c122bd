/*
 * Runs a drag-and-drop cooking sequence on a UI canvas. Each frame, Update drags whatever lies
 * under the pressed mouse, and on release it checks whether the carried ingredient is near
 * targetPos. Picking a tray item loads its texture into the shared "ingredients" image, records
 * CurrentIngreident and hides that tray item. Dropping it fades in the matching layer and then
 * slides the next tray item to RightDownPos, which gives the order chicken, cheese, bay leaf,
 * lemon, spatula stirring, mixed, bun. ChickenbagLiquidCollider finishes the stirring step and
 * brings in the mixed item; after the bun, begincook goes false and the plate is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ChickenbagCon : MonoBehaviour
{
    /// <summary>
    /// Gates drop handling on mouse release; it is set in Start and cleared once the bun drop is
    /// accepted, so no further drops are processed.
    /// </summary>
    private bool begincook;
    /// <summary>
    /// When true, the carried ingredient is lifted and tilted while near the target; picking the
    /// lemon sets it and only picking the bun clears it.
    /// </summary>
    private bool isBottle;
    private Texture2D ingredientTex;
    /// <summary>
    /// Folder under Resources; the ingredient name is appended, so "chicken" loads
    /// Texture/CookGame/CountryFood/ChickenBag/chicken.
    /// </summary>
    private string ingredientTexPath = "Texture/CookGame/CountryFood/ChickenBag/";
    /// <summary>
    /// Name of the last picked ingredient; it is never cleared, and on release it selects which
    /// drop branch runs.
    /// </summary>
    private string CurrentIngreident = string.Empty;
    /// <summary>
    /// Radius in canvas units around targetPos: an ingredient at (100, 0) with the target at (0, 0)
    /// is 100 away, below 150, so it counts as over the target.
    /// </summary>
    public int distanceThreshold = 150;
    /// <summary>
    /// Start replaces this default with the RightDownPos child's position, where tray items slide
    /// in and where a picked ingredient first appears.
    /// </summary>
    private Vector2 RightDownPos = new Vector2(400, -280);
    /// <summary>
    /// Drop point: first the cutting board, then switched to the pot once the mixed step finishes.
    /// </summary>
    private Vector2 targetPos = Vector2.zero;
    /// <summary>
    /// Open bounds on x, in the cutting board's local space, within which spatula_con may be
    /// dragged.
    /// </summary>
    private float spatulaMinX = -60;
    private float spatulaMaxX = 30;
    /// <summary>
    /// Reads both anchor positions from the scene, then slides the first tray item, the chicken,
    /// into view over half a second.
    /// </summary>
    void Start()
    {
        begincook = true;
        RightDownPos = transform.Find("RightDownPos").GetComponent<RectTransform>().anchoredPosition;
        targetPos = transform.Find("cuttingboard").GetComponent<RectTransform>().anchoredPosition;
        transform.Find("tray/tray_chicken").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
    }
    void Update()
    {
        // Turns the rotatePoint hint clockwise at 45 degrees per second whatever the input;
        // dragging the spatula hides it.
        transform.Find("cuttingboard/rotatePoint").GetComponent<RectTransform>().Rotate(new Vector3(0, 0, -45 * Time.deltaTime));
        if (Input.GetMouseButton(0))
        {
            // While an ingredient is carried, keep it under the cursor by converting the screen
            // point into this object's local space.
            if (transform.Find("ingredients").gameObject.activeSelf)
            {
                Vector2 mouseVec = Vector2.zero;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out mouseVec);
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = mouseVec;
            }
            // A zero-direction ray only tests the point under the cursor, so hit2d is whichever 2D
            // collider lies there.
            RaycastHit2D hit2d = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit2d.collider != null)
            {
                if (hit2d.collider.gameObject.tag == "cook")
                {
                    // Any cook-tagged object other than the spatula follows the cursor freely in
                    // its parent's space.
                    if (hit2d.collider.gameObject.name != "spatula_con")
                    {
                        Vector2 mouseVec = Vector2.zero;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(hit2d.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out mouseVec);
                        hit2d.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = mouseVec;
                    }
                    else
                    {
                        // The spatula moves only horizontally, and positions outside (-60, 30),
                        // such as x = 40, leave it where it was rather than clamping it.
                        hit2d.collider.gameObject.transform.parent.transform.Find("rotatePoint").gameObject.SetActive(false);
                        Vector2 mouseVec = Vector2.zero;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(hit2d.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out mouseVec);
                        if (mouseVec.x > spatulaMinX && mouseVec.x < spatulaMaxX)
                        {
                            hit2d.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(mouseVec.x, hit2d.collider.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
                        }
                    }
                }
                else if (hit2d.collider.gameObject.tag == "tray")
                {
                    // Picking the spatula swaps it for spatula_con on the board, makes it
                    // draggable through the cook tag, and enables the liquid's trigger so
                    // ChickenbagLiquidCollider can detect stirring.
                    if (hit2d.collider.gameObject.name == "spatula")
                    {
                        transform.Find("cuttingboard/spatula_con").GetComponent<RectTransform>().anchoredPosition3D =new Vector3(25, 210, -10f);
                        transform.Find("cuttingboard/spatula_con").gameObject.SetActive(true);
                        transform.Find("cuttingboard/spatula_con").gameObject.tag = "cook";
                        transform.Find("cuttingboard/liquid").GetComponent<BoxCollider2D>().enabled = true;
                        hit2d.collider.gameObject.SetActive(false);
                        transform.Find("cuttingboard/rotatePoint").gameObject.SetActive(true);
                    }
                    else if (hit2d.collider.gameObject.name == "chicken")
                    {
                        // Each ingredient branch loads its texture, sizes the shared image and its
                        // collider to the texture's pixel size, shows it at RightDownPos and hides
                        // the clicked tray item.
                        CurrentIngreident = "chicken";
                        ingredientTex = Resources.Load(ingredientTexPath + "chicken") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta =new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform .Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_chicken").gameObject.SetActive(false);
                    }
                    else if (hit2d.collider.gameObject.name == "cheese")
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
                    else if (hit2d.collider.gameObject.name == "bayleaf")
                    {
                        CurrentIngreident = "bayleaf";
                        ingredientTex = Resources.Load(ingredientTexPath + "bayleaf") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_bayleaf").gameObject.SetActive(false);
                    }
                    else if (hit2d.collider.gameObject.name == "lemon")
                    {
                        CurrentIngreident = "lemon";
                        ingredientTex = Resources.Load(ingredientTexPath + "lemon") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_lemon").gameObject.SetActive(false);
                        // The lemon is poured rather than placed, so it tilts when near the
                        // target.
                        isBottle = true;
                    }
                    else if (hit2d.collider.gameObject.name == "mixed")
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
                    else if (hit2d.collider.gameObject.name == "bun")
                    {
                        CurrentIngreident = "bun";
                        ingredientTex = Resources.Load(ingredientTexPath + "bun") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_bun").gameObject.SetActive(false);
                        // The bun clears the tilt set by the lemon.
                        isBottle = false;
                    }
                }
            }
            // Runs on every held frame, even with no ingredient shown. The 30-unit lift does not
            // pile up, because the drag step above resets the position each frame while the
            // ingredient is active; away from the target the tilt is undone.
            if (Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
            {
                if (isBottle)
                {
                    transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 30);
                    transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 100);
                }
            }
            else
            {
                transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            }
        }
        // On release, only an ingredient within distanceThreshold of targetPos is accepted.
        if (Input.GetMouseButtonUp(0) && begincook)
        {
            if (Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
            {
                // Moving it back to RightDownPos keeps later releases from matching again, as long
                // as RightDownPos lies farther than distanceThreshold from targetPos.
                transform.Find("ingredients").gameObject.SetActive(false);
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                // Each accepted drop fades in its layer over 0.5 s, and the next tray item slides
                // in only from that fade's completion callback.
                if (CurrentIngreident == "chicken")
                {
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("cuttingboard/liquid/chicken").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                    {
                        transform.Find("tray/tray_cheese").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                    });
                }
                else if (CurrentIngreident == "cheese")
                {
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("cuttingboard/liquid/cheese").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                    {
                        transform.Find("tray/tray_bayleaf").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                    });
                }
                else if (CurrentIngreident == "bayleaf")
                {
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("cuttingboard/liquid/bayleaf").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                    {
                        transform.Find("tray/tray_lemon").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                    });
                }
                else if (CurrentIngreident == "lemon")
                {
                    AudioManager.instance.PlaySound("waterinbowl");
                    transform.Find("cuttingboard/liquid/lemon").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                    {
                        // The lemon step moves the spatula to x 400 instead of a tray item; the
                        // next step begins when the spatula is picked.
                        transform.Find("cuttingboard/spatula").GetComponent<RectTransform>().DOAnchorPosX(400, 0.5f);
                    });
                }
                else if (CurrentIngreident == "mixed")
                {
                    // The mixed drop ends the board stage: after the bun layer fades in, the board
                    // is swapped for the induction cooker and targetPos moves to the pot, where
                    // the bun must be dropped.
                    AudioManager.instance.PlaySound("solidinbowl");
                    transform.Find("cuttingboard/liquid/mixed").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                    {
                        transform.Find("cuttingboard/flake").gameObject.SetActive(false);
                        transform.Find("cuttingboard/bun").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                        {
                            transform.Find("cuttingboard").gameObject.SetActive(false);
                            transform.Find("inductioncooker").gameObject.SetActive(true);
                            targetPos = transform.Find("inductioncooker/pot").GetComponent<RectTransform>().anchoredPosition;
                            transform.Find("tray/tray_bun").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
                    });
                }
                else if (CurrentIngreident == "bun")
                {
                    AudioManager.instance.PlaySound("fry");
                    transform.Find("inductioncooker/frybun").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
                    {
                       
                        // Clearing begincook stops later releases from being handled while the bun
                        // cooks and the plate is shown.
                        begincook = false;
                        transform.Find("inductioncooker/frybun").gameObject.SetActive(false);
                        transform.Find("inductioncooker/buninpot").GetComponent<Image>().DOFade(1, 2.5f).SetEase(Ease.OutExpo).OnComplete(() =>
                        {
                            transform.Find("inductioncooker").gameObject.SetActive(false);
                            // Shrink mode scales the canvas so it fits inside the screen for the
                            // eating view.
                            GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;
                            transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
                            transform.Find("eat_bg").gameObject.SetActive(true);
                            // The plate is shown at 0.4 scale near the bottom; its food collider
                            // is enabled only in the completion callback of the food fade.
                            transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f, 0.4f, 0.4f);
                            transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -153.5f);
                            transform.Find("plate_target").gameObject.SetActive(true);
                            AudioManager.instance.PlaySound("finishfood");
                            transform.Find("plate_target/completefood").GetComponent<Image>().DOFade(1, 1f).OnComplete(() =>
                            {
                                StartCoroutine(ShowPartical(1.0f));
                                transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled = true;
                            });
                        });
                    });
                }
            }
        }
    }
    /// <summary>
    /// Shows the success particle object for time seconds, then hides it; the final fade's callback
    /// starts it with 1 s.
    /// </summary>
    IEnumerator ShowPartical(float time)
    {
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(false);
    }
}
