/*
 * Start-up animation page whose event handler stops the armature animation, fades the logo in, and
 * then replaces this page with UI_startscene.
 */
using UnityEngine;
using DragonBones;
using TinyTeam.UI;
using DG.Tweening;
using TinyTeam;
using UnityEngine.UI;

public class UI_startanimation : TTUIPage {
    private UnityArmatureComponent _mechaArmatureComp;
    public UI_startanimation () : base (UIType.Normal, UIMode.DoNothing, UICollider.None) {
        uiPath = "UIPrefab/StartAnimation";
    }
    public override void Awake (GameObject go) {

    }

    public override void Active () {
        
        base.Active ();
    }

    public override void Hide () {
        base.Hide ();
    }
    private void OnAnimationEventHandler (string type, EventObject eventObject) {
        _mechaArmatureComp.animation.Stop (null);
        // Fades to full opacity over 2 s after a 1 s delay; the second tween to the same alpha
        // works as a one-second hold before the page switch.
        transform.Find ("logo").GetComponent<Image> ().DOFade (1f, 2f).SetEase (Ease.InFlash).SetDelay (1f).OnComplete (() => {
            transform.Find ("logo").GetComponent<Image> ().DOFade (1, 1f).OnComplete (() => {
                Hide ();
                ShowPage<UI_startscene> ();
            });
        });

    }
}
