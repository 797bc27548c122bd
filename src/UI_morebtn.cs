/*
 * Builds a scrollable "more games" panel with one card per Allgame value, and animates the
 * launcher button that opens it. Start picks a horizontal or vertical container from the screen's
 * aspect and sizes it for totalNum cards. It then instantiates a cell prefab per enum value,
 * loading its images from Resources by the enum name and its text from LanguageManager. Tapping a
 * card either closes the panel or opens that game's store URL, optionally behind a parental gate
 * whose callbacks read the shared moreUrl field. Update swaps the launcher button's logo every
 * three seconds with a flip tween.
 */
using UnityEngine;
using System;
using DG.Tweening;
using TinyTeam.UI;
using UnityEngine.UI;
using System.Collections;
using TinyTeam;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using DragonBones;
using LitJson;
using UnityEngine.Events;

public class UI_morebtn : MonoBehaviour {

    /// <summary>
    /// Declaration order matters: the integer values index the logo cycle in Update and are
    /// compared against currentGameNum, and each name is also a Resources sprite name and an
    /// AllmoreURL key.
    /// </summary>
    enum Allgame {
        kidsword,
        animalsounds,
        electric,
        designTrains,
        spaceExploration,
        railTransit,
        bodysystem,
        girlBody,
        boyBody,
        worldMap,
        cardGame,
        kidsABC,
        dinosaurGame,
        designTrainsLite,
        spaceGameLite,
        kidsABCLite,
        learningGame,
    };

    /// <summary>
    /// Allgame index of the logo now on the launcher button; it starts at 1, so the first swap
    /// shows index 2.
    /// </summary>
    private int currentBgNum = 1;
    private string btnbgPath = "Texture/more/logo/";
    private float timer = 0;
    /// <summary>
    /// Compared with the enum position plus one, so with 10 the card at zero-based position 9
    /// (worldMap) closes the panel instead of opening a link.
    /// </summary>
    private int currentGameNum = 10;//可配置变量
    private string bgPath = "Texture/more/bg/";
    private string PrefabPath = "GamePrefab/more/cell";
    protected ParentalGate parentalGate;
    /// <summary>
    /// Must equal the number of Allgame values (17), because it sets both the container size and
    /// the wrap point of the logo cycle.
    /// </summary>
    private int totalNum = 17;
    /// <summary>
    /// URL of the card tapped while the parental gate is open; OnParentAgree reads it later.
    /// </summary>
    private string moreUrl;
    private Transform currentContent;
    public bool isConfirm = false;//true 表示打开外部链接需要家长门  false 为不需要

    /// <summary>
    /// Keys are the exact Allgame names, because lookups use tempkey.ToString(); a name with no
    /// entry would throw KeyNotFoundException on tap.
    /// </summary>
    Dictionary<string, string> AllmoreURL = new Dictionary<string, string>
    {
        {"kidsword","https://itunes.apple.com/cn/app/id1450602959?mt=8"},
        {"animalsounds","https://itunes.apple.com/cn/app/id1450605419?mt=8"},
        {"electric","https://itunes.apple.com/cn/app/id1456242514?mt=8"},
        {"designTrains","https://itunes.apple.com/cn/app/id1449960629?mt=8"},
        {"spaceExploration","https://itunes.apple.com/cn/app/id1447803150?mt=8"},
        {"railTransit","https://itunes.apple.com/cn/app/id1443692873?mt=8"},
        {"bodysystem","https://itunes.apple.com/cn/app/id1444384087?mt=8"},
        {"girlBody","https://itunes.apple.com/cn/app/id1437710911?mt=8"},
        {"boyBody","https://itunes.apple.com/cn/app/id1443692865?mt=8"},
        {"worldMap","https://itunes.apple.com/cn/app/id1438397092?mt=8"},
        {"cardGame","https://itunes.apple.com/cn/app/id1450611725?mt=8"},
        {"kidsABC","https://itunes.apple.com/cn/app/id1450612290"},
        {"dinosaurGame","https://itunes.apple.com/cn/app/id1454225743"},
        {"designTrainsLite","https://itunes.apple.com/cn/app/id1450352213?mt=8"},
        {"spaceGameLite","https://itunes.apple.com/cn/app/id1449215320?mt=8"},
        {"kidsABCLite","https://itunes.apple.com/cn/app/id1453376045?mt=8"},
        {"learningGame","https://itunes.apple.com/cn/app/id1461441977?mt=8"},
    };

