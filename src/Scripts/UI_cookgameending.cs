/*
 * Plays the game-completion animation. It shows a native ad over the middle of the screen, plays a
 * completion sound and slides the kolafly object to x = -1100 over 5 seconds. When the slide ends,
 * the page data picks which game to leave, and then the page hides, which moves the object back
 * and removes the ad.
 */
using DG.Tweening;
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.UI;

public class UI_cookgameending : TTUIPage
{
    string EndGameName = string.Empty;

    public UI_cookgameending() : base(UIType.Fixed, UIMode.DoNothing, UICollider.None)
    {
        uiPath = "UIPrefab/EatGameEndingAnimation";
    }

    public override void Active()
    {
		// The ad rectangle covers the middle half of the screen. On 1920x1080 it starts at (480,
		// 270) and is 960 by 540.
		ADManager.instance.ShowNativeAd2("levelup", new Rect(Screen.width / 4f, Screen.height / 4f, Screen.width / 2f, Screen.height / 2f));
        if (data != null)
        {
            EndGameName = data.ToString();
        }

        base.Active();
        AudioManager.instance.PlayOtherSound("gamecomplete");

        transform.Find("kolafly").DOLocalMoveX(-1100, 5f).OnComplete(() =>
        {
            if (EndGameName == "CountryGame")
            {
                BackButtonImageCon.instance.SetbackButtonShowOrHide(true);
                BackButtonImageCon.instance.SetDressUpButtonShowOrHide(true);
                // Walks up two parents to reach the UI root. It then re-enables the country game's
                // return button and hides that game inside the country main page.
                transform.parent.transform.parent.transform.Find("NormalRoot/CountryMain(Clone)/CountryGame/btn_return").gameObject.SetActive(true);
                transform.parent.transform.parent.transform.Find("NormalRoot/CountryMain(Clone)/CountryGame").gameObject.SetActive(false);
                TTUIPage.ShowPage<UI_countrymain>();
            }
            else if (EndGameName == "BoyDressGame")
            {
                TTUIPage.ClosePage<UI_boydressupgame>();
                BackButtonImageCon.instance.SetbackButtonShowOrHide(true);
                BackButtonImageCon.instance.SetDressUpButtonShowOrHide(true);
            }
            else if (EndGameName == "GirlDressGame")
            {
                TTUIPage.ClosePage<UI_girldressupgame>();
                BackButtonImageCon.instance.SetbackButtonShowOrHide(true);
                BackButtonImageCon.instance.SetDressUpButtonShowOrHide(true);
            }
            Hide();

        });
    }

    public override void Hide()
    {
        // Snaps the object to x = 1200 within 0.1 seconds, so the next showing starts its slide
        // from that side.
        transform.Find("kolafly").DOLocalMoveX(1200, 0.1f);
        base.Hide();
        AudioManager.instance.PlayBG(false);
        ADManager.instance.HideNativeAd();
    }





}
