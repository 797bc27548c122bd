/*
 * Shows a fixed popup with a localized ad message and a quit button that only hides the page.
 * Every activation reloads the text, its font and its facing from the language manager, so a
 * language change between showings takes effect.
 */
using LitJson;
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.UI;

public class UI_admessage : TTUIPage
{
    JsonData UIjsondata;

    public UI_admessage() : base(UIType.Fixed, UIMode.DoNothing, UICollider.None)
    {
        uiPath = "UIPrefab/AdLoadprompt";
    }

    public override void Awake(GameObject go)
    {
        //this 就是page类

        transform.Find("btn_quit").GetComponent<Button>().onClick.
           AddListener(() =>
           {
               Hide();
           });
    }

    public override void Active()
    {
        UIjsondata = LanguageManager.instance.GetUILanguage();
        // For Arabic the message is turned 180 degrees around Y. The else branch resets the
        // rotation so a flip from an earlier showing does not carry over.
        if (LanguageManager.instance.GetisArabic())
            transform.Find("txt_message").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
        else
            transform.Find("txt_message").GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
        transform.Find("txt_message").GetComponent<Text>().text = UIjsondata["Admessage"].ToString();
        transform.Find("txt_message").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        base.Active();
    }

    public override void Hide()
    {
        base.Hide();
    }



}