    void Start () {
        if (Screen.width > Screen.height) {
            currentContent = transform.Find ("more/Rect/Content_h").transform; //卡片容器
            // Integer division lays cards out two per column: 17 / 2 + 1 = 9 columns, so the width
            // is 480 * 9 + 200 = 4520, and the x position on the next line is half of that, 2260.
            currentContent.transform.GetComponent<RectTransform> ().sizeDelta = new Vector2 (480 * (totalNum / 2 + 1) + 200, 819); //横屏下的容器宽高，可根据需要添加  speciclsize
            currentContent.transform.GetComponent<RectTransform> ().anchoredPosition = new Vector2 ((480 * (totalNum / 2 + 1) + 200) / 2, -26); //容器位置， speciclPosition
            transform.Find ("more/Rect").GetComponent<ScrollRect> ().horizontal = true; //横屏滑动布局
        } else {
            currentContent = transform.Find ("more/Rect/Content_v").transform; //卡片容器
            // Portrait uses the same count: 9 rows of 400 give a height of 3600 and a y position
            // of -1800.
            currentContent.transform.GetComponent<RectTransform> ().sizeDelta = new Vector2 (984, 400 * (totalNum / 2 + 1)); //竖屏下的容器宽高，可根据需要添加
            currentContent.transform.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (59, -400 * (totalNum / 2 + 1) / 2); //容器位置
            transform.Find ("more/Rect").GetComponent<ScrollRect> ().vertical = true; //竖屏滑动布局
        }
        // Set after the branch so the ScrollRect scrolls whichever container was chosen; only the
        // matching scroll axis was enabled above.
        transform.Find ("more/Rect").GetComponent<ScrollRect> ().content = currentContent.GetComponent<RectTransform> ();
        Font font;
        if (LanguageManager.instance.GetLanguageName () == "SimplifiedChinese" || LanguageManager.instance.GetLanguageName () == "TraditionalChinese") {
            font = Resources.Load ("Font/ChineseSimplified") as Font;

        } else {
            font = Resources.Load ("Font/English") as Font;
        }

        //文字本地化 
        foreach (Allgame tempkey in Enum.GetValues (typeof (Allgame))) {
            GameObject currentgameObject = Resources.Load (PrefabPath) as GameObject;
            currentgameObject = GameObject.Instantiate (currentgameObject);
            currentgameObject.transform.SetParent (currentContent);
            // By default SetParent keeps the world transform, which can change the local scale
            // under a scaled canvas; this line resets the card to 1.
            currentgameObject.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
            currentgameObject.transform.Find ("bg_game").GetComponent<Image> ().sprite = Resources.Load<Sprite> (bgPath + tempkey.ToString ()); //背景img
            currentgameObject.transform.Find ("bg_icon").GetComponent<Image> ().sprite = Resources.Load<Sprite> (btnbgPath + tempkey.ToString ()); //logo img
            currentgameObject.transform.Find ("bg_download/txt_download").GetComponent<Text> ().font = font;
            currentgameObject.transform.Find ("txt_info").GetComponent<Text> ().font = font;
            currentgameObject.name = tempkey.ToString ();
            if (LanguageManager.instance.GetLanguageName () == "SimplifiedChinese" || LanguageManager.instance.GetLanguageName () == "TraditionalChinese") {
                currentgameObject.transform.Find ("txt_info").GetComponent<Text> ().text = LanguageManager.instance.GetChineseStr (tempkey.ToString ());
                currentgameObject.transform.Find ("bg_download/txt_download").GetComponent<Text> ().text = LanguageManager.instance.GetChineseStr ("download");
            } else {
                currentgameObject.transform.Find ("txt_info").GetComponent<Text> ().text = LanguageManager.instance.GetEnglishStr (tempkey.ToString ());
                currentgameObject.transform.Find ("bg_download/txt_download").GetComponent<Text> ().text = LanguageManager.instance.GetEnglishStr ("download");
            }
            currentgameObject.transform.Find ("btn_more").GetComponent<Button> ().onClick.AddListener (() => { //点击卡片，谨慎设置
                if ((int) tempkey + 1 == currentGameNum) {
                    backMore ();
                } else {
                    // With the gate on, the URL is only stored here; it is opened from
                    // OnParentAgree once the gate reports agreement.
                    if (isConfirm) {
                        parentalGate = UIManager.instance.ShowParentalGate (GameObject.Find ("Canvas").transform);
                        parentalGate.onParentAgree += OnParentAgree;
                        parentalGate.onParentNotAgree += OnParentNotAgree;
                        moreUrl = AllmoreURL[tempkey.ToString ()];
                    } else {
                        OpenWebPage.instance.OpenPage (AllmoreURL[tempkey.ToString ()]);
                    }
                }

            });
        }

        transform.Find ("btn_more").GetComponent<Button> ().onClick.AddListener (() => { //打开更多
            AudioManager.instance.PlayButtonSound ();
            transform.Find ("more").gameObject.SetActive (true);
        });
        transform.Find ("more/btn_quit").GetComponent<Button> ().onClick.AddListener (() => { //关闭更多
            AudioManager.instance.PlayButtonSound ();
            backMore ();
        });
    }

