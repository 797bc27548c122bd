/*
 * Fixed overlay page that shows a time readout and a button opening the settings page. Active
 * hides the shared back and dress-up buttons if they are visible and records that in two fields.
 * Hide restores the buttons from those fields and clears them, so each Active must be matched by a
 * Hide. The data passed in is shown as minutes:seconds.
 */
using LitJson;
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UI_relaxpage : TTUIPage {

    private JsonData UIjsondata;
    private bool backButtonisShow;
    private bool dressUpButtonisShow;
    public UI_relaxpage () : base (UIType.Fixed, UIMode.DoNothing, UICollider.None) {
        uiPath = "UIPrefab/Relaxpage";
    }
    public override void Awake (GameObject go) {
        transform.Find ("btn_setting").GetComponent<Button> ().onClick.AddListener (() => {
            ShowPage<UI_gamesetting> ("Setting");
        });
    }

    public override void Active () {
        if (BackButtonImageCon.instance.gameObject.transform.Find ("back").gameObject.activeSelf) {
            backButtonisShow = true;
            BackButtonImageCon.instance.SetbackButtonShowOrHide (false);
            BackButtonImageCon.instance.RecordBackButtonIsShow (true);
        }
        if (BackButtonImageCon.instance.gameObject.transform.Find ("boy").gameObject.activeSelf) {
            dressUpButtonisShow = true;
            BackButtonImageCon.instance.SetDressUpButtonShowOrHide (false);
            BackButtonImageCon.instance.RecordDressButtonIsShow (true);
        }

        UIjsondata = LanguageManager.instance.GetUILanguage ();

        // For Arabic the label is mirrored with a 180-degree Y rotation; the else branch undoes
        // this when the language changes.
        if (LanguageManager.instance.GetisArabic ()) {
            transform.Find ("btn_setting/txt_setting").GetComponent<RectTransform> ().localRotation = Quaternion.Euler (0, 180, 0);
        } else {
            transform.Find ("btn_setting/txt_setting").GetComponent<RectTransform> ().localRotation = Quaternion.Euler (0, 0, 0);
        }
        transform.Find ("btn_setting/txt_setting").GetComponent<Text> ().font = LanguageManager.instance.GetFont ();

        transform.Find ("btn_setting/txt_setting").GetComponent<Text> ().text = UIjsondata["Close Now"].ToString ();
        // data is read as a number of seconds in string form; float.Parse throws if it is not
        // numeric.
        if (data != null) {
            transform.Find ("bg_time/txt_time").GetComponent<Text> ().text = TransformTimeStyle (data.ToString ());
        }
        base.Active ();
    }

    public override void Hide () {
        base.Hide ();
        BackButtonImageCon.instance.SetbackButtonShowOrHide (backButtonisShow);
        BackButtonImageCon.instance.SetDressUpButtonShowOrHide (dressUpButtonisShow);
        backButtonisShow = false;
        dressUpButtonisShow = false;
    }

    private string TransformTimeStyle (string time) {
        float timefloat = float.Parse (time);
        // The cast applies before the division, so 125.7 becomes 125, giving 2 minutes and 5
        // seconds, and the padding below yields "2:05".
        int min = (int) timefloat / 60;
        int second = (int) timefloat % 60;

        if (second < 10) {
            return min + ":" + "0" + second;
        } else {
            return min + ":" + second;
        }
    }

}
