/*
 * Runs a dress-up menu that switches between a main button panel and four sub-panels (skin, eye,
 * clothes, hair) under this object. Each sub-panel button plays a click sound and calls
 * ChooseOtherContent with the panel to open and the one stored in CurrentContentNum to close. It
 * then records the new number and shows a return button that sits beside this object under the
 * parent. Return and ShowMainContent bring back the main panel through the same method, and
 * RefreshBtnLock sets lock overlays on outfit buttons from a gender label and LevelManager.
 */
using UnityEngine;
using DG.Tweening;
using DG;

public class DressUpMenuCon : MonoBehaviour
{
    /// <summary>
    /// Panel codes used throughout: 0 main, 1 skin, 2 eye, 3 clothes, 4 hair. It starts at 1, so
    /// the first close call hides SkinContent. Going back to main does not reset it, so it keeps
    /// the last sub-panel number.
    /// </summary>
    private int CurrentContentNum = 1;
    // Use this for initialization
    void Start()
    {
        // Children are found by path at Start; if a child is renamed or btn_return is moved off
        // the parent, Find returns null and the GetComponent call throws.
        transform.Find("MainContent/btn_skin").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(btn_skinClick);
        transform.Find("MainContent/btn_eye").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(btn_eyeClick);
        transform.Find("MainContent/btn_hair").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(btn_hairClick);
        transform.Find("MainContent/btn_clothes").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(btn_clothesClick);
        transform.parent.Find("btn_return").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(btn_returnClick);
    }

    private void btn_skinClick()
    {
        AudioManager.instance.PlayButtonSound();
        ChooseOtherContent(1,CurrentContentNum);
        CurrentContentNum = 1;
        transform.parent.Find("btn_return").gameObject.SetActive(true);
    }
    private void btn_eyeClick()
    {
        AudioManager.instance.PlayButtonSound();
        ChooseOtherContent(2, CurrentContentNum);
        CurrentContentNum = 2;
        transform.parent.Find("btn_return").gameObject.SetActive(true);
    }
    private void btn_clothesClick()
    {
        AudioManager.instance.PlayButtonSound();
        // Snaps the clothes strip to x = -970 before the tween, so every open replays the same
        // slide right to x = 2010 over 2 seconds.
        transform.Find("ClothesContent").GetComponent<RectTransform>().anchoredPosition = new Vector2(-970, 3.7f);
        transform.Find("ClothesContent").GetComponent<RectTransform>().DOAnchorPosX(2010, 2, false);
        ChooseOtherContent(3, CurrentContentNum);
        CurrentContentNum = 3;
        transform.parent.Find("btn_return").gameObject.SetActive(true);
    }
    private void btn_hairClick()
    {
        AudioManager.instance.PlayButtonSound();
        ChooseOtherContent(4, CurrentContentNum);
        CurrentContentNum = 4;
        transform.parent.Find("btn_return").gameObject.SetActive(true);
        // Only the girl label gets the hair slide-in (x 24 to 940 over 1 second). For any other
        // label the hair panel opens wherever it was left.
        if (transform.Find("gender").GetComponent<UnityEngine.UI.Text>().text == "girl")
        {
            transform.Find("HairContent").GetComponent<RectTransform>().anchoredPosition = new Vector2(24, 4.8f);
            transform.Find("HairContent").GetComponent<RectTransform>().DOAnchorPosX(940f, 1f, false);
        }
    }
    private void btn_returnClick()
    {
        AudioManager.instance.PlayButtonSound();
        // CurrentContentNum is left as is, so on the next open the panel just hidden is passed as
        // closenum again and hidden a second time.
        ChooseOtherContent(0, CurrentContentNum);
        transform.parent.Find("btn_return").gameObject.SetActive(false);
    }

    public void ShowMainContent()
    {
        ChooseOtherContent(0, CurrentContentNum);
        transform.parent.Find("btn_return").gameObject.SetActive(false);
    }

