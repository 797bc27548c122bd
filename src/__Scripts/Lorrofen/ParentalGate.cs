/*
 * Runs a birth-year keypad that asks a grown-up for their year of birth before an action may go
 * ahead. Start wires every keypad button once: each digit appends to the shared date buffer and
 * copies it into txt_date, the check button turns the buffer into an age and then either raises
 * onParentAgree or clears the entry, and the quit button raises onParentNotAgree. RefreshText
 * empties the buffer and reloads the three message texts and their font from LanguageManager.
 * UIManager.ShowParentalGate calls RefreshText every time it shows the gate.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 出生年份家长验证
/// </summary>
public class ParentalGate : MonoBehaviour
{
    /// <summary>
    /// Set by the code that opens the gate and raised when the entered year gives an accepted age;
    /// left null, a passing check has no visible effect.
    /// </summary>
    public UnityAction onParentAgree;
    /// <summary>
    /// Raised by the quit button; left null, quitting does nothing beyond the click sound.
    /// </summary>
    public UnityAction onParentNotAgree;

    /// <summary>
    /// Holds the digits typed so far, at most four because of the digit handlers; both txt_date and
    /// the year parsed on check come from it.
    /// </summary>
    private StringBuilder date = new StringBuilder();
    /// <summary>
    /// Start runs once per component, so the listeners are added only once even when UIManager
    /// hides and reuses the same gate instance.
    /// </summary>
    void Start()
    {
        RefreshText();
        transform.Find("number/btn_1").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            // Caps the entry at four digits; further presses still play the click but leave the
            // buffer and the text unchanged.
            if (date.Length < 4)
            {
                date.Append("1");
                transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });

        transform.Find("number/btn_2").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length < 4)
            {
                date.Append("2");
                transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });

        transform.Find("number/btn_3").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length < 4)
            {
                date.Append("3");
                transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find("number/btn_4").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length < 4)
            {
                date.Append("4");
                transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find("number/btn_5").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length < 4)
            {
                date.Append("5");
                transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find("number/btn_6").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length < 4)
            {
                date.Append("6");
                transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find("number/btn_7").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length < 4)
            {
                date.Append("7");
                transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find("number/btn_8").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length < 4)
            {
                date.Append("8");
                transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find("number/btn_9").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length < 4)
            {
                date.Append("9");
                transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find("number/btn_0").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (date.Length < 4)
            {
                date.Append("0");
                transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find("number/btn_check").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            int birthYear;
            // An empty or unparsable buffer leaves birthYear at 0, so the age becomes the whole
            // current year and fails the upper bound below.
            int.TryParse(date.ToString(), out birthYear);
            int currentYear = System.DateTime.Now.Year;

            // Accepts ages from 16 to 100 inclusive: a year 30 years before the current one gives
            // 30 and passes, one 10 years before gives 10 and fails, and a two-digit entry such as
            // 85 gives an age far above 100 and fails.
            if (currentYear - birthYear >= 16 && currentYear - birthYear <= 100)
            {
                if (onParentAgree != null)
                {
                    onParentAgree();
                }
            }
            else
            {
                // A rejected year wipes the whole entry rather than only its last digit, so the
                // next try starts empty, and the wrong-answer sound marks the failure.
                date.Remove(0, date.Length);
                AudioManager.instance.PlayWrongButton();
                transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
            }

        });
        transform.Find("number/btn_delete").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            // Delete on an empty buffer is ignored, which keeps Remove from being called with a
            // negative index.
            if (date.Length > 0)
            {
                date.Remove(date.Length - 1, 1);
                transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find("number/btn_quit").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (onParentNotAgree != null)
            {
                onParentNotAgree();
            }
        });

    }


    void Update()
    {

    }

    /// <summary>
    /// 刷新语言
    /// </summary>
    public void RefreshText()
    {
        // Clearing first makes every showing of the gate start with an empty entry, including a
        // reused instance whose earlier input passed the check.
        date.Remove(0, date.Length);
        transform.Find("number/txt_date").GetComponent<Text>().text = date.ToString();

        // These English strings are keys passed to LanguageManager.GetTargetStr, and each text
        // also takes GetFont's font, so calling this again after a language change updates both.
        transform.Find("number/txt_msg1").GetComponent<Text>().text = LanguageManager.instance.GetTargetStr("Are you a grown-up?");
        transform.Find("number/txt_msg2").GetComponent<Text>().text = LanguageManager.instance.GetTargetStr("Please enter your year of birth.");
        transform.Find("number/txt_msg3").GetComponent<Text>().text = LanguageManager.instance.GetTargetStr("Message");

        transform.Find("number/txt_msg1").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("number/txt_msg2").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("number/txt_msg3").GetComponent<Text>().font = LanguageManager.instance.GetFont();
    }
}
