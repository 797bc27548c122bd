/*
 * Trigger that performs the bread cut: when an object tagged "cook" enters, it plays the cut sound
 * and hides its parent. It then fades in the cut bread, swaps it for the ham, and slides the knife
 * back to x 410 for the next cut.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class HamBreadCollider : MonoBehaviour {
	
	float enterY = 0;
	float exitY = 0;
	bool iscut = false;
	void OnTriggerEnter2D(Collider2D other)
	{
		
		if (other.gameObject.tag == "cook") {


            AudioManager.instance.PlaySound("cutvegetables");


			transform.parent.gameObject.SetActive(false);

			transform.parent.transform.parent.transform.Find("knife_cut").gameObject.SetActive(false);
			// The knife is hidden and reset to (396, 0) before the next cut.
			transform.parent.transform.parent.transform.Find("knife_cut").GetComponent<RectTransform>().anchoredPosition = new Vector2(396,0);

			transform.parent.transform.parent.transform.Find("bread_cut").GetComponent<Image>().DOFade(1,1f).OnComplete(()=>{
				transform.parent.transform.parent.transform.Find("bread_cut").gameObject.SetActive(false);
				transform.parent.transform.parent.transform.Find("ham").gameObject.SetActive(true);

                transform.parent.transform.parent.transform.Find("knife").GetComponent<RectTransform>().DOAnchorPosX(410,0.5f);
			});
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		
		if (other.gameObject.tag == "cook") {
			
		
			
		}
	}

	public bool GetCutSucceed()
	{

		// Success needs at least 20 units of vertical travel between entry and exit, e.g. enter
		// 100 and exit 130 give 30 and return true.
		if (Mathf.Abs (exitY - enterY) < 20) {
			
			return false;
		}
		
		return true;

	}


}
