/*
 * Drives a settings popup with two child trees: a year-of-birth keypad under "number" and a tabbed
 * settings panel under "setting". Start attaches handlers to their buttons and toggles; most
 * handlers play a click sound first, then call the audio, game, language, purchase or web-page
 * singletons. The typed digits live in a shared StringBuilder that the keypad handlers edit and
 * that RefreshText clears. Picking a language updates the language and voice settings, records
 * whether a Chinese language was chosen, and calls RefreshText. RefreshText then relabels, refonts
 * and, for Arabic, mirrors the texts, and swaps the social-link group.
 */
using UnityEngine;
using System.Text;
using TinyTeam.UI;
using DG.Tweening;
using System;
using UnityEngine.UI;
using LitJson;

public class GameSettingCon : MonoBehaviour
{
    /// <summary>
    /// Localized UI string table, fetched again from LanguageManager on each RefreshText call and
    /// read with English phrases as keys.
    /// </summary>
    private JsonData UIjsondata;
    /// <summary>
    /// Digits typed on the keypad, kept to at most four characters by the digit handlers and
    /// emptied by a failed check, by RefreshText, or one character at a time by the delete button.
    /// </summary>
    private StringBuilder date = new StringBuilder();
    private const string serviceUrl = "http://www.examplestudio.example/ios/Terms_of_sevrice.html";
    private const string privacyUrl = "http://www.examplestudio.example/ios/Privacy_policy.html";
    private const string wechatUrl = "https://mp.weixin.qq.com/mp/profile_ext?action=home&__biz=ACCOUNT_ID&scene=124#wechat_redirect";
    private const string twtterUrl = "http://twitter.com/examplestudio";
    private const string youkuUrl = "http://i.youku.com/examplestudio";
    private const string instaUrl = "http://www.instagram.com/examplestudio/";
    private const string facebookUrl = "http://www.facebook.com/examplestudio";
    private const string microblogUrl = "http://weibo.com/examplestudio";
    private const string youtubeUrl = "https://www.youtube.com/channel/CHANNEL_ID";
    /// <summary>
    /// Chooses which social-link group RefreshText shows. It starts true, so the "china" group is
    /// shown until a non-Chinese language is picked and RefreshText runs.
    /// </summary>
    private bool isChina = true;
    void Start()
    {
        // Every handler below is attached once here, and every child is looked up by path under
        // this object, so renaming a child in the hierarchy breaks the matching Find call.
        transform.Find("setting/keepeye/Model").GetComponent<Toggle>().onValueChanged.AddListener(ModelToggleValueChanged);
        #region 关闭按钮
        // The four tab buttons each activate one of the setting, score, keepeye and social panels
        // and deactivate the other three, so exactly one panel is visible after any tab click.
        transform.Find("setting/btn_setting").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            transform.Find("setting/setting").gameObject.SetActive(true);
            transform.Find("setting/score").gameObject.SetActive(false);
            transform.Find("setting/keepeye").gameObject.SetActive(false);
            transform.Find("setting/social").gameObject.SetActive(false);
        });
        transform.Find("setting/btn_social").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            transform.Find("setting/setting").gameObject.SetActive(false);
            transform.Find("setting/score").gameObject.SetActive(false);
            transform.Find("setting/keepeye").gameObject.SetActive(false);
            transform.Find("setting/social").gameObject.SetActive(true);
        });
        transform.Find("setting/btn_keepeye").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            transform.Find("setting/setting").gameObject.SetActive(false);
            transform.Find("setting/score").gameObject.SetActive(false);
            transform.Find("setting/keepeye").gameObject.SetActive(true);
            transform.Find("setting/social").gameObject.SetActive(false);
        });
        transform.Find("setting/btn_score").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            transform.Find("setting/setting").gameObject.SetActive(false);
            transform.Find("setting/score").gameObject.SetActive(true);
            transform.Find("setting/keepeye").gameObject.SetActive(false);
            transform.Find("setting/social").gameObject.SetActive(false);
        });
        // Times are passed to GameManager in seconds, e.g. 15 * 60 = 900. Only the switch to on
        // sets a value; a switch to off just plays the click sound.
        transform.Find("setting/keepeye/choosetime/GameTime/15minutes").GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool ison)
        {
            AudioManager.instance.PlayButtonSound();
            if (ison)
            {
                GameManager.instance.SetGameTime(15 * 60);
            }
        });
        transform.Find("setting/keepeye/choosetime/GameTime/30minutes").GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool ison)
        {
            AudioManager.instance.PlayButtonSound();
            if (ison)
            {
                GameManager.instance.SetGameTime(30 * 60);
            }
        });
        transform.Find("setting/keepeye/choosetime/GameTime/45minutes").GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool ison)
        {
            AudioManager.instance.PlayButtonSound();
            if (ison)
            {
                GameManager.instance.SetGameTime(45 * 60);
            }
        });
        transform.Find("setting/keepeye/choosetime/GameTime/60minutes").GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool ison)
        {
            AudioManager.instance.PlayButtonSound();
            if (ison)
            {
                GameManager.instance.SetGameTime(60 * 60);
            }
        });
        // Break-time choices use the same seconds convention, e.g. 2 * 60 = 120 for the 2 minutes
        // toggle.
        transform.Find("setting/keepeye/choosetime/RelaxTime/2minutes").GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool ison)
        {
            AudioManager.instance.PlayButtonSound();
            if (ison)
            {
                GameManager.instance.SetRelaxTime(2 * 60);
            }
        });
        transform.Find("setting/keepeye/choosetime/RelaxTime/5minutes").GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool ison)
        {
            AudioManager.instance.PlayButtonSound();
            if (ison)
            {
                GameManager.instance.SetRelaxTime(5 * 60);
            }
        });
        transform.Find("setting/keepeye/choosetime/RelaxTime/10minutes").GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool ison)
        {
            AudioManager.instance.PlayButtonSound();
            if (ison)
            {
                GameManager.instance.SetRelaxTime(10 * 60);
            }
        });
        transform.Find("setting/keepeye/choosetime/RelaxTime/15minutes").GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool ison)
        {
            AudioManager.instance.PlayButtonSound();
            if (ison)
            {
                GameManager.instance.SetRelaxTime(15 * 60);
            }
        });
        // Answering No hides both the Yes and No buttons, so the question can't be answered again
        // while this object lives.
        transform.Find("setting/score/btn_dislike").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            transform.Find("setting/score/btn_dislike").gameObject.SetActive(false);
            transform.Find("setting/score/btn_like").gameObject.SetActive(false);
        });
        // Yes opens the rating prompt; its Disagree button below closes the prompt, and Agree
        // hands off to OpenWebPage to open the store rating page.
        transform.Find("setting/score/btn_like").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            transform.Find("setting/score/bg_score").gameObject.SetActive(true);
        });
        transform.Find("setting/score/bg_score/btn_disagree").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            transform.Find("setting/score/bg_score").gameObject.SetActive(false);
        });
        transform.Find("setting/score/bg_score/btn_agree").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            OpenWebPage.instance.OpenEvaluationAppstore();
        });
        #endregion
        transform.Find("setting/setting/btn_removeadvertising").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
        });
        transform.Find("setting/setting/btn_evaluation").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.worldmap");
        });
        // Each click flips the language list between shown and hidden by reading its current
        // activeSelf state.
        transform.Find("setting/setting/btn_chooselanguage").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            bool isActive = transform.Find("setting/setting/chooseLanguage").gameObject.activeSelf;
            transform.Find("setting/setting/chooseLanguage").gameObject.SetActive(!isActive);
        });
        transform.Find("setting/setting/btn_restore").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            IapManager.instance.Restore();
        });
        transform.Find("setting/setting/btn_serviceTerms").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            UnityEngine.Application.OpenURL(serviceUrl);
        });
        // The exchange and about pages are parented under UIRoot/PopupRoot, which is looked up by
        // name on every click, so that object must exist when the button is pressed.
        transform.Find("setting/setting/btn_exchange").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            UIManager.instance.ShowExchangePage(GameObject.Find("UIRoot/PopupRoot").transform);
        });
        transform.Find("setting/setting/btn_about").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            UIManager.instance.ShowAboutPage(GameObject.Find("UIRoot/PopupRoot").transform);
        });
        transform.Find("setting/setting/btn_privacypolicy").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            UnityEngine.Application.OpenURL(privacyUrl);
        });
        // The three audio toggles pass their new state straight through, so turning a toggle off
        // passes false to the matching AudioManager setter.
        transform.Find("setting/setting/toggle_music").GetComponent<Toggle>().onValueChanged.AddListener(delegate(bool isOn)
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.SetMusicIsOn(isOn);
        });
        transform.Find("setting/setting/toggle_voice").GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool isOn)
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.SetVoiceIsOn(isOn);
        });
        transform.Find("setting/setting/toggle_sound").GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool isOn)
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.SetSoundIsOn(isOn);
        });
        #region 9国语言
        // Each language button sets the language, sets a voice path, closes the list, refreshes
        // the language button label, sets isChina and then calls RefreshText. isChina must be set
        // before RefreshText, because RefreshText reads it to choose the social group.
        transform.Find("setting/setting/chooseLanguage/Content/btn_English").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            LanguageManager.instance.setLangeuage("English");
            AudioManager.instance.SetVoiceLoadPath("English");
            transform.Find("setting/setting/chooseLanguage").gameObject.SetActive(false);
            SetChooseButton();
            isChina = false;
            RefreshText();
        });
        transform.Find("setting/setting/chooseLanguage/Content/btn_Arabic").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            LanguageManager.instance.setLangeuage("Arabic");
            // Every non-Chinese language loads voices from the "English" path.
            AudioManager.instance.SetVoiceLoadPath("English");
            transform.Find("setting/setting/chooseLanguage").gameObject.SetActive(false);
            SetChooseButton();
            isChina = false;
            RefreshText();
        });
        transform.Find("setting/setting/chooseLanguage/Content/btn_French").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            LanguageManager.instance.setLangeuage("French");
            AudioManager.instance.SetVoiceLoadPath("English");
            transform.Find("setting/setting/chooseLanguage").gameObject.SetActive(false);
            SetChooseButton();
            isChina = false;
            RefreshText();
        });
        transform.Find("setting/setting/chooseLanguage/Content/btn_Deutsch").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            LanguageManager.instance.setLangeuage("Deutsch");
            AudioManager.instance.SetVoiceLoadPath("English");
            transform.Find("setting/setting/chooseLanguage").gameObject.SetActive(false);
            SetChooseButton();
            isChina = false;
            RefreshText();
        });
        transform.Find("setting/setting/chooseLanguage/Content/btn_Spanish").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            LanguageManager.instance.setLangeuage("Spanish");
            AudioManager.instance.SetVoiceLoadPath("English");
            transform.Find("setting/setting/chooseLanguage").gameObject.SetActive(false);
            SetChooseButton();
            isChina = false;
            RefreshText();
        });
        transform.Find("setting/setting/chooseLanguage/Content/btn_Russian").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            LanguageManager.instance.setLangeuage("Russian");
            AudioManager.instance.SetVoiceLoadPath("English");
            transform.Find("setting/setting/chooseLanguage").gameObject.SetActive(false);
            SetChooseButton();
            isChina = false;
            RefreshText();
        });
        transform.Find("setting/setting/chooseLanguage/Content/btn_Italian").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            LanguageManager.instance.setLangeuage("Italian");
            AudioManager.instance.SetVoiceLoadPath("English");
            transform.Find("setting/setting/chooseLanguage").gameObject.SetActive(false);
            SetChooseButton();
            isChina = false;
            RefreshText();
        });
        transform.Find("setting/setting/chooseLanguage/Content/btn_Japanese").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            LanguageManager.instance.setLangeuage("Japanese");
            AudioManager.instance.SetVoiceLoadPath("English");
            transform.Find("setting/setting/chooseLanguage").gameObject.SetActive(false);
            SetChooseButton();
            isChina = false;
            RefreshText();
        });
        // The button name and the language key differ in spelling here; the key passed to
        // setLangeuage is the one that takes effect.
        transform.Find("setting/setting/chooseLanguage/Content/btn_SimplifiedChiese").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            LanguageManager.instance.setLangeuage("SimplifiedChinese");
            AudioManager.instance.SetVoiceLoadPath("SimplifiedChinese");
            transform.Find("setting/setting/chooseLanguage").gameObject.SetActive(false);
            SetChooseButton();
            isChina = true;
            RefreshText();
        });
        transform.Find("setting/setting/chooseLanguage/Content/btn_TraditionalChinese").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            LanguageManager.instance.setLangeuage("TraditionalChinese");
            // Traditional Chinese shares the simplified Chinese voice path, but it keeps its own
            // UI language key.
            AudioManager.instance.SetVoiceLoadPath("SimplifiedChinese");
            transform.Find("setting/setting/chooseLanguage").gameObject.SetActive(false);
            SetChooseButton();
            isChina = true;
            RefreshText();
        });
        #endregion
        #region 社会关系
        // The "other" group's buttons and the "china" group's microblog button call dedicated
        // OpenWebPage methods. Youku is the one case that passes a URL constant from this class.
        transform.Find("setting/social/other/btn_twtter").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            OpenWebPage.instance.OpenTwitter();
        });
        transform.Find("setting/social/china/btn_youku").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            OpenWebPage.instance.OpenPage(youkuUrl);
        });
        transform.Find("setting/social/other/btn_insta").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            OpenWebPage.instance.OpenINS();
        });
        transform.Find("setting/social/other/btn_facebook").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            OpenWebPage.instance.OpenFacebook();
        });
        transform.Find("setting/social/china/btn_microblog").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            OpenWebPage.instance.OpenWeibo();
        });
        transform.Find("setting/social/other/btn_youtube").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            OpenWebPage.instance.OpenYoutube();
        });
        #endregion
        // Both quit buttons, this one and the keypad's, close the whole settings page via TTUIPage
        // rather than just hiding a panel.
        transform.Find("setting/btn_quit").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            TTUIPage.ClosePage<UI_gamesetting>();
        });
        #region 输入生日弹框
        // The ten digit buttons share one pattern: append the digit only while fewer than four are
        // typed, then redraw the text box. A fifth press is ignored but still plays the sound.
        transform.Find("number/btn_1").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length < 4)
            {
                date.Append("1");
                transform.Find("number/bg_txt/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find("number/btn_2").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length < 4)
            {
                date.Append("2");
                transform.Find("number/bg_txt/txt_date").GetComponent<Text>().text = date.ToString();
            }

        });
        transform.Find("number/btn_3").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length < 4)
            {
                date.Append("3");
                transform.Find("number/bg_txt/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find("number/btn_4").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length < 4)
            {
                date.Append("4");
                transform.Find("number/bg_txt/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find("number/btn_5").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length < 4)
            {
                date.Append("5");
                transform.Find("number/bg_txt/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find("number/btn_6").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length < 4)
            {
                date.Append("6");
                transform.Find("number/bg_txt/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find("number/btn_7").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length < 4)
            {
                date.Append("7");
                transform.Find("number/bg_txt/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find("number/btn_8").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length < 4)
            {
                date.Append("8");
                transform.Find("number/bg_txt/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find("number/btn_9").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length < 4)
            {
                date.Append("9");
                transform.Find("number/bg_txt/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find("number/btn_0").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length < 4)
            {
                date.Append("0");
                transform.Find("number/bg_txt/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        // Validates the typed year against the current local year. If parsing fails, for example
        // on an empty buffer, bornDate becomes 0, so the difference equals the current year, which
        // is over 100, and the input is rejected.
        transform.Find("number/btn_check").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            int bornDate;
            if (!Int32.TryParse(date.ToString(), out bornDate))
            {
                bornDate = 0;
            }
            int nowDate = DateTime.Now.Year;
            // The accepted range is inclusive at both ends: with a current year Y, typing Y-16 or
            // Y-100 passes, while Y-15 or Y-101 fails.
            if (nowDate - bornDate >= 16 && nowDate - bornDate <= 100)
            {
                Debug.Log(IapManager.instance.SwitchState("kefu"));
                // Whether the about button is visible comes from the purchase manager's switch for
                // the "kefu" key; this is applied each time the check passes.
                transform.Find("setting/setting/btn_about").gameObject.SetActive(IapManager.instance.SwitchState("kefu"));
                transform.Find("number").gameObject.SetActive(false);
                transform.Find("setting").gameObject.SetActive(true);
            }
            else
            {
                // On rejection, the buffer is cleared and the error sound plays, so the player
                // must type all four digits again.
                date.Remove(0, date.Length);
                AudioManager.instance.PlayWrongButton();
                transform.Find("number/bg_txt/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        // Removes only the last digit; pressing delete on an empty buffer does nothing apart from
        // the click sound.
        transform.Find("number/btn_delete").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length > 0)
            {
                date.Remove(date.Length - 1, 1);
                transform.Find("number/bg_txt/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find("number/btn_quit").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound();
            TTUIPage.ClosePage<UI_gamesetting>();
        });
        #endregion
    }

    /// <summary>
    /// Reapplies the current language to the whole popup and also wipes any partly typed year. It
    /// calls LanguageManager for the string table, font and Arabic flag, so LanguageManager must be
    /// ready first.
    /// </summary>
    public void RefreshText()
    {
        date.Remove(0, date.Length);
        transform.Find("number/bg_txt/txt_date").GetComponent<Text>().text = date.ToString();
        // Every key read below must exist in this table for its label to get a value.
        UIjsondata = LanguageManager.instance.GetUILanguage();
        SetChooseButton();
        // The china group and the other group are mutually exclusive; exactly one of them is
        // active after this step.
        if (isChina)
        {
            transform.Find("setting/social/china").gameObject.SetActive(true);
            transform.Find("setting/social/other").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("setting/social/china").gameObject.SetActive(false);
            transform.Find("setting/social/other").gameObject.SetActive(true);
        }

        // For Arabic, each label is rotated 180 degrees about Y to mirror it; any other language
        // resets the rotation to zero. The else branch must list the same labels, or a label
        // mirrored earlier stays mirrored.
        if (LanguageManager.instance.GetisArabic())
        {
            transform.Find("setting/score/txt_like").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/score/btn_dislike/txt_dislike").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/score/btn_like/txt_like").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/score/bg_score/btn_disagree/txt_disagree").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/score/bg_score/btn_agree/txt_agree").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/score/bg_score/txt_score").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/setting/btn_removeadvertising/txt_removeadvertising").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/setting/btn_evaluation/txt_evaluation").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/setting/btn_restore/txt_restore").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/setting/btn_serviceTerms/txt_serviceTerms").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/setting/btn_privacypolicy/txt_privacypolicy").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/keepeye/txt_model").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/keepeye/choosetime/txt_gametime").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/keepeye/choosetime/txt_relaxtime").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/social/china/btn_wechat/txt_attention").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/social/other/btn_twtter/txt_attention").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/social/china/btn_youku/txt_attention").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/social/other/btn_insta/txt_attention").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/social/other/btn_facebook/txt_attention").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/social/china/btn_microblog/txt_attention").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("setting/social/other/btn_youtube/txt_attention").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("number/txt_msg1").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("number/txt_msg2").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
            transform.Find("number/txt_msg3").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
        }
        else
        {
            transform.Find("setting/score/txt_like").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/score/btn_dislike/txt_dislike").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/score/btn_like/txt_like").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/score/bg_score/txt_score").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/score/bg_score/btn_disagree/txt_disagree").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/score/bg_score/btn_agree/txt_agree").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/setting/btn_removeadvertising/txt_removeadvertising").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/setting/btn_evaluation/txt_evaluation").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/setting/btn_restore/txt_restore").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/setting/btn_serviceTerms/txt_serviceTerms").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/setting/btn_privacypolicy/txt_privacypolicy").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/keepeye/txt_model").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/keepeye/choosetime/txt_gametime").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/keepeye/choosetime/txt_relaxtime").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/social/china/btn_wechat/txt_attention").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/social/other/btn_twtter/txt_attention").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/social/china/btn_youku/txt_attention").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/social/other/btn_insta/txt_attention").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/social/other/btn_facebook/txt_attention").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/social/china/btn_microblog/txt_attention").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("setting/social/other/btn_youtube/txt_attention").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("number/txt_msg1").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("number/txt_msg2").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            transform.Find("number/txt_msg3").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
        }
        // "Follow Us" is shared by every social button's label in both groups, including the
        // hidden group, so switching groups later needs no further text update.
        transform.Find("setting/score/txt_like").GetComponent<Text>().text = UIjsondata["Do you like this game?"].ToString();
        transform.Find("setting/score/btn_dislike/txt_dislike").GetComponent<Text>().text = UIjsondata["No"].ToString();
        transform.Find("setting/score/btn_like/txt_like").GetComponent<Text>().text = UIjsondata["Yes"].ToString();
        transform.Find("setting/score/bg_score/btn_disagree/txt_disagree").GetComponent<Text>().text = UIjsondata["Disagree"].ToString();
        transform.Find("setting/score/bg_score/btn_agree/txt_agree").GetComponent<Text>().text = UIjsondata["Agree"].ToString();
        transform.Find("setting/score/bg_score/txt_score").GetComponent<Text>().text = UIjsondata["Great! Do you like to rate us?"].ToString();
        transform.Find("setting/setting/btn_removeadvertising/txt_removeadvertising").GetComponent<Text>().text = UIjsondata["Remove Ads"].ToString();
        transform.Find("setting/setting/btn_evaluation/txt_evaluation").GetComponent<Text>().text = UIjsondata["Rate Us"].ToString();
        transform.Find("setting/setting/btn_restore/txt_restore").GetComponent<Text>().text = UIjsondata["Restore"].ToString();
        transform.Find("setting/setting/btn_serviceTerms/txt_serviceTerms").GetComponent<Text>().text = UIjsondata["Service Terms"].ToString();
        transform.Find("setting/setting/btn_privacypolicy/txt_privacypolicy").GetComponent<Text>().text = UIjsondata["Privacy Policy"].ToString();
        transform.Find("setting/keepeye/txt_model").GetComponent<Text>().text = UIjsondata["Eyesight Protection"].ToString();
        transform.Find("setting/keepeye/choosetime/txt_gametime").GetComponent<Text>().text = UIjsondata["Playing Time"].ToString();
        transform.Find("setting/keepeye/choosetime/txt_relaxtime").GetComponent<Text>().text = UIjsondata["Break Time"].ToString();
        transform.Find("setting/social/china/btn_wechat/txt_attention").GetComponent<Text>().text = UIjsondata["Follow Us"].ToString();
        transform.Find("setting/social/other/btn_twtter/txt_attention").GetComponent<Text>().text = UIjsondata["Follow Us"].ToString();
        transform.Find("setting/social/china/btn_youku/txt_attention").GetComponent<Text>().text = UIjsondata["Follow Us"].ToString();
        transform.Find("setting/social/other/btn_insta/txt_attention").GetComponent<Text>().text = UIjsondata["Follow Us"].ToString();
        transform.Find("setting/social/other/btn_facebook/txt_attention").GetComponent<Text>().text = UIjsondata["Follow Us"].ToString();
        transform.Find("setting/social/china/btn_microblog/txt_attention").GetComponent<Text>().text = UIjsondata["Follow Us"].ToString();
        transform.Find("setting/social/other/btn_youtube/txt_attention").GetComponent<Text>().text = UIjsondata["Follow Us"].ToString();
        transform.Find("number/txt_msg1").GetComponent<Text>().text = UIjsondata["Are you a grown-up?"].ToString();
        transform.Find("number/txt_msg2").GetComponent<Text>().text = UIjsondata["Please enter your year of birth."].ToString();
        transform.Find("number/txt_msg3").GetComponent<Text>().text = UIjsondata["Message"].ToString();
        // GetFont is called once per label; all labels get the font LanguageManager reports for
        // the current language.
        transform.Find("setting/score/txt_like").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/score/btn_dislike/txt_dislike").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/score/btn_like/txt_like").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/score/bg_score/btn_disagree/txt_disagree").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/score/bg_score/btn_agree/txt_agree").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/score/bg_score/txt_score").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/setting/btn_removeadvertising/txt_removeadvertising").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/setting/btn_evaluation/txt_evaluation").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/setting/btn_restore/txt_restore").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/setting/btn_serviceTerms/txt_serviceTerms").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/setting/btn_privacypolicy/txt_privacypolicy").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/keepeye/txt_model").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/keepeye/choosetime/txt_gametime").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/keepeye/choosetime/txt_relaxtime").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/social/china/btn_wechat/txt_attention").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/social/other/btn_twtter/txt_attention").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/social/china/btn_youku/txt_attention").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/social/other/btn_insta/txt_attention").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/social/other/btn_facebook/txt_attention").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/social/china/btn_microblog/txt_attention").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("setting/social/other/btn_youtube/txt_attention").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("number/txt_msg1").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("number/txt_msg2").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("number/txt_msg3").GetComponent<Text>().font = LanguageManager.instance.GetFont();
    }
    /// <summary>
    /// Handles the eye-protection switch. It first tells GameManager the new state, then tweens the
    /// visible knob over 0.1 s. The panel changes run only in the tween's OnComplete, so they
    /// happen about 0.1 s after the click.
    /// </summary>
    private void ModelToggleValueChanged(bool isOn)
    {
        GameManager.instance.OpenKeepEyeModel(isOn);
        if (isOn)
        {
            // Turning on slides the closed knob to x = 48. When the tween ends, it swaps in the
            // open knob and moves the closed knob back to (-50, -5), so the next turn-off starts
            // from the right place.
            transform.Find("setting/keepeye/Model/ball_close").GetComponent<RectTransform>().DOAnchorPosX(48, 0.1f).OnComplete(delegate ()
            {
                transform.Find("setting/keepeye/Model/ball_close").gameObject.SetActive(false);
                transform.Find("setting/keepeye/Model/ball_open").gameObject.SetActive(true);
                transform.Find("setting/keepeye/Model/ball_close").GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, -5);
                transform.Find("setting/keepeye/choosetime").gameObject.SetActive(true);
                // Setting isOn to true fires these toggles' onValueChanged handlers when the value
                // actually changes, which calls SetGameTime(3600) and SetRelaxTime(120) as the
                // defaults.
                transform.Find("setting/keepeye/choosetime/GameTime/60minutes").GetComponent<Toggle>().isOn = true;
                transform.Find("setting/keepeye/choosetime/RelaxTime/2minutes").GetComponent<Toggle>().isOn = true;
            });
        }
        else
        {
            // Turning off mirrors the on path: the open knob slides to x = -50, then the knobs are
            // swapped, the open knob is moved back to (48, -5) and the time pickers are hidden.
            transform.Find("setting/keepeye/Model/ball_open").GetComponent<RectTransform>().DOAnchorPosX(-50,0.1f).OnComplete(delegate () 
            {
                transform.Find("setting/keepeye/Model/ball_open").gameObject.SetActive(false);
                transform.Find("setting/keepeye/Model/ball_close").gameObject.SetActive(true);
                transform.Find("setting/keepeye/Model/ball_open").GetComponent<RectTransform>().anchoredPosition = new Vector2(48, -5);
                transform.Find("setting/keepeye/choosetime").gameObject.SetActive(false);
                // The lookup runs two levels up from this object, in a sibling FixedRoot. A
                // Transform that is found converts to true, so the relax page and its back and
                // dress-up buttons are closed only when a relax page instance exists.
                if (transform.parent.transform.parent.Find("FixedRoot/Relaxpage(Clone)"))
                {
                    TTUIPage.ClosePage<UI_relaxpage>();
                    BackButtonImageCon.instance.SetbackButtonShowOrHide(false);
                    BackButtonImageCon.instance.SetDressUpButtonShowOrHide(false);
                }
            });

        }
    }
    /// <summary>
    /// Updates only the language button label, with its text, font and Arabic mirroring. Language
    /// handlers call it right away, and RefreshText calls it again.
    /// </summary>
    private void SetChooseButton()
    {
        // Fetches the string table fresh rather than reading UIjsondata, so the result is correct
        // even before RefreshText has filled that field.
        transform.Find("setting/setting/btn_chooselanguage/txt_chooselanguage").GetComponent<Text>().text = LanguageManager.instance.GetUILanguage()["Language"].ToString();
        transform.Find("setting/setting/btn_chooselanguage/txt_chooselanguage").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        if (LanguageManager.instance.GetisArabic())
        {
            transform.Find("setting/setting/btn_chooselanguage/txt_chooselanguage").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
        }
        else
        {
            transform.Find("setting/setting/btn_chooselanguage/txt_chooselanguage").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
        }
    }
}