    /// <summary>
    /// MainContent is hidden first on every call, and only case 0 shows it again. Example: on the
    /// eye panel (2), pressing hair calls (4, 2), which hides EyeContent, points the ScrollRect at
    /// HairContent and shows it. Codes outside 0 to 4 reach default and change nothing.
    /// </summary>
    private void ChooseOtherContent(int opennum,int closenum)
    {
        transform.Find("MainContent").gameObject.SetActive(false);
        switch (closenum)
        {
            case 0:
                break;
            case 1:
                transform.Find("SkinContent").gameObject.SetActive(false);
                break;
            case 2:
                transform.Find("EyeContent").gameObject.SetActive(false);
                break;
            case 3:
                transform.Find("ClothesContent").gameObject.SetActive(false);
                break;
            case 4:
                transform.Find("HairContent").gameObject.SetActive(false); ;
                break;
            default:
                break;
        }

        switch (opennum)
        {
            case 0:
                transform.Find("MainContent").gameObject.SetActive(true);
                break;
            // The skin case does not set ScrollRect.content, so scrolling keeps targeting
            // whichever panel was assigned last.
            case 1:
                transform.Find("SkinContent").gameObject.SetActive(true);
                break;
            case 2:
                GetComponent<UnityEngine.UI.ScrollRect>().content = transform.Find("EyeContent").GetComponent<RectTransform>();
                transform.Find("EyeContent").gameObject.SetActive(true);
                break;
            case 3:
                GetComponent<UnityEngine.UI.ScrollRect>().content = transform.Find("ClothesContent").GetComponent<RectTransform>();
                transform.Find("ClothesContent").gameObject.SetActive(true);
                break;
            case 4:
                GetComponent<UnityEngine.UI.ScrollRect>().content = transform.Find("HairContent").GetComponent<RectTransform>();
                transform.Find("HairContent").gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// A lock child is active while its item is still locked, hence the negation. Both genders
    /// share the brazil, britain, india and japan buttons; boy adds canada and mexico, girl adds
    /// china and spain. Buttons not listed keep their state, and any label other than boy or girl
    /// changes nothing.
    /// </summary>
    public void RefreshBtnLock()
    {
        if (transform.Find("gender").GetComponent<UnityEngine.UI.Text>().text == "boy")
        {
            transform.Find("ClothesContent/btn_brazil/lock").gameObject.SetActive(!LevelManager.instance.isBoyClothunLock("brazil"));
            transform.Find("ClothesContent/btn_britain/lock").gameObject.SetActive(!LevelManager.instance.isBoyClothunLock("britain"));
            transform.Find("ClothesContent/btn_canada/lock").gameObject.SetActive(!LevelManager.instance.isBoyClothunLock("canada"));
            transform.Find("ClothesContent/btn_india/lock").gameObject.SetActive(!LevelManager.instance.isBoyClothunLock("india"));
            transform.Find("ClothesContent/btn_japan/lock").gameObject.SetActive(!LevelManager.instance.isBoyClothunLock("japan"));
            transform.Find("ClothesContent/btn_mexico/lock").gameObject.SetActive(!LevelManager.instance.isBoyClothunLock("mexico"));
        }
        else if (transform.Find("gender").GetComponent<UnityEngine.UI.Text>().text == "girl")
        {
            transform.Find("ClothesContent/btn_brazil/lock").gameObject.SetActive(!LevelManager.instance.isGirlClothunLock("brazil"));
            transform.Find("ClothesContent/btn_britain/lock").gameObject.SetActive(!LevelManager.instance.isGirlClothunLock("britain"));
            transform.Find("ClothesContent/btn_china/lock").gameObject.SetActive(!LevelManager.instance.isGirlClothunLock("china"));
            transform.Find("ClothesContent/btn_india/lock").gameObject.SetActive(!LevelManager.instance.isGirlClothunLock("india"));
            transform.Find("ClothesContent/btn_japan/lock").gameObject.SetActive(!LevelManager.instance.isGirlClothunLock("japan"));
            transform.Find("ClothesContent/btn_spain/lock").gameObject.SetActive(!LevelManager.instance.isGirlClothunLock("spain"));
        }
    }
}
