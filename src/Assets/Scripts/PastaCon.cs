/*
 * Runs the pasta cooking minigame by polling the mouse every frame. While the button is held, one
 * shared ingredients image follows the pointer, and the item under the pointer is handled: a tray
 * item becomes the held ingredient, and a cook-tagged object is dragged, which includes the
 * spatula control once the tray spatula has been touched. Releasing within distanceThreshold of
 * the cooker drops the current ingredient and starts its tween chain. Each chain ends by sliding
 * the next tray item into view: pasta, meatraw, tomato, noodles, blackpepper, then salt. The salt
 * step clears begincook, after which drops are ignored.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PastaCon : MonoBehaviour
{
    /// <summary>
    /// Holds the texture last loaded from Resources; every pick-up replaces it and builds a new
    /// sprite from it.
    /// </summary>
    private Texture2D ingredientTex;
    private string ingredientTexPath = "Texture/CookGame/CountryFood/Pasta/";
    /// <summary>
    /// Start replaces this default with the RightDownPos child's anchor; ingredients appear here
    /// when picked up and are parked here again after a drop.
    /// </summary>
    private Vector2 RightDownPos = new Vector2(400f, -280f);
    /// <summary>
    /// Start sets this to the induction cooker's anchor; both the tilt check and the drop check
    /// measure the ingredient's distance from it.
    /// </summary>
    private Vector2 targetPos = Vector2.zero;
    /// <summary>
    /// Drop and tilt radius in UI units; with the target at (0, 0), an ingredient at (100, 0) is
    /// 100 away and counts as over the cooker, while one at (160, 0) does not.
    /// </summary>
    public int distanceThreshold = 150;
    /// <summary>
    /// Stays true until the salt step's fade finishes; while it is false, mouse-up drops do
    /// nothing.
    /// </summary>
    private bool begincook;
    /// <summary>
    /// Decides whether the held ingredient tilts over the cooker. Tomato and blackpepper set it,
    /// noodles and the salt drop clear it, and pasta, meatraw and salt pick-ups keep the previous
    /// value, so salt still tilts after blackpepper.
    /// </summary>
    private bool isBottle;
    /// <summary>
    /// Open bounds for spatula_con's x in its parent's space; a pointer at x = 300 is past 260, so
    /// the spatula stays where it was instead of being clamped.
    /// </summary>
    private float spatulaMinX = -135;
    private float spatulaMaxX = 260;
    /// <summary>
    /// Name of the last picked ingredient; it selects the mouse-up branch and is not cleared after
    /// a drop.
    /// </summary>
    private string CurrentIngreident = string.Empty;

    // Start is called before the first frame update
    void Start()
    {
        begincook = true;
        // Reads the real drop-back position before the first tween uses it.
        RightDownPos = transform.Find("RightDownPos").GetComponent<RectTransform>().anchoredPosition;
        // Sliding the pasta tray item into view opens the sequence; every later tray item is
        // brought in by the previous step's completion.
        transform.Find("tray/tray_pasta").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f, false);
        targetPos = transform.Find("inductioncooker").GetComponent<RectTransform>().anchoredPosition;
    }

    // Update is called once per frame
    void Update()
    {

        // Everything inside runs on every frame the button is held, not only on the press.
        if (Input.GetMouseButton(0))
        {
            if (transform.Find("ingredients").gameObject.activeSelf)
            {//检测ingredient的位置把Camera里的鼠标屏幕坐标转换成到本地UI坐标ingrdient可以跟着移动
                Vector2 pos = Vector2.zero;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out pos);
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = pos;
            }

            // A ray with zero direction acts as a point test, returning the first 2D collider at
            // the pointer's world position.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                //如果射线的物体件存在，则判断射线物体名字
                if (hit.collider.gameObject.tag == "cook")
                {
                    //搅拌棒移动
                    if (hit.collider.gameObject.name == "spatula_con")
                    {
                        Vector2 pos = Vector2.zero;
                        // Converts the pointer into the spatula's parent space so its x can be
                        // compared with the bounds and written to the anchor.
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out pos);
                        if (pos.x > spatulaMinX && pos.x < spatulaMaxX)
                        {
                            // Only x follows the pointer; y is kept from the current anchor, so
                            // the spatula slides horizontally.
                            hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(pos.x, hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
                        }
                    }
                    else
                    {
                        Vector2 pos = Vector2.zero;
                        // Other cook-tagged objects follow the pointer freely in their parent's
                        // space, with no bounds.
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out pos);
                        hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = pos;
                    }
                }
                else if (hit.collider.gameObject.tag == "tray")
                {
                    if (hit.collider.gameObject.name == "spatula")
                    {
                        // Activating spatula_con and tagging it cook lets the cook branch drag it
                        // from the next frame on; hiding the tray spatula stops it from being hit
                        // again.
                        transform.Find("inductioncooker/spatula_con").gameObject.SetActive(true);
                        transform.Find("inductioncooker/spatula_con").gameObject.tag = "cook";
                        hit.collider.gameObject.SetActive(false);
                    }
                    else if (hit.collider.gameObject.name == "pasta")
                    {
                        // Every ingredient branch repeats the same steps. It loads the texture by
                        // name, builds a sprite over the whole texture with a centered pivot,
                        // sizes the image and its collider to the texture's pixel size, shows it
                        // at RightDownPos and hides the matching tray item.
                        CurrentIngreident = "pasta";
                        ingredientTex = Resources.Load(ingredientTexPath + "pasta") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_pasta").gameObject.SetActive(false);

                    }
                    else if (hit.collider.gameObject.name == "meatraw")
                    {
                        CurrentIngreident = "meatraw";
                        ingredientTex = Resources.Load(ingredientTexPath + "meatraw") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_meatraw").gameObject.SetActive(false);
                    }
                    // This starts a separate if chain, but the names are distinct, so at most one
                    // ingredient branch runs per hit.
                    if (hit.collider.gameObject.name == "tomato")
                    {
                        CurrentIngreident = "tomato";
                        ingredientTex = Resources.Load(ingredientTexPath + "tomato") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_tomato").gameObject.SetActive(false);
                        isBottle = true;
                    }
                    else if (hit.collider.gameObject.name == "noodles")
                    {
                        CurrentIngreident = "noodles";
                        ingredientTex = Resources.Load(ingredientTexPath + "noodles") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_noodles").gameObject.SetActive(false);
                        isBottle = false;
                    }
                    else if (hit.collider.gameObject.name == "blackpepper")
                    {
                        CurrentIngreident = "blackpepper";
                        ingredientTex = Resources.Load(ingredientTexPath + "blackpepper") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_blackpepper").gameObject.SetActive(false);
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
                }
            }
            // Tilt check: a bottle ingredient within the radius is turned 100 degrees and raised
            // 30 units. While it is being dragged, it was placed at the pointer earlier in this
            // frame, so the lift stays 30 above the pointer instead of adding up.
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
                // Leaving the radius only resets the rotation; the lift needs no undo, because
                // dragging overwrites the position on the next frame.
                transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            }
        }
        // A drop happens only on the release frame, only while begincook holds, and only with the
        // image inside the radius.
        if ((Input.GetMouseButtonUp(0)) && begincook && Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
        {
            transform.Find("ingredients").gameObject.SetActive(false);
            // Parks the hidden image at RightDownPos, so the next pick-up and later distance
            // checks start from there.
            transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
            if (CurrentIngreident == "pasta")
            {
                // Pasta chain: the raw noodles fade in over 0.5 s and are swapped for the cooked
                // noodles over 1 s. Water and pot then slide to x = -760 over 1 s; the water is
                // hidden and the pot returns to x = -43, after which the fry layer is shown and
                // the meatraw tray item moves to (370, -285).
                AudioManager.instance.PlaySound("boil");
                transform.Find("inductioncooker/water/raw_noodles").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
            {
                transform.Find("inductioncooker/water/raw_noodles").GetComponent<Image>().DOFade(0, 0.1f);
                transform.Find("inductioncooker/water/cook_noodles").GetComponent<Image>().DOFade(1, 1).OnComplete(() =>
                {
                    transform.Find("inductioncooker/water").GetComponent<RectTransform>().DOAnchorPosX(-760, 1, false).OnComplete(() =>
                   {
                       transform.Find("inductioncooker/water").gameObject.SetActive(false);
                   });
                    transform.Find("inductioncooker/pot").GetComponent<RectTransform>().DOAnchorPosX(-760, 1, false).OnComplete(() =>
                   {
                       transform.Find("inductioncooker/pot").GetComponent<RectTransform>().DOAnchorPosX(-43, 1, false).OnComplete(() =>
                       {
                           transform.Find("inductioncooker/fry").gameObject.SetActive(true);
                           transform.Find("tray/tray_meatraw").GetComponent<RectTransform>().DOAnchorPos(new Vector2(370, -285), 0.5f, false);
                       });
                   });
                });
            });
            }
            else if (CurrentIngreident == "meatraw")
            {
                // Each later step fades its layer in over 0.5 s and on completion brings the next
                // tray item to RightDownPos: meatraw brings tomato, tomato brings noodles, noodles
                // brings blackpepper, and blackpepper brings salt.
                AudioManager.instance.PlaySound("fry");
                transform.Find("inductioncooker/fry").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
             {
                 transform.Find("tray/tray_tomato").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f, false);
             });
            }
            else if (CurrentIngreident == "tomato")
            {
                AudioManager.instance.PlaySound("solidinbowl");
                transform.Find("inductioncooker/fry/tomato").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
           {
               transform.Find("tray/tray_noodles").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f, false);
           });
            }
            else if (CurrentIngreident == "noodles")
            {
                AudioManager.instance.PlaySound("solidinbowl");
                transform.Find("inductioncooker/fry/noodles").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
            {
                transform.Find("tray/tray_blackpepper").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f, false);
            });
            }
            else if (CurrentIngreident == "blackpepper")
            {
                AudioManager.instance.PlaySound("solidinbowl");
                transform.Find("inductioncooker/fry/blackpepper").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() =>
           {
               transform.Find("tray/tray_salt").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f, false);
           });
            }
            else if (CurrentIngreident == "salt")
            {
                AudioManager.instance.PlaySound("solidinbowl");
                // Cleared at the drop, so later drags no longer tilt the image.
                isBottle = false;
                transform.Find("inductioncooker/fry/salt").GetComponent<Image>().DOFade(1, 0.5f).SetEase(Ease.OutExpo).OnComplete(() =>
             {
                 // Drops stop being accepted only once the fade ends, not at the moment of the
                 // salt drop.
                 begincook = false;
                 transform.Find("inductioncooker/spatula").GetComponent<RectTransform>().DOAnchorPosX(500, 0.5f, false);//退出搅拌棒
                 // Enabling the pot's collider makes it take part in 2D contacts and raycasts from
                 // here on.
                 transform.Find("inductioncooker/pot").GetComponent<BoxCollider2D>().enabled = true;
             });
            }
        }
    }
}
