/*
 * Drives a drag-and-drop sushi assembly on a UI canvas by polling the left mouse button in Update.
 * Clicking tray-tagged objects does one of three things: it swaps the knife for a draggable
 * cutting knife, loads an ingredient into the shared ingredients image that follows the cursor,
 * or, for the rice, reveals the plate. Releasing an ingredient within distanceThreshold of the
 * plate fades that layer onto the finished food. It then slides the next tray item into the
 * corner, so tray items arrive as salmon, seaweed, soy sauce, wasabi. The wasabi drop presents the
 * finished plate and stops further drops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using DG.Tweening.Plugins.Options;


public class SushiCon : MonoBehaviour {
    /// <summary>
    /// Folder relative to a Resources directory; the ingredient name is appended to form the
    /// Resources.Load path.
    /// </summary>
    private string ingredientTexPath = "Texture/CookGame/CountryFood/Sushi/";
    private Texture2D ingredientTex;
    /// <summary>
    /// Name of the last picked ingredient; the release branch picks the plate layer and sound from
    /// it, and it is not cleared after a drop.
    /// </summary>
    private string CurrentIngreident = string.Empty;
    //偏移量阈值
    public int distanceThreshold = 80;
    /// <summary>
    /// Set in Start and cleared at the end of the wasabi step, so drops are accepted only between
    /// those points.
    /// </summary>
    private bool begincook = false;
    /// <summary>
    /// Overwritten in Start with the RightDownPos marker's anchored position; picked ingredients
    /// start here and tray items slide here.
    /// </summary>
    private Vector2 RightDownPos =new Vector2(400, -280);
    Vector2 targetPos = Vector2.zero;
    /// <summary>
    /// Set when soy sauce is picked and cleared when wasabi is picked; salmon and seaweed leave it
    /// unchanged.
    /// </summary>
    private bool isBottle = false;
    // Use this for initialization
    void Start () {
        this.transform.Find("cuttingboard/knife").GetComponent<RectTransform>().DOAnchorPosX(410f, 1f);
        begincook = true;

       RightDownPos= transform.Find("RightDownPos").GetComponent<RectTransform>().anchoredPosition;
       // Both positions are read once, so moving the markers later does not change the drop target
       // or the corner.
       targetPos = transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition;
    }
	
	// Update is called once per frame
	void Update () {
        // Polled every frame the button is held, so both the held ingredient and any cook-tagged
        // object under the cursor move continuously.
        if (Input.GetMouseButton(0)) {
            if (transform.Find("ingredients").gameObject.activeSelf)
            {
                Vector2 mousePos = Vector2.zero;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), Input.mousePosition, Camera.main,
                            out mousePos);
                transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = mousePos;
            }
            
            // A zero-direction ray only tests colliders at the cursor's world point, so it picks
            // whatever 2D collider is under the mouse.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null) {
                if (hit.collider.gameObject.tag == "cook") {
                    Vector2 mousePos = Vector2.zero;
                    // The hit object's parent is the reference rect because anchoredPosition is
                    // measured in the parent's space.
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main,
                                out mousePos);
                    hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = mousePos;
                } else if (hit.collider.gameObject.tag == "tray") {
                    if (hit.collider.gameObject.name == "knife") {
                        // The replacement knife is tagged cook so the branch above can drag it on
                        // later frames.
                        transform.Find("cuttingboard/knife_cut").gameObject.tag = "cook";
                        hit.collider.gameObject.SetActive(false);
                        transform.Find("cuttingboard/knife_cut").gameObject.SetActive(true);

                        // The line's collider is enabled only after its one-second fade, so
                        // nothing can trigger it until it is fully visible.
                        transform.Find("cuttingboard/seaweed/line").GetComponent<Image>().DOFade(1f, 1f).OnComplete(()=> {
                            transform.Find("cuttingboard/seaweed/line").GetComponent<BoxCollider2D>().enabled = true;
                        });
                    }

                    if (hit.collider.gameObject.name == "salmon") {
                        CurrentIngreident = "salmon";
                        ingredientTex = Resources.Load(ingredientTexPath + "salmon") as Texture2D;
                        // Sprite, rect size and collider size all take the texture's pixel size,
                        // so one ingredients object serves every ingredient.
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);

                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_salmon").gameObject.SetActive(false);
                    }

                    if (hit.collider.gameObject.name == "seaweed") {
                        CurrentIngreident = "seaweed";
                        ingredientTex = Resources.Load(ingredientTexPath + "seaweed") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);

                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_seaweed").gameObject.SetActive(false);
                    }

                    if (hit.collider.gameObject.name == "soysauce") {
                        CurrentIngreident = "soysauce";
                        ingredientTex = Resources.Load(ingredientTexPath + "soysauce") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);

                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_soysauce").gameObject.SetActive(false);
                        isBottle = true;
                    }

                    if (hit.collider.gameObject.name == "wasabi") {
                        CurrentIngreident = "wasabi";
                        ingredientTex = Resources.Load(ingredientTexPath + "wasabi") as Texture2D;
                        transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
                        transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
                        transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);

                        transform.Find("ingredients").gameObject.SetActive(true);
                        transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
                        transform.Find("tray/tray_wasabi").gameObject.SetActive(false);
                        isBottle = false;
                    }

                    if (hit.collider.gameObject.name == "rice") {
                        hit.collider.gameObject.SetActive(false);

                        transform.Find("inductioncooker").gameObject.SetActive(false);
                        transform.Find("plate_target").gameObject.SetActive(true);
                        // Revealing the plate also brings the salmon tray item into the corner,
                        // which starts the drop chain.
                        transform.Find("tray/tray_salmon").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                    }
                }
            }

            // Checked after the cursor update above, so it uses this frame's dragged position.
            if(Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold){
                if (isBottle) {
                    // Tilts the bottle 100 degrees and lifts it 30 units. While the ingredients
                    // image is active, the lift does not build up, because the first block resets
                    // the position to the cursor every frame.
                    transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 100);
                    transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 30);
                }
                
            } else {
                // Outside the range the rotation is reset, so the tilt lasts only while the bottle
                // is over the plate.
                transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            }
                
        }

        // A release counts only while begincook is set and the ingredients sit within range of the
        // plate. A dropped item is moved to RightDownPos, so a second release without a new pick
        // fails unless that corner itself is in range.
        if (Input.GetMouseButtonUp(0) && begincook && Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold) {
            //鼠标下面调料消失
            transform.Find("ingredients").gameObject.SetActive(false);
            transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;

            if(CurrentIngreident== "salmon") {
                AudioManager.instance.PlaySound("solidinbowl");
                // Each finished fade moves the next tray item into the corner: salmon brings
                // seaweed, seaweed brings soy sauce, soy sauce brings wasabi.
                transform.Find("plate_target/completefood/salmon").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() => {
                            transform.Find("tray/tray_seaweed").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
            } else if (CurrentIngreident == "seaweed") {
                AudioManager.instance.PlaySound("solidinbowl");
                transform.Find("plate_target/completefood/seaweed").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() => {
                            transform.Find("tray/tray_soysauce").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
            } else if (CurrentIngreident == "soysauce") {
                AudioManager.instance.PlaySound("waterinbowl");
                transform.Find("plate_target/completefood/soysauce").GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(() => {
                            transform.Find("tray/tray_wasabi").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
                        });
            } else if (CurrentIngreident == "wasabi") {
                AudioManager.instance.PlaySound("waterinbowl");
                // The last layer uses a longer 2.5 second OutExpo fade, and the plate presentation
                // below waits for it to end.
                transform.Find("plate_target/completefood/wasabi").GetComponent<Image>().DOFade(1f, 2.5f).SetEase(Ease.OutExpo).OnComplete(() => {
                            GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;
                            transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
                            transform.Find("eat_bg").gameObject.SetActive(true);

                            // Uses the same 0.4 scale and anchored position as the finished plate
                            // in PotCollider.
                            transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f, 0.4f, 0.4f);
                            transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -153.5f);

                            StartCoroutine(ShowPartical(1f));

                            transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled = true;
                            AudioManager.instance.PlaySound("finishfood");

                            // The cook tag lets the drag branch in Update move the finished plate.
                            transform.Find("plate_target/completefood").gameObject.tag = "cook";
                            // Clearing begincook makes every later release fail the drop test.
                            begincook = false;
                        });
            }
        }
    }

    /// <summary>
    /// Shows the particle object, waits the given seconds of scaled time, then hides it, running
    /// alongside the rest of the fade callback.
    /// </summary>
    IEnumerator ShowPartical(float time) {
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
        transform.Find("plate_target/succeed_partical").gameObject.SetActive(false);
    }
}