    /// <summary>
    /// Adds up frame time until three seconds pass, then advances currentBgNum and wraps from
    /// totalNum - 1 (16) back to 0, so all seventeen logos cycle in order.
    /// </summary>
    void Update () {
        if (timer < 3) {
            timer += Time.deltaTime;
        } else {
            timer = 0;
            if (currentBgNum == (totalNum - 1)) {
                currentBgNum = 0;
            } else {
                currentBgNum++;
            }
            transform.Find ("btn_more").GetComponent<Image> ().sprite = Resources.Load<Sprite> (btnbgPath + ((Allgame) currentBgNum).ToString ());
            // Turning the button edge-on (90 degrees on Y) and tweening it back to 0 over 0.5 s
            // makes the new sprite look as if it flips into view.
            transform.Find ("btn_more").GetComponent<RectTransform> ().rotation = Quaternion.Euler (0, 90, 0);
            transform.Find ("btn_more").GetComponent<RectTransform> ().DORotateQuaternion (Quaternion.Euler (0, 0, 0), 0.5f);
        }

    }

    void backMore () {
        transform.Find ("more").gameObject.SetActive (false);
    }

    /// <summary>
    /// Both handlers are removed before the gate is destroyed so it holds no delegates into this
    /// component; the not-agree path below does the same without opening the page.
    /// </summary>
    private void OnParentAgree () {
        OpenWebPage.instance.OpenPage (moreUrl);
        parentalGate.onParentAgree -= OnParentAgree;
        parentalGate.onParentNotAgree -= OnParentNotAgree;
        Destroy (parentalGate.gameObject);
    }

    private void OnParentNotAgree () {
        parentalGate.onParentAgree -= OnParentAgree;
        parentalGate.onParentNotAgree -= OnParentNotAgree;
        Destroy (parentalGate.gameObject);
    }

    /// <summary>
    /// After half a second, and only in landscape, turns off the content's GridLayoutGroup so it
    /// stops placing the cards, then moves every card 200 units right.
    /// </summary>
    IEnumerator SetPos () {
        yield return new WaitForSeconds (0.5f);
        if (Screen.width > Screen.height) {
            currentContent.GetComponent<GridLayoutGroup> ().enabled = false;
            foreach (Transform item in currentContent) {
                item.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (item.GetComponent<RectTransform> ().anchoredPosition.x + 200, item.GetComponent<RectTransform> ().anchoredPosition.y);
            }
        }
    }
}
