/*
 * Runs a four-digit year keypad whose confirm button hides the keypad once the typed year gives an
 * age above 20. Start wires each button once: digits append to the shared TextStr buffer and
 * mirror it into img_input/Text, delete drops the last digit, and quit clears the entry and closes
 * the UI_gamesetting page through TTUIPage.
 */
using System.Collections.Generic;
using System.Text;
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 出生年份家长验证
/// </summary>
public class UI_NumBoxCon : MonoBehaviour
{
    /// <summary>
    /// Holds the typed digits; its initial capacity of 4 matches the cap that each digit handler
    /// enforces.
    /// </summary>
    StringBuilder TextStr = new StringBuilder(4);
    void Start()
    {
        transform.Find("btn_1").GetComponent<Button>().onClick.AddListener(() =>
        {
            // Presses beyond four digits are ignored, with no text change.
            if (TextStr.Length < 4)
            {
                TextStr.Append("1");
                transform.Find("img_input/Text").GetComponent<Text>().text = TextStr.ToString();
            }
        });

        transform.Find("btn_2").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (TextStr.Length < 4)
            {
                TextStr.Append("2");
                transform.Find("img_input/Text").GetComponent<Text>().text = TextStr.ToString();
            }
        });

        transform.Find("btn_3").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (TextStr.Length < 4)
            {
                TextStr.Append("3");
                transform.Find("img_input/Text").GetComponent<Text>().text = TextStr.ToString();
            }
        });
        transform.Find("btn_4").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (TextStr.Length < 4)
            {
                TextStr.Append("4");
                transform.Find("img_input/Text").GetComponent<Text>().text = TextStr.ToString();
            }
        });
        transform.Find("btn_5").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (TextStr.Length < 4)
            {
                TextStr.Append("5");
                transform.Find("img_input/Text").GetComponent<Text>().text = TextStr.ToString();
            }
        });
        transform.Find("btn_6").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (TextStr.Length < 4)
            {
                TextStr.Append("6");
                transform.Find("img_input/Text").GetComponent<Text>().text = TextStr.ToString();
            }
        });
        transform.Find("btn_7").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (TextStr.Length < 4)
            {
                TextStr.Append("7");
                transform.Find("img_input/Text").GetComponent<Text>().text = TextStr.ToString();
            }
        });
        transform.Find("btn_8").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (TextStr.Length < 4)
            {
                TextStr.Append("8");
                transform.Find("img_input/Text").GetComponent<Text>().text = TextStr.ToString();
            }
        });
        transform.Find("btn_9").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (TextStr.Length < 4)
            {
                TextStr.Append("9");
                transform.Find("img_input/Text").GetComponent<Text>().text = TextStr.ToString();
            }
        });
        transform.Find("btn_0").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (TextStr.Length < 4)
            {
                TextStr.Append("0");
                transform.Find("img_input/Text").GetComponent<Text>().text = TextStr.ToString();
            }
        });
        transform.Find("btn_confirm").GetComponent<Button>().onClick.AddListener(() =>
        {
            int birthYear;
            // An empty entry fails to parse, so pressing confirm then does nothing.
            if (!int.TryParse(TextStr.ToString(), out birthYear))
            {
                return;
            }
            // Age is just the difference of the years: a year 25 years before the current one
            // gives 25 and hides the keypad, while one exactly 20 years back gives 20 and does
            // not.
            int age = System.DateTime.Now.Year - birthYear;
            // A failed check keeps the typed digits on screen and gives no feedback; only success
            // clears the buffer before hiding, so the keypad shows an empty entry when it is
            // activated again.
            if (age > 20)
            {
                TextStr.Remove(0, TextStr.Length);
                transform.Find("img_input/Text").GetComponent<Text>().text = TextStr.ToString();
                this.gameObject.SetActive(false);
            }

        });
        transform.Find("btn_delete").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (TextStr.Length > 0)
            {
                // StringBuilder.Remove returns the same builder, so this assignment keeps TextStr
                // pointing at one buffer.
                TextStr = TextStr.Remove(TextStr.Length - 1, 1);
                transform.Find("img_input/Text").GetComponent<Text>().text = TextStr.ToString();
            }
        });
        transform.Find("btn_quit").GetComponent<Button>().onClick.AddListener(() =>
        {
            // Quitting clears the entry first, so it is empty if this keypad is shown again.
            TextStr.Remove(0, TextStr.Length);
            transform.Find("img_input/Text").GetComponent<Text>().text = TextStr.ToString();

            TinyTeam.UI.TTUIPage.ClosePage<UI_gamesetting>();
        });

    }

}
