/*
 * When a "cook"-tagged collider enters this trigger, plays the cut sound, hides its parent and
 * knife_cut, fades in cheese_cut, then hides the grandparent, shows the oven and slides the cheese
 * tray to x 410.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class cheesecutCollider : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.tag=="cook"){
			AudioManager.instance.PlaySound("cutvegetables");
			transform.parent.gameObject.SetActive(false);
			transform.parent.parent.transform.Find("knife_cut").gameObject.SetActive(false);
			transform.parent.parent.transform.Find("cheese_cut").GetComponent<Image>().DOFade(1,1).OnComplete(()=>{
				transform.parent.parent.gameObject.SetActive(false);
				transform.parent.parent.parent.transform.Find("oven").gameObject.SetActive(true);
				transform.parent.parent.parent.transform.Find("tray/tray_cheese").GetComponent<RectTransform>().DOAnchorPosX(410,.5f);
			});

		}
	}
}
