/*
 * Settings pop-up whose page data, "Score" or "Setting", chooses which child panel under "setting"
 * is enabled, while "setting" itself starts inactive and "number" is shown. Ads are switched off
 * through GameManager while it is open. Text is refreshed through GameSettingCon, and the Chinese
 * or other social group is shown by language. Hide opens the start scene and turns ads back on.
 * For "Setting" it also restores the back and dress-up buttons from the states BackButtonImageCon
 * holds, then records false for both.
 */
using UnityEngine;
using TinyTeam.UI;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;



public class UI_gamesetting : TTUIPage {
 
    /// <summary>
    /// Last page data; kept when data is null, so Hide still branches on the earlier value.
    /// </summary>
    string CurrnetPage = string.Empty;

    public UI_gamesetting() : base(UIType.PopUp, UIMode.DoNothing, UICollider.None) {
        uiPath = "UIPrefab/GameSetting";
    }
    public override void Active() {
        //for setting, set ad false
        GameManager.instance.SetAdisshow(false);

        if (data != null)
        {
            CurrnetPage = data.ToString();
        }
        //先都关闭，加载number即可
        transform.Find("setting").gameObject.SetActive(false);
        // Each showing begins with "setting" inactive and "number" active.
        transform.Find("number").gameObject.SetActive(true);

        // "Score" enables only setting/setting, and "Setting" enables only keepeye; any other
        // value leaves these four children as the previous showing set them.
        if(CurrnetPage == "Score")
        {
            transform.Find("setting/setting").gameObject.SetActive(true);
            transform.Find("setting/score").gameObject.SetActive(false);
            transform.Find("setting/keepeye").gameObject.SetActive(false);
            transform.Find("setting/social").gameObject.SetActive(false);
        }
        else if (CurrnetPage == "Setting")
        {
            transform.Find("setting/setting").gameObject.SetActive(false);
            transform.Find("setting/score").gameObject.SetActive(false);
            transform.Find("setting/keepeye").gameObject.SetActive(true);
            transform.Find("setting/social").gameObject.SetActive(false);
        }


        //设置语言文字
        transform.GetComponent<GameSettingCon>().RefreshText();

        //判断语言设置部分
        if (LanguageManager.instance.GetLanguageName() == "TraditionalChinese" || LanguageManager.instance.GetLanguageName() == "SimplifiedChinese")
        {
            //显示中文网址
            transform.Find("setting/social/china").gameObject.SetActive(true);
            // Exactly one of the two social groups is active: china for either Chinese language,
            // other for everything else.
            transform.Find("setting/social/other").gameObject.SetActive(false);
        }
        else
        {
            //显示其他网址
            transform.Find("setting/social/china").gameObject.SetActive(false);
            transform.Find("setting/social/other").gameObject.SetActive(true);
        }


        base.Active();
    }
    public override void Hide() {
        // The start scene page is shown before this pop-up is hidden.
        TTUIPage.ShowPage<UI_startscene>();

        base.Hide();
        // Matches the SetAdisshow(false) in Active.
        GameManager.instance.SetAdisshow(true);

        if(CurrnetPage == "Setting")
        {
            // Restores each button to the state BackButtonImageCon reports, then records false for
            // both.
            BackButtonImageCon.instance.SetbackButtonShowOrHide(BackButtonImageCon.instance.GetbackButtonActive());
            BackButtonImageCon.instance.SetDressUpButtonShowOrHide(BackButtonImageCon.instance.GetDressButtonActive());
            BackButtonImageCon.instance.RecordAllButton(false, false);
        }



    }
}
