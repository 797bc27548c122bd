/*
 * Plays a spoon sound whenever a 2D trigger enters the bowl liquid. The first entry alone plays
 * the spatula's tween path and untags it so PotatoPieCon stops dragging it; when the path
 * finishes, the "mixed" layer fades in, then the board hides, the oven shows and the mixed tray
 * slides in.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PotatopieLiquidCollider : MonoBehaviour {

	private int fryNum;
	private bool isFirstSucceed = true;

	void OnTriggerEnter2D(Collider2D other)
	{
		AudioManager.instance.PlaySound ("spoon");



		if (isFirstSucceed) {
			isFirstSucceed = false;
			this.transform.parent.transform.Find ("spatula_con").GetComponent<DOTweenPath> ().DOPlay ();
			this.transform.parent.transform.Find ("spatula_con").gameObject.tag = "Untagged";

			this.transform.parent.transform.Find ("spatula_con").GetComponent<DOTweenPath> ().onComplete.AddListener (delegate {

				this.transform.parent.transform.Find ("spatula_con").gameObject.SetActive (false);

				this.transform.Find ("mixed").GetComponent<Image>().DOFade (1f, 1f)
					.OnComplete (delegate {
					
					this.transform.parent.gameObject.SetActive (false);
					this.transform.parent.transform.parent.transform.Find ("oven").gameObject.SetActive (true);

						this.transform.parent.transform.parent.transform.Find ("tray/tray_mixed").GetComponent<RectTransform> ().DOAnchorPos (new Vector2 (400f, -280f), 0.5f);
					});


			});
		}
	}
}
