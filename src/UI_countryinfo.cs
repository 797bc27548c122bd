/*
 * Shows one country's description text in the player's current language, and hides itself when the
 * quit button is pressed. Active reads the country key passed as page data and looks up
 * "<country>info" in the UI language data from LanguageManager. It mirrors the text object for
 * Arabic and picks a font by language name. While the page is shown, the back and dress-up buttons
 * from BackButtonImageCon are hidden, and Hide shows both again.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using TinyTeam.UI;

public class UI_countryinfo : TTUIPage {
    /// <summary>
    /// Country key taken from the page data; when Active receives null data, the previous country
    /// is kept and shown again.
    /// </summary>
    string countryname = string.Empty;
    JsonData UIjsondata;
    string currentlanguage = string.Empty;
    /// <summary>
    /// Resources folder prefix; the font name is appended, e.g. "Font/countryinfofont/Russian".
    /// </summary>
    string fontPath = "Font/countryinfofont/";

    public UI_countryinfo() : base (UIType.Normal, UIMode.DoNothing, UICollider.None)
    {
        // Prefab path the base page uses for this page's UI.
        uiPath = "UIPrefab/CountryInfo";
    }

    public override void Awake(GameObject go) {
        //按下隐藏页面
        transform.Find("btn_quit").GetComponent<Button>().onClick.AddListener(() => {
            // Goes through the overridden Hide below, so the back and dress-up buttons are
            // restored on quit.
            Hide();
        });

    }
    public override void Active()
    {
        currentlanguage = LanguageManager.instance.GetLanguageName();
        if (data != null)
        {
            countryname = data.ToString();
        }

        UIjsondata = LanguageManager.instance.GetUILanguage();

        // A 180 degree turn about Y mirrors the text horizontally; the else branch resets it
        // because the same page object is reused, so an earlier Arabic rotation would otherwise
        // stay.
        if(LanguageManager.instance.GetisArabic())
        {
            transform.Find("txt_info").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0,180,0);
        }
        else
        {
            transform.Find("txt_info").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
        }
       
        // The lookup key is the country name plus "info", e.g. "china" gives "chinainfo"; that key
        // must exist in the UI language data.
        transform.Find("txt_info").GetComponent<Text>().text = UIjsondata[countryname + "info"].ToString();

        // French, Deutsch, Spanish and Italian share the English font, while Arabic takes its font
        // from LanguageManager; any other language name keeps whatever font the Text already had.
        switch (currentlanguage)
        {
            case "English":
                transform.Find("txt_info").GetComponent<Text>().font = Resources.Load(fontPath + "English") as Font;
                break;
            case "Arabic":
                transform.Find("txt_info").GetComponent<Text>().font = LanguageManager.instance.GetFont();
                break;
            case "French":
                transform.Find("txt_info").GetComponent<Text>().font = Resources.Load(fontPath + "English") as Font;
                break;
            case "Deutsch":
                transform.Find("txt_info").GetComponent<Text>().font = Resources.Load(fontPath + "English") as Font;
                break;
            case "Spanish":
                transform.Find("txt_info").GetComponent<Text>().font = Resources.Load(fontPath + "English") as Font;
                break;
            case "Russian":
                transform.Find("txt_info").GetComponent<Text>().font = Resources.Load(fontPath + "Russian") as Font;
                break;
            case "Italian":
                transform.Find("txt_info").GetComponent<Text>().font = Resources.Load(fontPath + "English") as Font;
                break;
            case "Japanese":
                transform.Find("txt_info").GetComponent<Text>().font = Resources.Load(fontPath + "Japanese") as Font;
                break;
            case "SimplifiedChinese":
                transform.Find("txt_info").GetComponent<Text>().font = Resources.Load(fontPath + "SimplifiedChinese") as Font;
                break;
            case "TraditionalChinese":
                transform.Find("txt_info").GetComponent<Text>().font = Resources.Load(fontPath + "TraditionalChinese") as Font;
                break;
            default:
                break;
        }



        // Both buttons stay hidden while the page is open; Hide turns them back on.
        BackButtonImageCon.instance.SetbackButtonShowOrHide(false);
        BackButtonImageCon.instance.SetDressUpButtonShowOrHide(false);
       
        // Called after the text and font are set, so the page becomes active with its content
        // already filled in.
        base.Active();
    }
    public override void Hide() {
        base.Hide();
        // Both buttons are shown unconditionally, whatever their state was before the page opened.
        BackButtonImageCon.instance.SetbackButtonShowOrHide(true);
        BackButtonImageCon.instance.SetDressUpButtonShowOrHide(true);

    }
}
