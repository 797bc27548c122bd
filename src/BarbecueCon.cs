/*
 * Runs a drag-and-drop barbecue mini-game on a UI canvas. Clicking an item tagged "tray" either
 * loads a matching sprite into the shared "ingredients" image or plays a foil-wrapping animation.
 * While the button is held, that image follows the pointer, and releasing it within
 * distanceThreshold of the cutting board applies the ingredient. Each finished step's tween
 * callback slides the next tray to RightDownPos, so the steps form a chain: oil and sauce on the
 * steak, the same on the fish steak, two foil wraps, then the steak and the fish steak on the
 * induction cooker. CurrentIngreident carries the clicked item from the press to the release, and
 * CurrentSteakName picks which piece receives oil or sauce.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;


public class BarbecueCon : MonoBehaviour {

    private Texture2D ingredientTex;

	/// <summary>
	/// Resources folder prefix; the item name is appended, e.g. this path plus "sauce".
	/// </summary>
	string ingredientTexPath = "Texture/CookGame/CountryFood/Barbecue/";
	/// <summary>
	/// Piece on the cutting board that oil and sauce land on; becomes "fishsteak" once sauce
	/// finishes on the steak.
	/// </summary>
	string CurrentSteakName = "steak";
	/// <summary>
	/// Item last picked from a tray; read on mouse release to choose what the drop does.
	/// </summary>
	string CurrentIngreident = string.Empty;

	/// <summary>
	/// Drops only take effect while true; cleared when the fish steak finishes on the cooker.
	/// </summary>
	bool beginCook = false;

    /// <summary>
    /// True while the held ingredient is the oil bottle, which tilts when held over the board.
    /// </summary>
    bool isBottle = false;

	/// <summary>
	/// Drop radius in anchored units: an ingredient 60 units from targetPos counts as on target,
	/// one 80 or more away does not.
	/// </summary>
	public int distanceThreshold = 80; 

	/// <summary>
	/// Overwritten in Start by the RightDownPos marker; trays slide here and the ingredient image
	/// is parked here.
	/// </summary>
	Vector2 RightDownPos = new Vector2(400,-280);
	/// <summary>
	/// Anchored position that a tray is moved back to once its item has been picked up.
	/// </summary>
	Vector2 trayInitializePos = new Vector2 (1007, -300);
	Vector2 targetPos = Vector2.zero;
	// Use this for initialization
	void Start () {
	

		// Read before the tween below so the oil tray slides to the marker rather than to the
		// default value.
		RightDownPos = transform.Find ("RightDownPos").GetComponent<RectTransform> ().anchoredPosition;

		transform.Find ("tray/tray_oliveoil").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);

		beginCook = true;

		// Drop target for every ingredient, including the cooker steps.
		targetPos = transform.Find ("cuttingboard").GetComponent<RectTransform> ().anchoredPosition;

	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButton (0)) {



			// While an ingredient is shown it follows the pointer, converted into this object's
			// local space so its anchoredPosition sits under the cursor.
			if (transform.Find ("ingredients").gameObject.activeSelf) {
				Vector2 localPos = Vector2.zero;
				RectTransformUtility.ScreenPointToLocalPointInRectangle (GetComponent<RectTransform> (), Input.mousePosition, Camera.main, out localPos);
				transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = localPos;
			}
				

			// A zero direction makes this a point test that returns the 2D collider under the
			// pointer, if any.
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);


			if (hit.collider != null) {
				// Objects tagged "cook" are dragged within their parent's space; this is how the
				// finished food becomes movable.
				if(hit.collider.gameObject.tag == "cook")
				{
					Vector2 localPos = Vector2.zero;
					RectTransformUtility.ScreenPointToLocalPointInRectangle (hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out localPos);
					hit.collider.gameObject.GetComponent<RectTransform> ().anchoredPosition = localPos;
				}


				// Tray items are matched by GameObject name, and these checks run on every frame
				// the button is held.
				if(hit.collider.gameObject.tag == "tray")
				{



					// First foil wrap: fades in the steak roll over 1.5 s, then swaps it for the
					// fish-steak foil, which is the next thing to click.
					if (hit.collider.gameObject.name == "tinfoil_steak") {
						isBottle = false;
						hit.collider.gameObject.SetActive (false);

						transform.Find ("cuttingboard/steak_roll").GetComponent<Image> ().DOFade (1, 1.5f).OnComplete (()=>{
							transform.Find ("cuttingboard/steak_roll").gameObject.SetActive(false);
							transform.Find ("cuttingboard/tinfoil_fishsteak").gameObject.SetActive(true);
						});
					}



					// Second wrap: fades in the sibling fishsteak_roll, then hides their shared
					// parent, shows the cooker and slides in the steak tray.
					if (hit.collider.gameObject.name == "tinfoil_fishsteak") {



						hit.collider.gameObject.SetActive (false);

						hit.collider.gameObject.transform.parent.transform.Find ("fishsteak_roll").GetComponent<Image> ().DOFade (1, 1f).OnComplete (()=>{
							hit.collider.gameObject.transform.parent.gameObject.SetActive(false);
							transform.Find("inductioncooker").gameObject.SetActive(true);

							transform.Find ("tray/tray_steak").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
						});



					}

					if (hit.collider.gameObject.name == "oliveoil") {
						CurrentIngreident = "oliveoil";

						// Each tray item loads its texture and sizes both the image and its
						// collider to the texture's pixel size, e.g. a 120x240 texture gives a
						// 120x240 box; the three branches below repeat these steps.
						ingredientTex = Resources.Load(ingredientTexPath+"oliveoil") as Texture2D;

						transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex,new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
						transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height); 
						transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height); 

						transform.Find("ingredients").gameObject.SetActive(true);

						transform.Find("ingredients").GetComponent<RectTransform> ().anchoredPosition =  RightDownPos;

						// The tray goes back to trayInitializePos once its item is in hand.
						transform.Find ("tray/tray_oliveoil").GetComponent<RectTransform> ().anchoredPosition = trayInitializePos;

                        // Only the oil sets this flag; the first foil click clears it.
                        isBottle = true;
					}


					if (hit.collider.gameObject.name == "sauce") {
						CurrentIngreident = "sauce";
						beginCook = true;
						ingredientTex = Resources.Load(ingredientTexPath+"sauce") as Texture2D;

						transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex,new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
						transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height); 
						transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height); 

						transform.Find("ingredients").gameObject.SetActive(true);
						transform.Find("ingredients").GetComponent<RectTransform> ().anchoredPosition = RightDownPos;
						transform.Find ("tray/tray_sauce").GetComponent<RectTransform> ().anchoredPosition = trayInitializePos;
					}


					if(hit.collider.gameObject.name == "steak")
					{

						CurrentIngreident = "steak";

						ingredientTex = Resources.Load(ingredientTexPath+"steak") as Texture2D;

						transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex,new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
						transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height); 
						transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height); 

						transform.Find("ingredients").gameObject.SetActive(true);

						transform.Find("ingredients").GetComponent<RectTransform> ().anchoredPosition =  RightDownPos;

						// The steak and fish-steak trays are hidden rather than moved back.
						transform.Find ("tray/tray_steak").gameObject.SetActive (false);
					}

					if(hit.collider.gameObject.name == "fishsteak")
					{
						CurrentIngreident = "fishsteak";

						ingredientTex = Resources.Load(ingredientTexPath+"fishsteak") as Texture2D;

						transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex,new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
						transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height); 
						transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height); 

						transform.Find("ingredients").gameObject.SetActive(true);

						transform.Find("ingredients").GetComponent<RectTransform> ().anchoredPosition =  RightDownPos;

						transform.Find ("tray/tray_fishsteak").gameObject.SetActive (false);
					}



				}



			}

			// Checked on every held frame: over the board the bottle is tilted 100 degrees and
			// lifted 30 units; while it is being dragged, the drag above resets its position each
			// frame, so the lift does not build up.
			if (Vector2.Distance (transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition, targetPos) < distanceThreshold) {
				

                if (isBottle) {
                    transform.Find("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0,0,100);

                    transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 30);
                }

            } else {
					// Away from the target any tilt is undone.
					transform.Find ("ingredients").GetComponent<RectTransform> ().localRotation = Quaternion.Euler (0,0,0);
			}
				
		}




		if (Input.GetMouseButtonUp (0)) {
			// A release counts only while beginCook is true and the image lies within
			// distanceThreshold of targetPos; otherwise the ingredient stays where it was dropped.
			if (beginCook && Vector2.Distance (transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition, targetPos) < distanceThreshold ) {




				transform.Find("ingredients").gameObject.SetActive(false);

				// Parking the image at RightDownPos puts it away from the board for the next
				// distance check.
				transform.Find("ingredients").GetComponent<RectTransform> ().anchoredPosition =  RightDownPos;


				if (CurrentIngreident == "oliveoil") {
					
					AudioManager.instance.PlaySound ("waterinbowl");
					// The oil overlay fades in on whichever piece is current, then the sauce tray
					// slides in for the next step.
					if (CurrentSteakName == "steak") {
						transform.Find ("cuttingboard/steak/oliveoil").GetComponent<Image> ().DOFade (1, 0.5f).OnComplete (() => {
							transform.Find ("tray/tray_sauce").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
						});	
					}
					if (CurrentSteakName == "fishsteak") {
						transform.Find("cuttingboard/fishsteak/oliveoil").GetComponent<Image>().DOFade(1,0.5f).OnComplete(()=>{
							transform.Find ("tray/tray_sauce").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
						});	
					}

				} else if (CurrentIngreident == "sauce") {

					AudioManager.instance.PlaySound ("waterinbowl");

					// CurrentSteakName changes only inside the tween callback, so the fishsteak
					// branch below does not also run on this same release.
					if (CurrentSteakName == "steak") {
						transform.Find ("cuttingboard/steak/sauce").GetComponent<Image> ().DOFade (1, 1.5f).OnComplete (() => {
							transform.Find ("cuttingboard/steak").gameObject.SetActive (false);
							transform.Find ("cuttingboard/fishsteak").gameObject.SetActive (true);
							transform.Find ("tray/tray_oliveoil").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
							CurrentSteakName = "fishsteak";

						});
					} 
					// Sauce on the fish steak ends the seasoning and shows the first foil to
					// click.
					if (CurrentSteakName == "fishsteak") {
						transform.Find ("cuttingboard/fishsteak/sauce").GetComponent<Image> ().DOFade (1, 1.5f).OnComplete (() => {
							transform.Find ("cuttingboard/fishsteak").gameObject.SetActive(false);
							transform.Find ("cuttingboard/tinfoil_steak").gameObject.SetActive(true);
						});
					}

				} else if (CurrentIngreident == "steak") {



					AudioManager.instance.PlaySound ("barbecue");


					// The steak fades in on the cooker, then the fish-steak tray is brought in.
					transform.Find ("inductioncooker/steak").GetComponent<Image> ().DOFade (1, 0.5f).OnComplete (() => {
						transform.Find ("tray/tray_fishsteak").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
					});

				} else if (CurrentIngreident == "fishsteak") {

					// Final step: after a 2.5 s linear fade, beginCook is cleared so later drops
					// are ignored, and the eating scene and plate are shown. The finished food is
					// then tagged "cook" with its collider enabled, so the drag branch in Update
					// can move it.
					transform.Find("inductioncooker/fishsteak").GetComponent<Image>().DOFade(1,2.5f).SetEase(Ease.Linear).OnComplete(()=>{
						beginCook = false;
						transform.Find("inductioncooker").gameObject.SetActive(false);
						transform.parent.transform.Find ("eat_bg").gameObject.SetActive (true);
						GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
						transform.Find("eat_bg").gameObject.SetActive(true);
						transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f,0.4f,0.4f);
						transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f,-153.5f); 
						transform.Find("plate_target").gameObject.SetActive(true);
						AudioManager.instance.PlaySound ("finishfood");
						transform.Find("plate_target/completefood").GetComponent<Image>().DOFade(1,1f).OnComplete(()=>{
							// Particles show for 1 s while the food becomes draggable.
							StartCoroutine(ShowPartical(1f));
							transform.Find("plate_target/completefood").tag = "cook";
							transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled = true;
						});
					});

				}
					
			}
		}
	}



	/// <summary>
	/// Shows the success particles for the given number of seconds, then hides them; it must be
	/// started with StartCoroutine to run.
	/// </summary>
	IEnumerator ShowPartical(float time)
	{
		transform.Find ("plate_target/succeed_partical").gameObject.SetActive (true);
		yield return new WaitForSeconds (time);
		transform.Find ("plate_target/succeed_partical").gameObject.SetActive (false);
	}







}
