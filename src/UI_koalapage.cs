/*
 * Slides a koala animation in from off screen on the right, bobs it up and down, and slides it out
 * to the left before hiding. Active passes the page data text to KoalaAnimationMan and clears
 * running tweens. It then places the koala and fades the propeller in, which turns on mouse
 * detection when the fade ends. Hide runs the exit slide and calls base.Hide only when that tween
 * completes.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using TinyTeam.UI;
using UnityEngine.UI;

public class UI_koalapage : TTUIPage {

    public UI_koalapage() : base(UIType.Normal, UIMode.DoNothing, UICollider.None)
    {
        uiPath = "UIPrefab/KoalaPage";
    }

    public override void Active()
    {
        if (data != null)
        {
            KoalaAnimationMan.instance.SetShowText(data.ToString());
        }
        // Kills running tweens without completing them, so a leftover exit or bobbing tween cannot
        // move the koala after it is repositioned.
        transform.Find("koalaAnimation").GetComponent<RectTransform>().DOKill(false);


        //set koala position
        transform.Find("koalaAnimation").GetComponent<RectTransform>().anchoredPosition = new Vector2(Screen.width + 200, Screen.height * 0.75f);

        base.Active();

        transform.Find("koalaAnimation/propeller").GetComponent<Image>().DOFade(1f, 0.5f)
            .OnComplete(() =>
            {
                // Mouse detection is enabled only after the half-second propeller fade finishes.
                KoalaAnimationMan.instance.SetDetectMouseButton(true);
            });

        // Moves in over 1.5 seconds to (-200, 50), then bobs between y 50 and 60 indefinitely.
        transform.Find("koalaAnimation").GetComponent<RectTransform>().DOAnchorPos(new Vector2(-200, 50), 1.5f)
            .OnComplete(() =>
            {

                transform.Find("koalaAnimation").GetComponent<RectTransform>().DOAnchorPosY(60, 1f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InSine)
                .OnComplete(() => {
                    
                });
            });
        
    }

    public override void Hide()
    {
        transform.Find("koalaAnimation").GetComponent<RectTransform>().DOKill(false);

        // Target x uses integer division; on a 1920-wide screen it is -1460.
        transform.Find("koalaAnimation").GetComponent<RectTransform>().DOAnchorPos(new Vector2(-Screen.width / 2 - 500, 0), 1f)
              .OnComplete(() =>
              {
                  // Because base.Hide is inside the callback, the page stays visible for the
                  // one-second exit slide.
                  base.Hide();
              });
    }


    IEnumerator WaitSomeSecond(float time)
    {
        yield return new WaitForSeconds(time);
    }

}
