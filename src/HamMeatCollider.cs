/*
 * Finishes the ham cut on any trigger entry, whatever the other object's tag. It plays the cut
 * sound, hides its parent and the knife, and fades in the cut ham over 2.5 s. After that it hides
 * the board, switches the root canvas scaler to Expand, shows the eating background and the plate,
 * and fades in the finished food. The food is then tagged "cook" with its collider enabled so it
 * can be dragged.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class HamMeatCollider : MonoBehaviour {
	
	float enterY = 0;
	float exitY = 0;
	bool iscut = false;
	void OnTriggerEnter2D(Collider2D other)
	{
		


            AudioManager.instance.PlaySound("cutvegetables");

			transform.parent.gameObject.SetActive(false);
			
			transform.parent.transform.parent.transform.Find("knife_cut").gameObject.SetActive(false);

			transform.parent.transform.parent.transform.Find("ham_cut").GetComponent<Image>().DOFade(1,2.5f).SetEase(Ease.Linear).OnComplete(()=>{
				transform.parent.transform.parent.gameObject.SetActive(false);
				GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
				// eat_bg is activated under both the fourth and the third ancestor of this object.
				transform.parent.transform.parent.transform.parent.transform.parent.Find("eat_bg").gameObject.SetActive(true);
				transform.parent.transform.parent.transform.parent.Find("eat_bg").gameObject.SetActive(true);
				transform.parent.transform.parent.transform.parent.transform.Find("plate_target").GetComponent<RectTransform>().localScale = new Vector3(0.4f,0.4f,0.4f);
				transform.parent.transform.parent.transform.parent.transform.Find("plate_target").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f,-153.5f); 
				transform.parent.transform.parent.transform.parent.transform.Find("plate_target").gameObject.SetActive(true);
				AudioManager.instance.PlaySound ("finishfood");
				// The success particles stay on only until the 1.5 s food fade completes.
				transform.parent.transform.parent.transform.parent.transform.Find("plate_target/succeed_partical").gameObject.SetActive(true);
				transform.parent.transform.parent.transform.parent.transform.Find("plate_target/completefood").GetComponent<Image>().DOFade(1,1.5f).OnComplete(()=>{
					
					transform.parent.transform.parent.transform.parent.transform.Find("plate_target/succeed_partical").gameObject.SetActive(false);
					transform.parent.transform.parent.transform.parent.transform.Find("plate_target/completefood").GetComponent<BoxCollider2D>().enabled = true;
					transform.parent.transform.parent.transform.parent.transform.Find("plate_target/completefood").gameObject.tag = "cook";
				});
			});
		
	}
	


}
