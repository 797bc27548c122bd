/*
 * Runs a step-by-step donut-making scene on a UI canvas. Each frame it spins a hint marker. While
 * the mouse is held, it drags the shared "ingredients" image and any "cook"-tagged object under
 * the pointer. Clicking a "tray"-tagged item loads that item's texture into the "ingredients"
 * image. Releasing the image within distanceThreshold of targetPos fades in the matching layer,
 * and DOTween OnComplete callbacks then slide the next tray item to RightDownPos, so items unlock
 * in a fixed chain from flour to starsugar. The press and release branches share
 * CurrentIngreident, isBottle, targetPos and begincook, and targetPos moves from cuttingboard to
 * oven to plate_target as stages finish.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
public class DonutCon : MonoBehaviour {
	/// <summary>
	/// Resources.Load appends the ingredient name to this prefix, so for example "flour" loads
	/// "Texture/CookGame/CountryFood/Donut/flour" from a Resources folder.
	/// </summary>
	string ingredientTexPath = "Texture/CookGame/CountryFood/Donut/";//材料图片存放路径
	Texture2D ingredientTex;//当前拖拽的食材图片
	/// <summary>
	/// Set when a tray item is clicked and read on mouse release to choose the completion branch;
	/// while it is still empty, a release near the target only hides the image and matches no
	/// branch.
	/// </summary>
	string CurrentIngreident = string.Empty;//当前是哪个食材
	/// <summary>
	/// Set in Start and cleared only in the final starsugar callback; once false, releases no
	/// longer deliver anything.
	/// </summary>
	bool begincook = false;
	/// <summary>
	/// Distance in anchored units, used both for the tilt while dragging and for the drop on
	/// release. For example, the image at (100,0) with the target at (0,0) is 100 away, and 100
	/// &lt; 150 counts as close.
	/// </summary>
	public int distanceThreshold = 150;//靠近目标点的开始倾倒材料
	/// <summary>
	/// This default is overwritten in Start by the anchored position of the "RightDownPos" child.
	/// </summary>
	Vector2 RightDownPos = new Vector2 (400, -280);
	/// <summary>
	/// Start sets this to the cutting board; the mixed and mold callbacks later move it to the oven
	/// and then to plate_target.
	/// </summary>
	Vector2 targetPos = Vector2.zero;//材料倒目标点
	/// <summary>
	/// When true, the dragged image tilts near the target. Flour, sugar, mixed and chocolate set it
	/// true, while spatula, egg, mold and starsugar set it false. Vanilla, salt, cornoil and
	/// colorsugar leave it as it was, so each keeps the value set by the item before it.
	/// </summary>
	bool isBottle = false;//是否瓶子
	/// <summary>
	/// Bounds on the local x in the cutting board's space for dragging spatula_con. The checks are
	/// strict, so a pointer at x = 40 or x = -60 leaves the spatula where it is.
	/// </summary>
	float spatulaMinX = -60;
	float spatulaMaxX = 30;
	/// <summary>
	/// Caches the drop and target positions before any input arrives, then starts the chain by
	/// sliding tray_flour to RightDownPos over 0.5 s.
	/// </summary>
	void Start(){
		begincook = true;
		RightDownPos = transform.Find ("RightDownPos").GetComponent<RectTransform> ().anchoredPosition;
		targetPos = transform.Find ("cuttingboard").GetComponent<RectTransform> ().anchoredPosition;
		transform.Find ("tray/tray_flour").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
	}
	void Update(){
		// Spins every frame whether or not a button is held; multiplying by deltaTime gives -45
		// degrees per second at any frame rate.
		transform.Find ("cuttingboard/rotatePoint").GetComponent<RectTransform> ().Rotate (new Vector3(0, 0, -45) * Time.deltaTime);
		if (Input.GetMouseButton (0)) {
			// Converts the screen point into this object's local space through Camera.main, so the
			// image follows the pointer only while it is active.
			if(transform.Find ("ingredients").gameObject.activeSelf){
				Vector2 localPos = Vector2.zero; 
				RectTransformUtility.ScreenPointToLocalPointInRectangle (GetComponent<RectTransform> (), Input.mousePosition, Camera.main, out localPos); 
				transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = localPos;
			}
			// A zero direction makes this a point test at the pointer's world position, so only
			// objects carrying 2D colliders can be picked.
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);  
			if (hit.collider != null) {  
				// Cook-tagged objects are positioned in their parent's local space so they sit
				// under the pointer.
				if(hit.collider.gameObject.tag=="cook"){  //点击处理
					if(hit.collider.gameObject.name!="spatula_con"){
						Vector2 localPos = Vector2.zero; 
						RectTransformUtility.ScreenPointToLocalPointInRectangle (hit.collider.transform.parent.GetComponent<RectTransform> (), Input.mousePosition, Camera.main, out localPos); 
						hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = localPos;
					}else{
						// Dragging the spatula hides the rotation hint and moves it only along x,
						// keeping its current y.
						hit.collider.gameObject.transform.parent.transform.Find("rotatePoint").gameObject.SetActive(false);
						Vector2 localPos = Vector2.zero; 
						RectTransformUtility.ScreenPointToLocalPointInRectangle (hit.collider.transform.parent.GetComponent<RectTransform> (), Input.mousePosition, Camera.main, out localPos); 
						if(localPos.x>spatulaMinX && localPos.x<spatulaMaxX){
							hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(localPos.x,hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
						}
					}
				}else if(hit.collider.gameObject.tag =="tray"){  //食物处理
					// This is a separate if, not part of the ingredient else-if chain. It places
					// spatula_con at (25,210,-10) and retags it "cook" so that later frames drag
					// it instead of repeating this setup. It also enables the liquid collider,
					// shows the hint again and hides the tray spatula, which removes its collider
					// from further hits.
					if(hit.collider.gameObject.name =="spatula"){
						transform.Find ("cuttingboard/spatula_con").GetComponent<RectTransform> ().anchoredPosition3D = new Vector3(25,210,-10);
						transform.Find ("cuttingboard/spatula_con").gameObject.SetActive(true);
						transform.Find ("cuttingboard/spatula_con").gameObject.tag = "cook";
						transform.Find("cuttingboard/liquid").GetComponent<BoxCollider2D>().enabled = true;
						hit.collider.gameObject.SetActive(false);
						transform.Find ("cuttingboard/rotatePoint").gameObject.SetActive(true);
						isBottle = false;
					}
					// Every ingredient branch follows one pattern. It loads the texture and builds
					// a sprite over the whole texture with a centred pivot, sizes the image and
					// its collider to the texture's pixels, then shows the image at RightDownPos
					// and hides the tray item so the click fires once. If the texture is missing,
					// ingredientTex is null and the next line throws.
					if(hit.collider.gameObject.name == "flour"){
						CurrentIngreident = "flour";
						ingredientTex = Resources.Load (ingredientTexPath+"flour") as Texture2D;
						transform.Find ("ingredients").GetComponent<Image>().sprite = Sprite.Create( ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(.5f, .5f));
						transform.Find ("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").gameObject.SetActive(true);
						// This overrides the pointer-follow done earlier in the same frame; from
						// the next frame the image tracks the pointer.
						transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = RightDownPos;
						transform.Find ("tray/tray_flour").gameObject.SetActive(false);
						isBottle = true;
					}else if (hit.collider.gameObject.name == "vanilla"){
						CurrentIngreident = "vanilla";
						ingredientTex = Resources.Load (ingredientTexPath+"vanilla") as Texture2D;
						transform.Find ("ingredients").GetComponent<Image>().sprite = Sprite.Create( ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(.5f, .5f));
						transform.Find ("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").gameObject.SetActive(true);
						transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = RightDownPos;
						transform.Find ("tray/tray_vanilla").gameObject.SetActive(false);
					}else if (hit.collider.gameObject.name == "egg"){
						CurrentIngreident = "egg";
						ingredientTex = Resources.Load (ingredientTexPath+"egg") as Texture2D;
						transform.Find ("ingredients").GetComponent<Image>().sprite = Sprite.Create( ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(.5f, .5f));
						transform.Find ("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").gameObject.SetActive(true);
						transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = RightDownPos;
						transform.Find ("tray/tray_egg").gameObject.SetActive(false);
						isBottle = false;
					}else if (hit.collider.gameObject.name == "sugar"){
						CurrentIngreident = "sugar";
						ingredientTex = Resources.Load (ingredientTexPath+"sugar") as Texture2D;
						transform.Find ("ingredients").GetComponent<Image>().sprite = Sprite.Create( ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(.5f, .5f));
						transform.Find ("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").gameObject.SetActive(true);
						transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = RightDownPos;
						transform.Find ("tray/tray_sugar").gameObject.SetActive(false);
						isBottle = true;
					}else if (hit.collider.gameObject.name == "salt"){
						CurrentIngreident = "salt";
						ingredientTex = Resources.Load (ingredientTexPath+"salt") as Texture2D;
						transform.Find ("ingredients").GetComponent<Image>().sprite = Sprite.Create( ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(.5f, .5f));
						transform.Find ("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").gameObject.SetActive(true);
						transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = RightDownPos;
						transform.Find ("tray/tray_salt").gameObject.SetActive(false);
					}else if (hit.collider.gameObject.name == "cornoil"){
						CurrentIngreident = "cornoil";
						ingredientTex = Resources.Load (ingredientTexPath+"cornoil") as Texture2D;
						transform.Find ("ingredients").GetComponent<Image>().sprite = Sprite.Create( ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(.5f, .5f));
						transform.Find ("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").gameObject.SetActive(true);
						transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = RightDownPos;
						transform.Find ("tray/tray_cornoil").gameObject.SetActive(false);
					}else if (hit.collider.gameObject.name == "mixed"){
						CurrentIngreident = "mixed";
						ingredientTex = Resources.Load (ingredientTexPath+"mixed") as Texture2D;
						transform.Find ("ingredients").GetComponent<Image>().sprite = Sprite.Create( ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(.5f, .5f));
						transform.Find ("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").gameObject.SetActive(true);
						transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = RightDownPos;
						transform.Find ("tray/tray_mixed").gameObject.SetActive(false);
						isBottle = true;
					}else if (hit.collider.gameObject.name == "mold"){
						CurrentIngreident = "mold";
						ingredientTex = Resources.Load (ingredientTexPath+"mold") as Texture2D;
						transform.Find ("ingredients").GetComponent<Image>().sprite = Sprite.Create( ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(.5f, .5f));
						transform.Find ("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").gameObject.SetActive(true);
						transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = RightDownPos;
						transform.Find ("tray/tray_mold").gameObject.SetActive(false);
						isBottle = false;
					}else if (hit.collider.gameObject.name == "chocolate"){
						CurrentIngreident = "chocolate";
						ingredientTex = Resources.Load (ingredientTexPath+"chocolate") as Texture2D;
						transform.Find ("ingredients").GetComponent<Image>().sprite = Sprite.Create( ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(.5f, .5f));
						transform.Find ("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").gameObject.SetActive(true);
						transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = RightDownPos;
						transform.Find ("tray/tray_chocolate").gameObject.SetActive(false);
						isBottle = true;
					}else if (hit.collider.gameObject.name == "colorsugar"){
						CurrentIngreident = "colorsugar";
						ingredientTex = Resources.Load (ingredientTexPath+"colorsugar") as Texture2D;
						transform.Find ("ingredients").GetComponent<Image>().sprite = Sprite.Create( ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(.5f, .5f));
						transform.Find ("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").gameObject.SetActive(true);
						transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = RightDownPos;
						transform.Find ("tray/tray_colorsugar").gameObject.SetActive(false);
					}else if (hit.collider.gameObject.name == "starsugar"){
						CurrentIngreident = "starsugar";
						ingredientTex = Resources.Load (ingredientTexPath+"starsugar") as Texture2D;
						transform.Find ("ingredients").GetComponent<Image>().sprite = Sprite.Create( ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(.5f, .5f));
						transform.Find ("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find ("ingredients").gameObject.SetActive(true);
						transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = RightDownPos;
						transform.Find ("tray/tray_starsugar").gameObject.SetActive(false);
					}
				} 
			} 
			// Runs on every held frame, even when the image is hidden. A bottle is tilted 100
			// degrees and lifted 30 units. Because the next frame first snaps the image back to
			// the pointer, it ends up 30 above the pointer rather than drifting upward.
			if(Vector2.Distance(transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition,targetPos) < distanceThreshold){//倾倒动画
				if(isBottle){
					transform.Find ("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 100);
					transform.Find ("ingredients").GetComponent<RectTransform>().anchoredPosition = transform.Find ("ingredients").GetComponent<RectTransform>().anchoredPosition + new Vector2(0, 30);
				}
			}else{
				// Moving out of range undoes the tilt, including the one left over from the
				// previous drop.
				transform.Find ("ingredients").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
			}
		}
		if (Input.GetMouseButtonUp (0)) {
			// A drop is accepted only while cooking and within range. The image is hidden and sent
			// back to RightDownPos, so a second release without a new pick measures from
			// RightDownPos.
			if(begincook && Vector2.Distance(transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition,targetPos) < distanceThreshold) {
				transform.Find ("ingredients").gameObject.SetActive(false);
				transform.Find ("ingredients").GetComponent<RectTransform> ().anchoredPosition = RightDownPos;
				// Each branch plays a sound and fades its layer to full alpha over 0.5 s; only
				// when that fade completes does the next tray item slide in, which keeps the order
				// fixed.
				if(CurrentIngreident=="flour"){
					AudioManager.instance.PlaySound("solidinbowl");
					transform.Find("cuttingboard/liquid/flour").GetComponent<Image>().DOFade(1,0.5f).OnComplete(delegate(){
						transform.Find ("tray/tray_vanilla").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
					});
				}else if(CurrentIngreident=="vanilla"){
					AudioManager.instance.PlaySound("waterinbowl");
					transform.Find("cuttingboard/liquid/vanilla").GetComponent<Image>().DOFade(1,0.5f).OnComplete(delegate(){
						transform.Find ("tray/tray_egg").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
					});
				}else if(CurrentIngreident=="egg"){
					AudioManager.instance.PlaySound("egg");
					transform.Find("cuttingboard/liquid/egg").GetComponent<Image>().DOFade(1,0.5f).OnComplete(delegate(){
						transform.Find ("tray/tray_sugar").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
					});
				}else if(CurrentIngreident=="sugar"){
					AudioManager.instance.PlaySound("solidinbowl");
					transform.Find("cuttingboard/liquid/sugar").GetComponent<Image>().DOFade(1,0.5f).OnComplete(delegate(){
						transform.Find ("tray/tray_salt").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
					});
				}else if(CurrentIngreident=="salt"){
					AudioManager.instance.PlaySound("solidinbowl");
					transform.Find("cuttingboard/liquid/salt").GetComponent<Image>().DOFade(1,0.5f).OnComplete(delegate(){
						transform.Find ("tray/tray_cornoil").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
					});
				}else if(CurrentIngreident=="cornoil"){
					AudioManager.instance.PlaySound("waterinbowl");
					transform.Find("cuttingboard/liquid/cornoil").GetComponent<Image>().DOFade(1,0.5f).OnComplete(delegate(){
						// Instead of another tray item, cornoil's completion tweens the spatula's
						// x to 420 to bring it into reach.
						transform.Find("cuttingboard/spatula").GetComponent<RectTransform> ().DOAnchorPosX (420, 0.5f);//出现搅拌棒
					});
				}else if(CurrentIngreident=="mixed"){
					AudioManager.instance.PlaySound("waterinbowl");
					// After the batter layer appears, the cutting board is swapped for the oven,
					// the drop target moves to the oven and the mold tray slides in.
					transform.Find("cuttingboard/mold_finish").GetComponent<Image>().DOFade(1,0.5f).OnComplete(delegate(){
						transform.Find("cuttingboard").gameObject.SetActive(false);
						transform.Find("oven").gameObject.SetActive(true);
						transform.Find ("tray/tray_mold").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
						targetPos = transform.Find("oven").GetComponent<RectTransform>().anchoredPosition;
					});
				}else if(CurrentIngreident=="mold"){
					AudioManager.instance.PlaySound("ovencountdown");
					// This fades to 0 over 0.1 s and then to 0 again over 2 s, so after the first
					// tween the alpha stays 0 and the pair acts as a 2.1 s delay before the oven
					// sound.
					transform.Find("oven").GetComponent<Image>().DOFade(0,0.1f).OnComplete(delegate(){
						transform.Find("oven").GetComponent<Image>().DOFade(0,2f).OnComplete(delegate(){
							AudioManager.instance.PlaySound("oven");
						});
					});
					// This runs alongside the delay chain. When the 2.5 s fade finishes, the oven
					// is hidden, plate_target becomes the new drop target and the chocolate tray
					// slides in.
					transform.Find("oven/oven_close").GetComponent<Image>().DOFade(1,2.5f).SetEase(Ease.OutExpo).OnComplete(delegate(){
						transform.Find("oven").gameObject.SetActive(false);
						transform.Find("plate_target").gameObject.SetActive(true);
						targetPos = transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition;
						transform.Find ("tray/tray_chocolate").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
					});
				}else if(CurrentIngreident=="chocolate"){
					AudioManager.instance.PlaySound("waterinbowl");
					transform.Find("plate_target/completefood/chocolate").GetComponent<Image>().DOFade(1,0.5f).OnComplete(delegate(){
						transform.Find ("tray/tray_colorsugar").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
					});
				}else if(CurrentIngreident=="colorsugar"){
					AudioManager.instance.PlaySound("solidinbowl");
					transform.Find("plate_target/completefood/colorsugar").GetComponent<Image>().DOFade(1,0.5f).OnComplete(delegate(){
						transform.Find ("tray/tray_starsugar").GetComponent<RectTransform> ().DOAnchorPos (RightDownPos, 0.5f);
					});
				}else if(CurrentIngreident=="starsugar"){
					AudioManager.instance.PlaySound("solidinbowl");
					// Cleared at once so later held frames do not tilt the image while the final
					// fade runs.
					isBottle = false;
					// The final stage. After the 2.5 s fade, cooking stops and the screen switches
					// to the eating view. The plate is scaled to 0.4 and placed at (0,-153.5) so
					// it fits that view.
					transform.Find("plate_target/completefood/starsugar").GetComponent<Image>().DOFade(1,2.5f).SetEase(Ease.OutExpo).OnComplete(delegate(){
						begincook = false;
						// GameObject.Find matches by name and finds only an active object called
						// "UIRoot"; switching to Shrink changes how the canvas scales to the
						// screen.
						GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;
						// Two different eat_bg objects are shown: one that is a sibling of this
						// object and one that is its child.
						transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
						transform.Find("eat_bg").gameObject.SetActive(true);
						transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f,0.4f,0.4f);
						transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-153.5f);
						AudioManager.instance.PlaySound("finishfood");
						// The particles start and the finished food's collider is enabled only
						// after this 1 s fade completes.
						transform.Find("plate_target/completefood").GetComponent<Image>().DOFade(1,1f).OnComplete(delegate(){
							StartCoroutine(ShowPartical(1f));
							transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled = true;
						});

					});
				}
			}
		} 
	}
// 特效
	IEnumerator ShowPartical(float time){
		// Shows the particle object, waits the given scaled seconds and hides it again. The
		// coroutine runs on this component, so deactivating its GameObject stops it before the
		// hide and leaves the particles showing.
		transform.Find("plate_target/succeed_partical").gameObject.SetActive(true);
		yield return new WaitForSeconds(time);
		transform.Find("plate_target/succeed_partical").gameObject.SetActive(false);
	}
}
