/*
 * Runs a waffle-plating minigame driven by button clicks and per-frame mouse polling. A plate
 * button copies its waffle sprite onto plate_target, fades it in, then slides the honey tray to
 * RightDownPos. In Update, picking a tray item loads its texture into the shared "ingredients"
 * image, and holding the mouse drags that image. Releasing it near targetPos fades in that topping
 * layer and slides the next tray in: honey, cream, strawberry, blueberry. The blueberry step shows
 * the eating scene, makes the finished plate draggable and clears begincook so later releases do
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;

public class Waffles  : MonoBehaviour
{
	/// <summary>
	/// Currently loaded topping texture; the cream, strawberry and blueberry picks unload the
	/// previous one before loading their own.
	/// </summary>
	private Texture2D ingredientTex;//食材图
	/// <summary>
	/// Set true in Start and false once the blueberry step completes; the release handling in
	/// Update only runs while it is true.
	/// </summary>
	private bool begincook;//防止多次点击
	/// <summary>
	/// Prefix passed to Resources.Load; the topping name is appended, as in ingredientTexPath +
	/// "cream".
	/// </summary>
	private string ingredientTexPath = "Texture/CookGame/CountryFood/Waffles/";
	//用于计算
	private string CurrentIngreident = string.Empty;
	/// <summary>
	/// Maximum distance between the ingredients image and targetPos that counts as a drop, e.g. 150
	/// away is accepted and 250 is not.
	/// </summary>
	public int distanceThreshold = 200;
	/// <summary>
	/// Overwritten in Start from the RightDownPos child; it is both where trays slide to and where
	/// the ingredients image is parked.
	/// </summary>
	private Vector2 RightDownPos = new Vector2(510f,-250f);
	private Vector2 initializedPos = Vector2.zero;
	/// <summary>
	/// Drop target, read from plate_target in Start.
	/// </summary>
	private Vector2 targetPos = Vector2.zero;

	void Start()
	{
		begincook = true;
		// Both positions are read before any listener or drop can use them, so the scene's marker
		// objects decide them.
		targetPos = transform.Find ("plate_target").GetComponent<RectTransform> ().anchoredPosition;
		RightDownPos = transform.Find ("RightDownPos").GetComponent<RectTransform> ().anchoredPosition;
		// Each of the three plate buttons uses the same steps and differs only in which waffle
		// sprite it copies.
		transform.Find ("Btn_plate/plate_square").GetComponent<Button>().onClick.AddListener(()=>
			{
				AudioManager.instance.PlaySound("solidinbowl");
				transform.Find ("plate_target/completefood").GetComponent<Image> ().sprite = transform.Find ("Btn_plate/plate_square/waffles").GetComponent<Image> ().sprite;
				transform.Find ("plate_target").gameObject.SetActive (true);
				// The honey tray only starts sliding after the one-second fade finishes, which
				// begins the topping sequence.
				transform.Find ("plate_target/completefood").GetComponent<Image> ().DOFade(1f,1.0f).OnComplete(()=>
					{
						transform.Find("tray/tray_honey").GetComponent<RectTransform>().DOAnchorPos(RightDownPos,0.5f);
					});
				// All three buttons are hidden so only one plate shape can be chosen.
				transform.Find ("Btn_plate/plate_square").gameObject.SetActive(false);
				transform.Find ("Btn_plate/plate_heart").gameObject.SetActive(false);
			transform.Find ("Btn_plate/plate_circle").gameObject.SetActive(false);
		});
	// Same steps as the square plate, using the heart waffle sprite.
	transform.Find("Btn_plate/plate_heart").GetComponent<Button>().onClick.AddListener(()=>
		{
				AudioManager.instance.PlaySound("solidinbowl");
				transform.Find ("plate_target/completefood").GetComponent<Image> ().sprite = transform.Find ("Btn_plate/plate_heart/waffles").GetComponent<Image> ().sprite;
				transform.Find ("plate_target").gameObject.SetActive (true);
				transform.Find ("plate_target/completefood").GetComponent<Image> ().DOFade(1f,1.0f).OnComplete(()=>
					{
						transform.Find("tray/tray_honey").GetComponent<RectTransform>().DOAnchorPos(RightDownPos,0.5f);
					});
				transform.Find ("Btn_plate/plate_square").gameObject.SetActive(false);
				transform.Find ("Btn_plate/plate_heart").gameObject.SetActive(false);
			transform.Find ("Btn_plate/plate_circle").gameObject.SetActive(false);
		});
	// Same steps as the square plate, using the circle waffle sprite.
	transform.Find("Btn_plate/plate_circle").GetComponent<Button>().onClick.AddListener(()=>
		{
				AudioManager.instance.PlaySound("solidinbowl");
				transform.Find ("plate_target/completefood").GetComponent<Image> ().sprite = transform.Find ("Btn_plate/plate_circle/waffles").GetComponent<Image> ().sprite;
				transform.Find ("plate_target").gameObject.SetActive (true);
				transform.Find ("plate_target/completefood").GetComponent<Image> ().DOFade(1f,1.0f).OnComplete(()=>
					{
						transform.Find("tray/tray_honey").GetComponent<RectTransform>().DOAnchorPos(RightDownPos,0.5f);
					});
				transform.Find ("Btn_plate/plate_square").gameObject.SetActive(false);
				transform.Find ("Btn_plate/plate_heart").gameObject.SetActive(false);
			transform.Find ("Btn_plate/plate_circle").gameObject.SetActive(false);
		});

	}

	/// <summary>
	/// Dragging and dropping are polled each frame from mouse state rather than handled through UI
	/// events.
	/// </summary>
	void Update()
	{
		//拖动食材

		if (Input.GetMouseButton(0))
		{		
			//根据鼠标位置移动食材
			if(transform.Find("ingredients").gameObject.activeSelf)
			{
				// The mouse is converted to a local point in this object's rect, so while the
				// button is held the active ingredients image follows the cursor.
				Vector2 pos = Vector2.zero;

				RectTransformUtility.ScreenPointToLocalPointInRectangle(
					GetComponent<RectTransform>(),
					Input.mousePosition,
					Camera.main,
					out pos);
				
				transform.Find ("ingredients").GetComponent<RectTransform>().anchoredPosition = pos;
			}

			// A zero-direction 2D raycast acts as a point test at the mouse's world position and
			// returns the collider under it.
			RaycastHit2D hit;
			//ScreenPointToRay函数可以将相机平面点击的位置往摄像机正方向转换成射线，射线上第一个碰撞的物体就是被点击的物体
			if((hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero)).collider != null)
			{
				// Only the finished plate's completefood gets this tag, after the blueberry step,
				// so this branch drags it within its parent's rect.
				if(hit.collider.gameObject.tag == "cook")
				{
					Vector2 dragPos = Vector2.zero;
					/// <summary>
					/// 当对UGUI进行事件处理时（UGUI的射线检测目前只能用于UI界面，对3D模型无检测，主要用于处理UI上的事件），若要获取触发事件的屏幕坐标点在其父物体对应RectTransform中的位置,
					/// 可用RectTransform提供的RectTransformUtility.ScreenPointToLocalPointInRectangle()方法进行获取。
					RectTransformUtility.ScreenPointToLocalPointInRectangle(
						hit.collider.transform.parent.GetComponent<RectTransform>(),
						Input.mousePosition,
						Camera.main,
						out dragPos);
					// RectTransformUtility这个类还是有很多方便的处理RectTransform的方法
					hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = dragPos; 
				}
				else if(hit.collider.gameObject.tag == "tray")
				{
					// The picked tray object is deactivated right after its texture is loaded, so
					// it cannot be picked again.
					if(hit.collider.gameObject.name == "honey")
					{
						CurrentIngreident = "honey";//选中需要装载的食材
						ingredientTex = Resources.Load(ingredientTexPath + "honey") as Texture2D;
						// The sprite covers the whole texture with a centred pivot; the rect and
						// collider are then sized to the texture's pixels, so a 120x80 texture
						// gives a 120x80 image and hit box.
						transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
						transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
						//设置BoxCollider2D的大小
						transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find("ingredients").gameObject.SetActive(true);
						// The image starts at RightDownPos; on the next held frame the drag code
						// above moves it to the cursor.
						transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
						transform.Find("tray/tray_honey").gameObject.SetActive(false);
					}
					else if(hit.collider.gameObject.name == "cream")
					{
						CurrentIngreident = "cream";//选中需要装载的食材
						// Unloads the honey texture before loading cream; honey has nothing to
						// unload because it is the first pick.
						Resources.UnloadAsset (ingredientTex);
						ingredientTex = Resources.Load(ingredientTexPath + "cream") as Texture2D;
						transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
						transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
						//设置BoxCollider2D的大小
						transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find("ingredients").gameObject.SetActive(true);
						transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
						transform.Find("tray/tray_cream").gameObject.SetActive(false);
					}
					else if(hit.collider.gameObject.name == "strawberry")
					{
						CurrentIngreident = "strawberry";//选中需要装载的食材
						Resources.UnloadAsset (ingredientTex);
						ingredientTex = Resources.Load(ingredientTexPath + "strawberry") as Texture2D;
						transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
						transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
						//设置BoxCollider2D的大小
						transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find("ingredients").gameObject.SetActive(true);
						transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
						transform.Find("tray/tray_strawberry").gameObject.SetActive(false);
					}
					else if(hit.collider.gameObject.name == "blueberry")
					{
						CurrentIngreident = "blueberry";//选中需要装载的食材
						Resources.UnloadAsset (ingredientTex);
						ingredientTex = Resources.Load(ingredientTexPath + "blueberry") as Texture2D;
						transform.Find("ingredients").GetComponent<Image>().sprite = Sprite.Create(ingredientTex, new Rect(0, 0, ingredientTex.width, ingredientTex.height), new Vector2(0.5f, 0.5f));
						transform.Find("ingredients").GetComponent<RectTransform>().sizeDelta = new Vector2(ingredientTex.width, ingredientTex.height);
						//设置BoxCollider2D的大小
						transform.Find("ingredients").GetComponent<BoxCollider2D>().size = new Vector2(ingredientTex.width, ingredientTex.height);
						transform.Find("ingredients").gameObject.SetActive(true);
						transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
						transform.Find("tray/tray_blueberry").gameObject.SetActive(false);
					}
				}	
			}
		}
		//放下食材
		if (Input.GetMouseButtonUp(0) && begincook)
		{
			//判断食材是否需要放到锅里面的位置，若是没有，则回到原来的位置，若是可以，则食材放入锅中，更新食材对话，判断食材是否放置完成
			{
				// When the image is not within the threshold, no branch runs and it stays where it
				// was released.
				if (Vector2.Distance(transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition, targetPos) < distanceThreshold)
				{
					// Hiding and parking the image readies it for the next pick.
					transform.Find("ingredients").gameObject.SetActive(false);
					transform.Find("ingredients").GetComponent<RectTransform>().anchoredPosition = RightDownPos;
					if(CurrentIngreident == "honey")
					{
						AudioManager.instance.PlaySound("waterinbowl");
						// Each layer fades in over 0.5 seconds, then slides in the tray for the
						// next topping.
						transform.Find ("plate_target/completefood/honey").GetComponent<Image> ().DOFade (1f, 0.5f).OnComplete (() => {
							transform.Find("tray/tray_cream").GetComponent<RectTransform>().DOAnchorPos(RightDownPos,0.5f);
						});
					}
					else if(CurrentIngreident == "cream")
					{
						AudioManager.instance.PlaySound("solidinbowl");
						transform.Find ("plate_target/completefood/cream").GetComponent<Image> ().DOFade (1f, 0.5f).OnComplete (() => {
							transform.Find("tray/tray_strawberry").GetComponent<RectTransform>().DOAnchorPos(RightDownPos,0.5f);
						});
					}
					else if(CurrentIngreident == "strawberry")
					{
						AudioManager.instance.PlaySound("solidinbowl");
						transform.Find ("plate_target/completefood/strawberry").GetComponent<Image> ().DOFade (1f, 0.5f).OnComplete (() => {
							transform.Find("tray/tray_blueberry").GetComponent<RectTransform>().DOAnchorPos(RightDownPos,0.5f);
						});
					}
					else if(CurrentIngreident == "blueberry")
					{
						AudioManager.instance.PlaySound("solidinbowl");
						// Blueberry is the last layer, with a longer 2.5-second ease-out fade
						// before the finish steps run.
						transform.Find ("plate_target/completefood/blueberry").GetComponent<Image> ().DOFade (1f, 2.5f).SetEase(Ease.OutExpo).OnComplete (() => {
							AudioManager.instance.PlaySound("finishfood");
							// Switches the UIRoot scaler to Shrink for the eating scene.
							GameObject.Find ("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;
							transform.parent.transform.Find("eat_bg").gameObject.SetActive(true);
							transform.Find("eat_bg").gameObject.SetActive(true);
							// The plate is shrunk to 0.4 and moved to a fixed spot in the eating
							// scene.
							transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f,0.4f,0.4f);
							transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f,-153.5f);
							StartCoroutine (ShowPartical(1.0f));
							// With the collider enabled and the "cook" tag set, the drag branch in
							// Update can now move the finished plate.
							transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled = true;
							transform.Find("plate_target/completefood").gameObject.tag = "cook";
							// Stops all further release handling; dragging still works because it
							// does not check this flag.
							begincook = false;
							});
					}
				}
			}
			
	}
	}
	/// <summary>
	/// Shows the success particles, waits the given seconds of scaled game time, then hides them
	/// again.
	/// </summary>
	IEnumerator ShowPartical(float time)
	{
		transform.Find ("plate_target/succeed_partical").gameObject.SetActive (true);
		yield return new WaitForSeconds (time);
		transform.Find ("plate_target/succeed_partical").gameObject.SetActive (false);
	}
}
