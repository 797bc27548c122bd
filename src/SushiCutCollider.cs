/*
 * On each trigger entry, plays a sound, hides its own parent and knife_cut, and fades in
 * seaweed_cut; it then hides its grandparent and shows inductioncooker.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SushiCutCollider : MonoBehaviour {

    float enterY, exitY;
    bool iscut = false;

    void OnTriggerEnter2D(Collider2D other) {
        AudioManager.instance.PlaySound("cutvegetables");
        transform.parent.gameObject.SetActive(false);
        //切海苔动画  
        this.transform.parent.parent.transform.Find("knife_cut").gameObject.SetActive(false);
        transform.parent.parent.transform.Find("seaweed_cut").GetComponent<Image>().DOFade(1f, 2f).OnComplete(()=> {
            transform.parent.parent.gameObject.SetActive(false);
            transform.parent.parent.parent.transform.Find("inductioncooker").gameObject.SetActive(true);
        });
        
    }

    void OnTriggerExit2D(Collider2D other) {
        
    }

    public bool GetCutSucceed() {
        // A cut counts only if vertical travel reaches 20 units; enter 100 and exit 115 differ by
        // 15, so it returns false.
        if (Mathf.Abs(exitY - enterY) < 20f) {
            return false;
        } else {
            return true;
        }
    }

}
