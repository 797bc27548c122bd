/*
 * Runs a drag-and-drop cooking sequence on a UI canvas. While the mouse is held, the shared
 * "ingredients" image, when shown, follows the pointer, and a point raycast decides what was
 * touched: "cook"-tagged objects get dragged, and "tray"-tagged ones load an ingredient or trigger
 * a step. Releasing near targetPos drops the held ingredient, and its tween callbacks reveal the
 * next tray or area. The steps run corn, a click on the corn piece, flour, then cornflour into the
 * cooker. Between flour and cornflour, targetPos moves from the cutting board to the cooker.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UgariCon : MonoBehaviour {
    private Texture2D ingredientTex;
    /// <summary>
    /// Set when flour is picked up, so the held item tilts like a poured bottle near the target;
    /// cleared when the spatula is taken.
    /// </summary>
    private bool isBottle = false;
    /// <summary>
    /// Gates drop handling on mouse release; cleared once the water boils, after which releases do
    /// nothing.
    /// </summary>
    private bool beginCook = false;
    string ingredientTexPath = "Texture/CookGame/CountryFood/Ugira/";
    /// <summary>
    /// Drop target in the canvas's anchored space: the cutting board first, the induction cooker
    /// after flour.
    /// </summary>
    Vector2 targetPos = Vector2.zero;
    string CurrentIngreident = string.Empty;
    /// <summary>
    /// Drop and tilt radius in anchored units, e.g. 100 units from targetPos counts as on target,
    /// 200 does not.
    /// </summary>
    public int distanceThreshold = 150;
    /// <summary>
    /// Exclusive horizontal limits for dragging spatula_con, in its parent's local space.
    /// </summary>
    private float spatulaMinX = -240f;
    private float spatulaMaxX = -30f;
    /// <summary>
    /// Spawn and parking spot for trays and the held ingredient; the default is replaced in Start
    /// by the "RightDownPos" child's position.
    /// </summary>
    private Vector2 RightDownPos = new Vector2 (400f, -280f);

    void Start () {
        // Must be read before the corn tray tween below, which slides to this position.
        RightDownPos = transform.Find("RightDownPos").GetComponent<RectTransform> ().anchoredPosition;
        transform.Find ("tray/tray_corn").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
        beginCook = true;
        targetPos = transform.Find ("cuttingboard").GetComponent<RectTransform> ().anchoredPosition;
    }

    void Update () {
        if (Input.GetMouseButton (0)) {
            if (transform.Find ("ingredients").gameObject.activeSelf) {
                Vector2 pos = Vector2.zero;
                // The pointer is converted into this object's local space because anchoredPosition
                // is relative to the parent rect.
                RectTransformUtility.ScreenPointToLocalPointInRectangle (GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out pos);
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = pos;
            }

            // A zero direction makes this a point test, returning a collider under the pointer's
            // world position.
            RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
            if (hit.collider != null) {
                if (hit.collider.gameObject.tag == "cook") {
                    if (hit.collider.gameObject.name != "spatula_con") {
                        Vector2 pos = Vector2.zero;
                        // Converted into the hit object's parent space, so the object's centre
                        // lands under the pointer.
                        RectTransformUtility.ScreenPointToLocalPointInRectangle (hit.collider.transform.parent.GetComponent<RectTransform> (), Input.mousePosition, Camera.main, out pos);
                        hit.collider.gameObject.GetComponent<RectTransform> ().anchoredPosition = pos;
                    } else {
                        Vector2 pos = Vector2.zero;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle (hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out pos);
                        // Only x follows the pointer, and only inside the limits, e.g. -100 moves
                        // the spatula while -250 leaves it where it was.
                        if (pos.x > spatulaMinX && pos.x < spatulaMaxX) {
                            hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2 (pos.x, hit.collider.gameObject.GetComponent<RectTransform> ().anchoredPosition.y);
                        }
                    }

                }else if (hit.collider.gameObject.tag == "tray") {
                    if (hit.collider.gameObject.name == "spatula") {
                        // Places the cooking spatula at a fixed spot, and retags it "cook" so
                        // later frames drag it through the branch above.
                        transform.Find ("inductioncooker/spatula_con").GetComponent<RectTransform> ().anchoredPosition3D = new Vector3(-25f, 215f, -10f);
                        transform.Find ("inductioncooker/spatula_con").gameObject.SetActive (true);
                        transform.Find ("inductioncooker/spatula_con").gameObject.tag = "cook";
                        transform.Find ("inductioncooker/pot").GetComponent<BoxCollider2D> ().enabled = true;
                        hit.collider.gameObject.SetActive (false);
                        isBottle = false;
                    } else if (hit.collider.gameObject.name == "cornpiece") {
                        transform.Find ("cuttingboard/point").gameObject.SetActive (false);
                        // Stops the endless blink started after the corn drop.
                        transform.Find ("cuttingboard/point/Image").GetComponent<Image> ().DOKill ();
                        // Clicking the corn piece fades in the corn flour on the board, and only
                        // then slides the flour tray into view.
                        transform.Find ("cuttingboard/cornflour").GetComponent<Image> ().DOFade (1f, 1f).OnComplete (() => {
                            transform.Find ("tray/tray_flour").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
                        });
                    } else if (hit.collider.gameObject.name == "corn") {
                        CurrentIngreident = "corn";
                        // If the texture is missing under Resources, the cast yields null and the
                        // width reads below throw.
                        ingredientTex = Resources.Load (ingredientTexPath + "corn") as Texture2D;
                        // The sprite covers the whole texture with a centre pivot, and the rect
                        // and collider are sized to its pixels so the hit area matches the image.
                        transform.Find ("ingredients").GetComponent<Image> ().sprite = Sprite.Create (ingredientTex, new Rect (0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find ("ingredients").GetComponent<RectTransform> ().sizeDelta = new Vector2 (ingredientTex.width, ingredientTex.height);
                        transform.Find ("ingredients").GetComponent<BoxCollider2D> ().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find ("ingredients").gameObject.SetActive (true);
                        // Starts at the parking spot; the next held frame snaps it to the pointer.
                        transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = RightDownPos;
                        transform.Find ("tray/tray_corn").gameObject.SetActive (false);
                    } 
                    if (hit.collider.gameObject.name == "flour") {
                        CurrentIngreident = "flour";
                        ingredientTex = Resources.Load (ingredientTexPath + "flour") as Texture2D;
                        transform.Find ("ingredients").GetComponent<Image> ().sprite = Sprite.Create (ingredientTex, new Rect (0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find ("ingredients").GetComponent<RectTransform> ().sizeDelta = new Vector2 (ingredientTex.width, ingredientTex.height);
                        transform.Find ("ingredients").GetComponent<BoxCollider2D> ().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find ("ingredients").gameObject.SetActive (true);
                        transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = RightDownPos;
                        transform.Find ("tray/tray_flour").gameObject.SetActive (false);
                        isBottle = true;
                    } else if (hit.collider.gameObject.name == "cornflour") {
                        CurrentIngreident = "cornflour";
                        ingredientTex = Resources.Load (ingredientTexPath + "cornflour") as Texture2D;
                        transform.Find ("ingredients").GetComponent<Image> ().sprite = Sprite.Create (ingredientTex, new Rect (0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find ("ingredients").GetComponent<RectTransform> ().sizeDelta = new Vector2 (ingredientTex.width, ingredientTex.height);
                        transform.Find ("ingredients").GetComponent<BoxCollider2D> ().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find ("ingredients").gameObject.SetActive (true);
                        transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = RightDownPos;
                        transform.Find ("tray/tray_cornflour").gameObject.SetActive (false);
                    } 
                } 
            }
            // Each frame the held item is placed under the pointer first, so the 30-unit lift
            // below is applied once, not accumulated.
            if (Vector2.Distance (transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition, targetPos) < distanceThreshold) {
                if (isBottle) {
                    transform.Find ("ingredients").GetComponent<RectTransform> ().localRotation = Quaternion.Euler (0, 0, 100);
                    transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition += new Vector2 (0f, 30f);
                }
            } else {
                transform.Find ("ingredients").GetComponent<RectTransform> ().localRotation = Quaternion.Euler (0, 0, 0);
            }
        }

        if (Input.GetMouseButtonUp (0) && beginCook) {
            if (Vector2.Distance (transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition, targetPos) < distanceThreshold) {
                transform.Find ("ingredients").gameObject.SetActive (false);
                // Parked away from the target so the distance test on later frames does not see it
                // still on target.
                transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = RightDownPos;

                if (CurrentIngreident == "corn") {
                    AudioManager.instance.PlaySound ("solidinbowl");
                    transform.Find ("cuttingboard/cornpiece").GetComponent<Image> ().DOFade (1f, 0.5f).OnComplete (() => {
                        transform.Find ("cuttingboard/point").gameObject.SetActive (true);
                        // Alpha swings to 0 and back every 0.2 s forever, making a blinking hint
                        // until clicked.
                        transform.Find ("cuttingboard/point/Image").GetComponent<Image> ().DOFade (0f, 0.2f).SetLoops (-1, LoopType.Yoyo);
                        // The collider is enabled only after the fade, so the corn piece cannot be
                        // clicked before it is visible.
                        transform.Find ("cuttingboard/cornpiece").GetComponent<BoxCollider2D> ().enabled = true;
                    });
                } else if (CurrentIngreident == "flour") {
                    AudioManager.instance.PlaySound ("solidinbowl");
                    transform.Find ("cuttingboard/flour").GetComponent<Image> ().DOFade (1f, 0.5f).OnComplete (() => {
                        transform.Find ("cuttingboard").gameObject.SetActive (false);
                        transform.Find ("inductioncooker").gameObject.SetActive (true);
                        // Later drops, i.e. the cornflour, must now land on the cooker.
                        targetPos = transform.Find("inductioncooker").GetComponent<RectTransform>().anchoredPosition;
                        transform.Find ("tray/tray_cornflour").GetComponent<RectTransform> ().DOAnchorPos3D (RightDownPos, 0.5f);
                    });
                } else if (CurrentIngreident == "cornflour") {
                    AudioManager.instance.PlaySound ("boil");
                    transform.Find ("inductioncooker/water/water_boil").GetComponent<Image> ().DOFade (1f, 0.5f).OnComplete (() => {
                        transform.Find ("inductioncooker/spatula").GetComponent<RectTransform> ().DOAnchorPosX (550f, 0.5f);
                        // Ends drop handling; the spatula that slides in is then clicked to start
                        // stirring.
                        beginCook = false;
                    });
                }
            }
        }
    }

}
