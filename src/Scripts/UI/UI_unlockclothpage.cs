/*
 * Shows the clothing unlock offer, with buttons to buy everything, play an interstitial, open the
 * shop or quit. Active reads the gender passed as page data, localizes the labels and turns on the
 * back-button mask. Hide refreshes the lock icons on that gender's dress-up menu and then turns
 * the mask off. The buttons that close the page go through Hide, so the refresh follows them.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TinyTeam.UI;
using LitJson;
public class UI_unlockclothpage : TTUIPage
{
    private JsonData UIjsondata;

    public UI_unlockclothpage()
        : base(UIType.Fixed, UIMode.DoNothing, UICollider.None)
    {
        uiPath = "UIPrefab/UnlockclothPage";
    }

    /// <summary>
    /// Taken from page data in Active and kept when a later show passes none. Hide and the shop
    /// button read it as "boy" or "girl".
    /// </summary>
    private string currentGender = string.Empty;

    public override void Awake(GameObject go)
    {
        transform.Find("btn_storeall").GetComponent<Button>().onClick.AddListener(() =>
        {
            IapManager.instance.BuyAll();
            
        });

        transform.Find("btn_storecloth").GetComponent<Button>().onClick.AddListener(() =>
        {
            
        });
        transform.Find("btn_videofree").GetComponent<Button>().onClick.AddListener(() =>
        {
            AdmobManager.instance.PlayInterstitial();
                // Hides as soon as the interstitial is requested, without waiting for it to
                // finish.
                Hide();
            
        });
        transform.Find("btn_shop").GetComponent<Button>().onClick.AddListener(() =>
        {
            Hide();
            // Passes the same gender on as the shop page's data.
            TTUIPage.ShowPage<UI_shoppage>(currentGender);
        });
        transform.Find("btn_quit").GetComponent<Button>().onClick.AddListener(() =>
        {
            Hide();
        });

    }

    public override void Active()
    {
        if (this.data != null)
            currentGender = data.ToString();

        RefreshText();
            BackButtonImageCon.instance.ShowMask(true);
        base.Active();
    }

    public override void Hide()
    {
        // Two parents up is the root that holds NormalRoot. Any other value, such as the empty
        // default, skips the lock refresh.
        if (currentGender == "boy")
        {
            transform.parent.transform.parent.transform.Find("NormalRoot/BoyDressUPGame(Clone)/MenuCon/Menu").GetComponent<DressUpMenuCon>().RefreshBtnLock();
        }
        else if (currentGender == "girl")
        {
            transform.parent.transform.parent.transform.Find("NormalRoot/GirlDressUPGame(Clone)/MenuCon/Menu").GetComponent<DressUpMenuCon>().RefreshBtnLock();
        }
        base.Hide();
        BackButtonImageCon.instance.ShowMask(false);
    }

    private void RefreshText()
    {
        UIjsondata = LanguageManager.instance.GetUILanguage();

        if (LanguageManager.instance.GetisArabic())
        {
            // Arabic mirrors each label 180° about Y for right-to-left text. The else branch
            // resets rotation because the same labels may have been mirrored on an earlier show.
            foreach (Transform item in transform.Find("txt_dynamic").transform)
            {
                item.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
                item.GetComponent<Text>().font = LanguageManager.instance.GetFont();
            }
        }
        else
        {

            foreach (Transform item in transform.Find("txt_dynamic").transform)
            {
                item.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);

                item.GetComponent<Text>().font = LanguageManager.instance.GetFont();

            }
        }

        // Each lookup needs its exact key in the UI language data.
        transform.Find("txt_dynamic/store_all").GetComponent<Text>().text = UIjsondata["Unlock Everything"].ToString();
        transform.Find("txt_dynamic/removeadvertising").GetComponent<Text>().text = UIjsondata["Remove Ads"].ToString();
        transform.Find("txt_dynamic/store_cloth").GetComponent<Text>().text = UIjsondata["All Clothes"].ToString();
        transform.Find("txt_dynamic/videofree").GetComponent<Text>().text = UIjsondata["Watch Ads to Preview"].ToString();
    }
}
