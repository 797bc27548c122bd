/*
 * Runs a drag-and-drop potato pie cooking sequence on a UI canvas by polling the left mouse button
 * in Update. While the button is held, the shared "ingredients" image follows the pointer,
 * colliders tagged "cook" are dragged, and colliders tagged "tray" advance a step: knife, cut
 * potato, spatula, or picking a tray ingredient. Releasing near the cutting board drops
 * CurrentIngreident into the bowl and slides the next tray item in, chaining egg, pepper, avocado,
 * tuna and olive, after which the spatula arrives. Dropping "mixed" starts the oven and then shows
 * the finished plate. PotatopieLiquidCollider handles the stirring step between the olive and
 * "mixed".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;


public class PotatoPieCon : MonoBehaviour {

	/// <summary>
	/// Folder under a Resources directory; each tray case appends its ingredient name, so picking
	/// the egg loads ".../Potatopie/egg".
	/// </summary>
	private string ingredientTexPath = "Texture/CookGame/CountryFood/Potatopie/";
	private Texture2D ingredientTex;
	/// <summary>
	/// Set when a tray item is picked and read on mouse release to choose which bowl layer fades in
	/// and which tray item comes next.
	/// </summary>
	private string CurrentIngreident = string.Empty;


	/// <summary>
	/// Distance in canvas-local units between the dragged ingredient and targetPos below which it
	/// counts as over the board; at 100 units away the olive tilts and a release drops it.
	/// </summary>
	public int distanceThreshold = 150;
	/// <summary>
	/// Start overwrites this default with the "RightDownPos" marker's position; it is both the
	/// ingredient's rest point and where each next tray item slides to.
	/// </summary>
	private Vector2 RightDownPos = new Vector2(400f, -280f);

	/// <summary>
	/// Local x range in the spatula's parent space; pointer x outside the open range (-100, 30)
	/// leaves the spatula where it is.
	/// </summary>
	private float spatulaMinX = -100f;
	private float spatulaMaxX = 30f;

	/// <summary>
	/// Cutting board position captured in Start; both the tilt check and drops measure distance to
	/// it.
	/// </summary>
	private Vector2 targetPos = Vector2.zero;


	/// <summary>
	/// Gates drops; cleared when the oven finishes so later releases no longer add ingredients.
	/// </summary>
	private bool begincook;

	/// <summary>
	/// Set when the olive is picked so it tilts near the board; cleared when the spatula is picked.
	/// </summary>
	private bool isBottle;


	/// <summary>
	/// Reads the marker positions before the first Update uses them, and slides the knife along x
	/// to 400 over one second.
	/// </summary>
	void Start()
	{
		begincook = true;

		RightDownPos = this.transform.Find ("RightDownPos").GetComponent<RectTransform>().anchoredPosition;
		targetPos = this.transform.Find ("cuttingboard").GetComponent<RectTransform>().anchoredPosition;
		this.transform.Find ("cuttingboard/knife").GetComponent<RectTransform> ().DOAnchorPosX (400f, 1f);
	}


	void Update()
	{
		if (Input.GetMouseButton (0)) {

			// The ingredient's position is set in this object's local space, so the pointer is
			// converted into that space each frame the button is held.
			if (this.transform.Find ("ingredients").gameObject.activeSelf) {
				Vector2 pos = Vector2.zero;
				RectTransformUtility.ScreenPointToLocalPointInRectangle (base.GetComponent<RectTransform> (), Input.mousePosition, Camera.main, out pos);
				this.transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = pos;
			}
				


			// A zero-length ray returns the collider lying under the pointer's world point, if
			// any.
			RaycastHit2D ray = Physics2D.Raycast (Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);

			if (ray.collider != null) {
				
				if (ray.collider.gameObject.tag == "cook") {

					if (ray.collider.gameObject.name != "spatula_con") {
						
						Vector2 pos = Vector2.zero;
						// Converted into the hit object's parent space because anchoredPosition is
						// relative to the parent, so the object centres under the pointer.
						RectTransformUtility.ScreenPointToLocalPointInRectangle (ray.collider.transform.parent.GetComponent<RectTransform> (), Input.mousePosition, Camera.main, out pos);

						ray.collider.gameObject.GetComponent<RectTransform> ().anchoredPosition = pos;
					} else {

						Vector2 pos = Vector2.zero;
						RectTransformUtility.ScreenPointToLocalPointInRectangle (ray.collider.transform.parent.GetComponent<RectTransform> (), Input.mousePosition, Camera.main, out pos);

						// Only x changes and y is kept, so the spatula slides horizontally inside
						// its limits.
						if (pos.x > spatulaMinX && pos.x < spatulaMaxX) {
							ray.collider.gameObject.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (pos.x, ray.collider.gameObject.GetComponent<RectTransform> ().anchoredPosition.y);
						}
					}


				} else if (ray.collider.gameObject.tag == "tray") {

					// These cases run every frame the button is held over the object, so most hide
					// the hit object or its tray entry to keep from repeating.
					switch (ray.collider.gameObject.name) {
					case "knife":

						ray.collider.gameObject.SetActive (false);

						// Tagging knife_cut "cook" lets the drag branch above move it.
						this.transform.Find ("cuttingboard/knife_cut").gameObject.tag = "cook";

						this.transform.Find ("cuttingboard/knife_cut").gameObject.SetActive (true);

						// The cut line's collider is enabled only after its one-second fade, so it
						// cannot be hit before it is visible.
						this.transform.Find ("cuttingboard/potato/line").GetComponent<Image> ().DOFade (1f, 1f)
							.OnComplete(delegate {
								this.transform.Find("cuttingboard/potato/line").GetComponent<BoxCollider2D>().enabled = true;
							});

					break;

					case "potato_cut":

						ray.collider.gameObject.SetActive (false);

						this.transform.Find("cuttingboard/liquid/point").gameObject.SetActive(false);
						// Passing false stops tweens on the point image without jumping them to
						// their end values.
						this.transform.Find("cuttingboard/liquid/point").GetComponent<Image>().DOKill(false);

						this.transform.Find ("cuttingboard/liquid/potato_mash").GetComponent<Image> ().DOFade (1f, 0.5f)
							.OnComplete(delegate {
								// The egg tray slides in only after the mash has faded in, which
								// starts the ingredient chain.
								this.transform.Find("tray/tray_egg").GetComponent<RectTransform>().DOAnchorPos(RightDownPos, 0.5f);
							});

					break;
					case "spatula":

						// The spatula is placed, shown and tagged "cook" so the drag branch moves
						// it within the spatula limits; enabling the liquid collider lets
						// PotatopieLiquidCollider react when it enters.
						this.transform.Find("cuttingboard/spatula_con").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(25f,210f,-10f);
						this.transform.Find("cuttingboard/spatula_con").gameObject.SetActive(true);
						this.transform.Find("cuttingboard/spatula_con").gameObject.tag = "cook";

						this.transform.Find ("cuttingboard/liquid").GetComponent<BoxCollider2D>().enabled = true;

						ray.collider.gameObject.SetActive (false);

						isBottle = false;

					break;



					// Tray cases share one pattern: load the texture, build a centred sprite, size
					// the image and its collider to the texture's pixels, show it at RightDownPos
					// and hide the tray entry; from the next frame the drag step moves it under
					// the pointer.
					case "egg":
						
						CurrentIngreident = "egg";

						ingredientTex = Resources.Load (ingredientTexPath + "egg") as Texture2D;

						this.transform.Find ("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex,new Rect(0,0,ingredientTex.width,ingredientTex.height),new Vector2(0.5f,0.5f));

						this.transform.Find ("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width,ingredientTex.height);
						this.transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width,ingredientTex.height);

						this.transform.Find("ingredients").gameObject.SetActive(true);
						this.transform.Find ("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
						this.transform.Find("tray/tray_egg").gameObject.SetActive(false);
					break;
					case "pepper":
						CurrentIngreident = "pepper";

						ingredientTex = Resources.Load (ingredientTexPath + "pepper") as Texture2D;

						this.transform.Find ("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex,new Rect(0,0,ingredientTex.width,ingredientTex.height),new Vector2(0.5f,0.5f));

						this.transform.Find ("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width,ingredientTex.height);
						this.transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width,ingredientTex.height);

						this.transform.Find("ingredients").gameObject.SetActive(true);
						this.transform.Find ("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
						this.transform.Find("tray/tray_pepper").gameObject.SetActive(false);
					break;
					case "avocado":
						CurrentIngreident = "avocado";

						ingredientTex = Resources.Load (ingredientTexPath + "avocado") as Texture2D;

						this.transform.Find ("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex,new Rect(0,0,ingredientTex.width,ingredientTex.height),new Vector2(0.5f,0.5f));

						this.transform.Find ("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width,ingredientTex.height);
						this.transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width,ingredientTex.height);

						this.transform.Find("ingredients").gameObject.SetActive(true);
						this.transform.Find ("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
						this.transform.Find("tray/tray_avocado").gameObject.SetActive(false);
					break;
					case "tuna":
						CurrentIngreident = "tuna";

						ingredientTex = Resources.Load (ingredientTexPath + "tuna") as Texture2D;

						this.transform.Find ("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex,new Rect(0,0,ingredientTex.width,ingredientTex.height),new Vector2(0.5f,0.5f));

						this.transform.Find ("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width,ingredientTex.height);
						this.transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width,ingredientTex.height);

						this.transform.Find("ingredients").gameObject.SetActive(true);
						this.transform.Find ("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;

						this.transform.Find("tray/tray_tuna").gameObject.SetActive(false);
					break;
					case "olive":
						CurrentIngreident = "olive";

						ingredientTex = Resources.Load (ingredientTexPath + "olive") as Texture2D;

						this.transform.Find ("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex,new Rect(0,0,ingredientTex.width,ingredientTex.height),new Vector2(0.5f,0.5f));

						this.transform.Find ("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width,ingredientTex.height);
						this.transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width,ingredientTex.height);

						this.transform.Find("ingredients").gameObject.SetActive(true);
						this.transform.Find ("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;

						this.transform.Find("tray/tray_olive").gameObject.SetActive(false);

						// Only the olive is treated as a bottle that tilts when poured.
						isBottle = true;
					break;
					case "mixed":
						CurrentIngreident = "mixed";

						ingredientTex = Resources.Load (ingredientTexPath + "mixed") as Texture2D;

						this.transform.Find ("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex,new Rect(0,0,ingredientTex.width,ingredientTex.height),new Vector2(0.5f,0.5f));

						this.transform.Find ("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width,ingredientTex.height);
						this.transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width,ingredientTex.height);

						this.transform.Find("ingredients").gameObject.SetActive(true);
						this.transform.Find ("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
						this.transform.Find("tray/tray_mixed").gameObject.SetActive(false);
					break;
					}
				}
			}


			// Checked every held frame, whether or not the ingredient is visible.
			if (Vector2.Distance (this.transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition, targetPos) < distanceThreshold) {
				if (isBottle) {
					this.transform.Find ("ingredients").GetComponent<RectTransform> ().localRotation = Quaternion.Euler (new Vector3 (0, 0, 100));
					// The drag step re-sets the position every frame, so this offset does not
					// stack; the tilted bottle shows 30 units above the pointer.
					this.transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition += new Vector2 (0,30); 
				}



			} else {
				// Out of range, any ingredient returns to upright.
				this.transform.Find ("ingredients").GetComponent<RectTransform> ().localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
			}
		}


		if (Input.GetMouseButtonUp (0)) {
			// Runs only on the release frame; the drop hides the ingredient and parks it at
			// RightDownPos, so later releases fail this distance check until another item is
			// picked.
			if (begincook && Vector2.Distance (this.transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition, targetPos) < distanceThreshold) {


				this.transform.Find ("ingredients").gameObject.SetActive (false);
				this.transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = RightDownPos;

				// Each drop fades its layer into the bowl and then slides the next tray item to
				// RightDownPos; the olive instead brings the spatula in.
				if (CurrentIngreident == "egg") {

					AudioManager.instance.PlaySound ("solidinbowl");

					this.transform.Find ("cuttingboard/liquid/egg").GetComponent<Image> ().DOFade (1f, 0.5f)
						.OnComplete (delegate {
							this.transform.Find ("tray/tray_pepper").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
						});
				} else if (CurrentIngreident == "pepper") {

					AudioManager.instance.PlaySound ("solidinbowl");

					this.transform.Find ("cuttingboard/liquid/pepper").GetComponent<Image> ().DOFade (1f, 0.5f)
						.OnComplete (delegate {
							this.transform.Find ("tray/tray_avocado").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
						});
				} else if (CurrentIngreident == "avocado") {

					AudioManager.instance.PlaySound ("solidinbowl");

					this.transform.Find ("cuttingboard/liquid/avocado").GetComponent<Image> ().DOFade (1f, 0.5f)
						.OnComplete (delegate {
							this.transform.Find ("tray/tray_tuna").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
						});
				} else if (CurrentIngreident == "tuna") {

					AudioManager.instance.PlaySound ("solidinbowl");

					this.transform.Find ("cuttingboard/liquid/tuna").GetComponent<Image> ().DOFade (1f, 0.5f)
						.OnComplete (delegate {
							this.transform.Find ("tray/tray_olive").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
						});
				} else if (CurrentIngreident == "olive") {

					AudioManager.instance.PlaySound ("waterinbowl");

					this.transform.Find ("cuttingboard/liquid/olive").GetComponent<Image> ().DOFade (1f, 0.5f)
						.OnComplete (delegate {
							this.transform.Find ("cuttingboard/spatula").GetComponent<RectTransform> ().DOAnchorPosX (400f, 0.5f);
						});
				} else if (CurrentIngreident == "mixed") {

					AudioManager.instance.PlaySound ("ovencountdown");

					// The second fade starts at alpha 0, so it changes nothing visible and acts as
					// a delay: the oven sound plays about 2.1 seconds after the drop.
					this.transform.Find ("oven").GetComponent<Image> ().DOFade (0f,0.1f)
						.OnComplete (delegate {
							this.transform.Find ("oven").GetComponent<Image> ().DOFade (0f, 2f)
								.OnComplete (delegate {
									AudioManager.instance.PlaySound ("oven");
								});
						});

					// On completion after 2.5 seconds, cooking ends: the oven hides, the canvas
					// scaler switches to Shrink matching, and the finished plate appears at scale
					// 0.4 near the bottom.
					this.transform.Find ("oven/oven_close").GetComponent<Image> ().DOFade (1f, 2.5f)
						.SetEase (Ease.OutExpo)
						.OnComplete (delegate {
							begincook = false;
						
							this.transform.Find ("oven").gameObject.SetActive (false);
							GameObject.Find ("UIRoot").GetComponent<CanvasScaler> ().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;

							this.transform.parent.transform.Find ("eat_bg").gameObject.SetActive (true);
							this.transform.Find ("eat_bg").gameObject.SetActive (true);

							this.transform.Find ("plate_target").GetComponent<RectTransform> ().localScale = new Vector3 (0.4f, 0.4f, 0.4f);

							this.transform.Find ("plate_target").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, -153.5f);

							this.transform.Find ("plate_target").gameObject.SetActive (true);
						
							AudioManager.instance.PlaySound ("finishfood");

							this.transform.Find ("plate_target/completefood").GetComponent<Image> ().DOFade (1f, 1f)
								.OnComplete (delegate {

									// The particles show for one second, and the finished food's
									// collider is enabled only after its fade completes.
									StartCoroutine (ShowPartical (1f));
									this.transform.Find ("plate_target/completefood").GetComponent<BoxCollider2D> ().enabled = true;
								});
						});
				}
			}




		}
			
	}


	/// <summary>
	/// Shows the success particle object for the given number of seconds and then hides it; it is
	/// started once, when the finished food has faded in.
	/// </summary>
	IEnumerator ShowPartical(float time)
	{
		this.transform.Find ("plate_target/succeed_partical").gameObject.SetActive (true);
		yield return new WaitForSeconds (time);
		this.transform.Find ("plate_target/succeed_partical").gameObject.SetActive (false);
	}


}
