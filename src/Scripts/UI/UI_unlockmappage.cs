/*
 * Shows the continent unlock offer with the same buttons as the clothing offer, but its shop
 * button opens the shop with "map" as data. Active localizes the labels and turns on the
 * back-button mask. Hide closes the page, has the ChooseCountry screen's ContinentLockManager
 * redraw its locks, and then turns the mask off.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TinyTeam.UI;
using LitJson;
public class UI_unlockmappage : TTUIPage
{
    private JsonData UIjsondata;

    public UI_unlockmappage()
        : base(UIType.Fixed, UIMode.DoNothing, UICollider.None)
    {
        uiPath = "UIPrefab/UnlockmapPage";
    }

    public override void Awake(GameObject go)
    {
        transform.Find("btn_storeall").GetComponent<Button>().onClick.AddListener(() =>
        {
            IapManager.instance.BuyAll();
           
            
        });

        transform.Find("btn_storemap").GetComponent<Button>().onClick.AddListener(() =>
        {

        });
        transform.Find("btn_videofree").GetComponent<Button>().onClick.AddListener(() =>
        {
            AdmobManager.instance.PlayInterstitial();
                // Hides as soon as the interstitial is requested, without waiting for it.
                Hide();
            
        });
        transform.Find("btn_shop").GetComponent<Button>().onClick.AddListener(() =>
        {
            Hide();
            TTUIPage.ShowPage<UI_shoppage>("map");
        });
        transform.Find("btn_quit").GetComponent<Button>().onClick.AddListener(() =>
        {
            Hide();
        });

    }

    public override void Active()
    {
        RefreshText();
        BackButtonImageCon.instance.ShowMask(true);
        base.Active();
    }

    public override void Hide()
    {
        base.Hide();
        // Climbs two parents to the root holding NormalRoot. The ChooseCountry clone must exist
        // there whenever this page closes.
        transform.parent.transform.parent.transform.Find("NormalRoot/ChooseCountry(Clone)").GetComponent<ContinentLockManager>().ShowLock();
        BackButtonImageCon.instance.ShowMask(false);
    }


    private void RefreshText()
    {
        UIjsondata = LanguageManager.instance.GetUILanguage();

        if (LanguageManager.instance.GetisArabic())
        {
            // Arabic mirrors each label about Y. The else branch restores rotation in case an
            // earlier show mirrored them.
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

        transform.Find("txt_dynamic/store_all").GetComponent<Text>().text = UIjsondata["Unlock Everything"].ToString();
        transform.Find("txt_dynamic/removeadvertising").GetComponent<Text>().text = UIjsondata["Remove Ads"].ToString();
        // The key includes a trailing space and must match the language data exactly.
        transform.Find("txt_dynamic/store_map").GetComponent<Text>().text = UIjsondata["All Continents "].ToString();
        transform.Find("txt_dynamic/videofree").GetComponent<Text>().text = UIjsondata["Watch Ads to Preview"].ToString();

    }
}
