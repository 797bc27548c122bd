/*
 * Popup store page that wires the purchase and restore buttons, fills localized labels and prices,
 * and hides banner ads while open. Active copies the calling page's name from data into
 * currentPage. Hide uses that name to make the page's menu or map refresh its locks, then brings
 * back the banner and clears the mask. Only the buy-all and restore buttons call IapManager here.
 */
using LitJson;
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UI_shoppage : TTUIPage {
    private JsonData UIjsondata;
    private bool backButtonisShow;
    private bool dressUpButtonisShow;

    /// <summary>
    /// Kept between openings: Active only overwrites it when data is non-null, so opening the store
    /// without data reuses the previous caller's name.
    /// </summary>
    private string currentPage = string.Empty;
    public UI_shoppage () : base (UIType.PopUp, UIMode.DoNothing, UICollider.None) {
        uiPath = "UIPrefab/Shoppage";
    }
    public override void Awake (GameObject go) {
        transform.Find ("btn_storeall").GetComponent<Button> ().onClick.AddListener (() => { //商店购买所有
            AudioManager.instance.PlayButtonSound ();
            //调用内购接口
            IapManager.instance.BuyAll ();

        });
        transform.Find ("btn_storecloth").GetComponent<Button> ().onClick.AddListener (() => { //商店购买服装
            AudioManager.instance.PlayButtonSound ();
        });
        transform.Find ("btn_storemap").GetComponent<Button> ().onClick.AddListener (() => { //商店购买地图
            AudioManager.instance.PlayButtonSound ();
        });
        transform.Find ("btn_removeadvertising").GetComponent<Button> ().onClick.AddListener (() => { //商店购买去广告
            AudioManager.instance.PlayButtonSound ();
        });
        transform.Find ("btn_restore").GetComponent<Button> ().onClick.AddListener (() => { //恢复购买
            AudioManager.instance.PlayButtonSound ();
            //调用内购接口
            IapManager.instance.Restore ();
        });
        transform.Find ("btn_quit").GetComponent<Button> ().onClick.AddListener (() => { //关闭商店
            AudioManager.instance.PlayButtonSound ();
            Hide ();
        });
    }

    public override void Active () {
        if (data != null) {
            currentPage = data.ToString ();
        }

        // Banner ads are removed while the store is open and replayed in Hide, just as the mask is
        // shown here and cleared there.
        AdmobManager.instance.RemoveBannerADs ();
        RefreshText ();
        BackButtonImageCon.instance.ShowMask (true);
        base.Active ();
    }

    public override void Hide () {
        // Goes up two levels from this page to the UI root, then looks under NormalRoot for the
        // caller's instantiated object by its clone name, so that object must still be loaded.
        // Refreshing locks here makes purchases made in the store show once it closes.
        if (currentPage == "boy") {
            transform.parent.transform.parent.transform.Find ("NormalRoot/BoyDressUPGame(Clone)/MenuCon/Menu").GetComponent<DressUpMenuCon> ().RefreshBtnLock ();
        } else if (currentPage == "girl") {
            transform.parent.transform.parent.transform.Find ("NormalRoot/GirlDressUPGame(Clone)/MenuCon/Menu").GetComponent<DressUpMenuCon> ().RefreshBtnLock ();
        } else if (currentPage == "map") {
            transform.parent.transform.parent.transform.Find ("NormalRoot/ChooseCountry(Clone)").GetComponent<ContinentLockManager> ().ShowLock ();
        } else if (currentPage == "startScene") {

        }
        base.Hide ();
        AdmobManager.instance.PlayBannerADs ();
        BackButtonImageCon.instance.ShowMask (false);

    }

    /// <summary>
    /// Every child of txt_dynamic needs a Text component, since both loops set a font on each;
    /// Arabic mirrors them with a 180-degree Y rotation.
    /// </summary>
    private void RefreshText () {
        UIjsondata = LanguageManager.instance.GetUILanguage ();
        if (LanguageManager.instance.GetisArabic ()) {
            foreach (RectTransform item in transform.Find ("txt_dynamic").transform) {
                item.GetComponent<RectTransform> ().localRotation = Quaternion.Euler (0, 180, 0);
                item.GetComponent<Text> ().font = LanguageManager.instance.GetFont ();
            }
        } else {
            foreach (RectTransform item in transform.Find ("txt_dynamic").transform) {
                item.GetComponent<RectTransform> ().localRotation = Quaternion.Euler (0, 0, 0);
                item.GetComponent<Text> ().font = LanguageManager.instance.GetFont ();
            }
        }

        // Labels come from JSON keys that must match exactly, including the trailing space in "All
        // Continents "; prices are fetched from IapManager by product ID each time the store
        // opens.
        transform.Find ("txt_dynamic/store_all").GetComponent<Text> ().text = UIjsondata["Unlock Everything"].ToString ();
        transform.Find ("txt_dynamic/removeadvertising").GetComponent<Text> ().text = UIjsondata["Remove Ads"].ToString ();
        transform.Find ("txt_dynamic/amount_all").GetComponent<Text> ().text = IapManager.instance.GetIAPPrice ("IAPID_ALL");

        transform.Find ("txt_dynamic/store_cloth").GetComponent<Text> ().text = UIjsondata["All Clothes"].ToString ();
        transform.Find ("txt_dynamic/amount_cloth").GetComponent<Text> ().text = IapManager.instance.GetIAPPrice ("IAPID_COMPLEXION");

        transform.Find ("txt_dynamic/store_map").GetComponent<Text> ().text = UIjsondata["All Continents "].ToString ();
        transform.Find ("txt_dynamic/store_ad").GetComponent<Text> ().text = UIjsondata["Remove Ads"].ToString ();
        transform.Find ("txt_dynamic/amount_map").GetComponent<Text> ().text = IapManager.instance.GetIAPPrice ("IAPID_SYSTEM");
        transform.Find ("txt_dynamic/amount_ad").GetComponent<Text> ().text = IapManager.instance.GetIAPPrice ("IAPID_NO_ADS");
        transform.Find ("txt_dynamic/restore").GetComponent<Text> ().text = UIjsondata["Restore"].ToString ();
    }
}
