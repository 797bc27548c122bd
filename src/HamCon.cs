/*
 * Drives the cutting step on the board: Start slides the knife in. While the button is held,
 * objects tagged "cook" follow the pointer, and clicking the tray knife turns on the draggable
 * knife_cut and reveals the next cut line.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class HamCon : MonoBehaviour {

	bool begincook = false;

	// Use this for initialization
	void Start () {


		transform.Find ("cuttingboard/knife").GetComponent<RectTransform>().DOAnchorPosX(410,1f);

		begincook = true;
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButton (0)) {

			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
			if (hit.collider != null) {
				if(hit.collider.gameObject.tag == "cook")
				{

					Vector2 targetPos = Vector2.zero;
					// The pointer is converted into the dragged object's parent space so its
					// anchoredPosition lands under the cursor.
					RectTransformUtility.ScreenPointToLocalPointInRectangle (hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out targetPos);
					hit.collider.gameObject.GetComponent<RectTransform> ().anchoredPosition = targetPos;
				}

				if(hit.collider.gameObject.tag == "tray")
				{


					if(hit.collider.gameObject.name == "knife")

					{

						// Tagging knife_cut "cook" lets the branch above drag it; the tray knife
						// is then moved to (1007, -64).
						transform.Find("cuttingboard/knife_cut").gameObject.tag = "cook";

						hit.collider.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(1007,-64);

						transform.Find("cuttingboard/knife_cut").gameObject.SetActive(true);

						// While the bread object is active its line is revealed; otherwise the ham
						// line is.
						if(transform.Find ("cuttingboard/bread").gameObject.activeSelf)
						{
							transform.Find("cuttingboard/bread/line").GetComponent<Image>().DOFade(1,1f).OnComplete(()=>{

								// The collider is enabled only after the 1 s fade, so a cut cannot
								// register earlier.
								transform.Find("cuttingboard/bread/line").GetComponent<BoxCollider2D>().enabled = true;

							});
						}


						else
						{
							transform.Find("cuttingboard/ham/line").GetComponent<Image>().DOFade(1,1f).OnComplete(()=>{
								transform.Find("cuttingboard/ham/line").GetComponent<BoxCollider2D>().enabled = true;
								// Clearing the flag marks the last line as reached.
								begincook = false;

							});
						}
					}

				}


			}
			
		}
		
	}
}
