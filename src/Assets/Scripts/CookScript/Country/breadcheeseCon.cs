/*
 * Runs a drag-and-drop cooking screen. While the left button is held, Update moves the active
 * "ingredients" image with the pointer and drags any hit "cook"-tagged object except
 * "spatula_con". A hit on a "tray"-tagged object either starts the knife cut or loads cheese or
 * sauce into the ingredients image. Releasing the button within distanceThreshold of the oven runs
 * that ingredient's tween chain. Only the cheese chain slides the sauce tray into reach, and the
 * final sauce chain ends cooking. Children are looked up by path on every use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class breadcheeseCon : MonoBehaviour {

	private string ingredientTexPath = "Texture/CookGame/CountryFood/BreadCheese/";
	private Texture2D ingredientTex;
	private string CurrentIngreident=string.Empty;
	/// <summary>
	/// A drop counts when the ingredients image is under this distance from targetPos, in anchored
	/// units; at 80, a drop 79 units from the oven cooks and one 81 units away does not.
	/// </summary>
	public int distanceThreshold=80;
	/// <summary>
	/// Overwritten in Start by the "RightDownPos" child; ingredients are placed here when picked up
	/// and reset here after a drop.
	/// </summary>
	private Vector2 RightDownPos=new Vector2(400,-280);
	private Vector2 targetPos=Vector2.zero;
	/// <summary>
	/// Cleared only when the sauce fade completes, after which releases no longer cook anything.
	/// </summary>
	private bool begincook;

	/// <summary>
	/// Set true for the sauce so it tilts near the oven; set false for cheese.
	/// </summary>
	private bool isBottle;
	float spatulaMinX=-60;
	float spatulaMaxX=30;
	// Use this for initialization
	void Start () {
		begincook=true;

		RightDownPos=transform.Find("RightDownPos").GetComponent<RectTransform>().anchoredPosition;
		targetPos=transform.Find("oven").GetComponent<RectTransform>().anchoredPosition;
		// Slides the knife to x 410 over one second.
		transform.Find("cuttingboard/knife").GetComponent<RectTransform>().DOAnchorPosX(410,1);
	}

	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButton(0))
		{
			// The image follows the pointer only after a tray item has been picked, since picking
			// is what activates it.
			if(transform.Find("ingredients").gameObject.activeSelf){
				Vector2 pos = Vector2.zero;
				// Yields the pointer in this object's local space, the same space as RightDownPos
				// and targetPos, so the distance checks below compare like with like.
				RectTransformUtility.ScreenPointToLocalPointInRectangle(
					GetComponent<RectTransform>(),
					Input.mousePosition,
					Camera.main,//使用自定义摄像机的时候一定要设置层级，否则无效
					out pos);	
				transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = pos;
			}
			// A zero-direction raycast just returns the 2D collider under the pointer.
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if (hit.collider != null) {
				if(hit.collider.gameObject.tag=="cook"){
					if(hit.collider.gameObject.name!="spatula_con"){
						Vector2 pos = Vector2.zero;
							// Uses the hit object's parent rect so the resulting point is valid as
							// that object's anchoredPosition.
							RectTransformUtility.ScreenPointToLocalPointInRectangle(
								hit.collider.transform.parent.GetComponent<RectTransform>(),
								Input.mousePosition,
								Camera.main,//使用自定义摄像机的时候一定要设置层级，否则无效
								out pos);	
							hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = pos;
					
					}
				}
				else if(hit.collider.gameObject.tag=="tray"){
					// Parks the knife, makes knife_cut draggable by tagging it "cook", and fades
					// in the line; the line's collider is enabled only after the fade, so the cut
					// trigger cannot fire earlier.
					if(hit.collider.gameObject.name=="knife"){
						transform.Find("cuttingboard/knife_cut").gameObject.tag="cook";
						hit.collider.transform.GetComponent<RectTransform>().anchoredPosition=new Vector2(1007,-64);
						transform.Find("cuttingboard/knife_cut").gameObject.SetActive(true);
						transform.Find("cuttingboard/cheese/line").GetComponent<Image>().DOFade(1,1).OnComplete(()=>{
							transform.Find("cuttingboard/cheese/line").GetComponent<BoxCollider2D>().enabled=true;
						});
					}
					else if(hit.collider.gameObject.name=="cheese"){
						CurrentIngreident="cheese";
						ingredientTex=Resources.Load(ingredientTexPath+"cheese") as Texture2D;
						// Sprite, rect size and collider size all take the texture's pixel size,
						// so the hit area matches the picture.
						transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, 
							new Rect(0,0, ingredientTex.width, ingredientTex.height), new Vector2(.5f, .5f));
						transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta=new Vector2(ingredientTex.width,ingredientTex.height);
						transform.Find("ingredients").GetComponent<BoxCollider2D>().size=new Vector2(ingredientTex.width,ingredientTex.height);
						transform.Find("ingredients").gameObject.SetActive(true);
						transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition=RightDownPos;
						transform.Find("tray/tray_cheese").gameObject.SetActive(false);
						isBottle=false;
					}
					else if(hit.collider.gameObject.name=="cloudplumsauce"){
						CurrentIngreident="cloudplumsauce";
						ingredientTex=Resources.Load(ingredientTexPath+"cloudplumsauce") as Texture2D;
						transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, 
							new Rect(0,0, ingredientTex.width, ingredientTex.height), new Vector2(.5f, .5f));
						transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta=new Vector2(ingredientTex.width,ingredientTex.height);
						transform.Find("ingredients").GetComponent<BoxCollider2D>().size=new Vector2(ingredientTex.width,ingredientTex.height);
						transform.Find("ingredients").gameObject.SetActive(true);
						transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition=RightDownPos;
						transform.Find("tray/tray_cloudplumsauce").gameObject.SetActive(false);
						isBottle=true;
					}
				}
			}
			if(Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition,targetPos)<distanceThreshold){
				if(isBottle){
					transform.Find("ingredients").GetComponent<RectTransform>().localRotation=Quaternion.Euler(0,0,100);
					transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition+=new Vector2(0,30);
				}
			}
			else{
				// Any ingredient away from the oven is kept level.
				transform.Find("ingredients").GetComponent<RectTransform>().localRotation=Quaternion.Euler(0,0,0);
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			if(begincook){
				if(Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition,targetPos)<distanceThreshold){
					// Hiding and resetting means the next pickup starts fresh from the corner.
					transform.Find("ingredients").gameObject.SetActive(false);
					transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition=RightDownPos;
					if(CurrentIngreident=="cheese"){
						AudioManager.instance.PlaySound("ovencountdown");
						// The first fade reaches 0; the second fades 0 to 0, acting as a 2-second
						// timer, so the "oven" sound plays about 2.1 s after the drop.
						transform.Find("oven").GetComponent<Image>().DOFade(0,.1f).OnComplete(()=>{
							transform.Find("oven").GetComponent<Image>().DOFade(0,2).OnComplete(()=>{
								AudioManager.instance.PlaySound("oven");
							});
						});
						// After 2.5 s the oven is swapped for the plate, the food fades in over 1
						// s, and only then does the sauce tray slide into reach.
						transform.Find("oven/oven_close").GetComponent<Image>().DOFade(1,2.5f).SetEase(Ease.OutExpo).OnComplete(
							()=>{
								transform.Find("oven").gameObject.SetActive(false);
								transform.Find("plate_target").gameObject.SetActive(true);
								transform.Find("plate_target/completefood").GetComponent<Image>().DOFade(1,1).OnComplete(()=>{
									transform.Find("tray/tray_cloudplumsauce").GetComponent<RectTransform>().DOAnchorPos(RightDownPos,.5f);									
								});
							}
						);

					}
					else if(CurrentIngreident=="cloudplumsauce"){
						AudioManager.instance.PlaySound("solidinbowl");
						transform.Find("plate_target/completefood/sauce").GetComponent<Image>().DOFade(1,3.5f).OnComplete(()=>{
							// Switches to the eating view: plate scaled to 0.4 and recentred,
							// particles shown for one second, and the food's collider enabled.
							begincook=false;	
							GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode=CanvasScaler.ScreenMatchMode.Shrink;
							transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
							transform.Find("eat_bg").gameObject.SetActive(true);
							transform.Find("plate_target").GetComponent<RectTransform>().localScale=new Vector3(.4f,.4f,.4f);
							transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition=new Vector2(0,-153.5f);
							transform.Find("plate_target").gameObject.SetActive(true);
							AudioManager.instance.PlaySound("finishfood");
							StartCoroutine(ShowPartical(1));
							transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled=true;
						});
					}
				}
			}
		}
	}


	/// <summary>
	/// Shows the particle object for time seconds, then hides it.
	/// </summary>
	IEnumerator ShowPartical(float time){
		transform.Find("plate_target/succeed_partical").gameObject.SetActive(true);
		yield return new WaitForSeconds(time);
		transform.Find("plate_target/succeed_partical").gameObject.SetActive(false);
	}
}
