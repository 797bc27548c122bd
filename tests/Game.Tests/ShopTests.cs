/*
 * Checks the shop and store plumbing against the store as the test host answers it. Only product
 * ids marked paid through IapAdapter.MarkPaid are granted. Plugin messages sent to [PluginManager]
 * reach IapManager, and banner and icon ads are logged in Host.Calls. The cloth unlock offer and
 * the ad notice are opened directly with TTUIPage.ShowPage.
 */
using System;
using System.Linq;
using System.Reflection;
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    private static string Text(string page, string path) { return Page(page).Find(path).GetComponent<Text>().text; }

    [Fact]
    public void ShopBuysAndRestoresOnlyWhatTheStoreAnswersPaid()
    {
        Start();
        Click("btn_shop");

        Assert.True(IsOpen("Shoppage"));
        Assert.Equal("Unlock Everything", Text("Shoppage", "txt_dynamic/store_all"));
        Assert.Equal("Restore", Text("Shoppage", "txt_dynamic/restore"));
        // Opening the shop removes the banner; quitting it plays the banner again.
        Assert.Equal("AdmobManager.RemoveBannerADs", Host.Calls.Last());

        // Restore and the purchase of product 2 are both sent, but nothing is granted until the
        // store marks the product paid.
        Click("btn_restore");
        Click("btn_storeall");
        Assert.Contains("IapAdapter.restore", Host.Calls);
        Assert.Contains("IapAdapter.purchase(2)", Host.Calls);
        Assert.Equal(0, PlayerPrefs.GetInt("2"));
        Assert.False(IapManager.instance.isBuyAfrica());

        // Once product 2 is paid, buying it sets its PlayerPrefs flag to 1 and unlocks Africa;
        // restoring product 4 grants no ads.
        IapAdapter.MarkPaid("2");
        Click("btn_storeall");
        Assert.Equal(1, PlayerPrefs.GetInt("2"));
        Assert.True(IapManager.instance.isBuyAfrica());
        IapAdapter.MarkPaid("4");
        Click("btn_restore");
        Assert.True(IapManager.instance.isBuyNoads());

        Click("btn_quit");
        Assert.False(IsOpen("Shoppage"));
        Assert.Equal("AdmobManager.PlayBannerADs", Host.Calls.Last());
    }

    [Fact]
    public void PluginAnswersReachIapManagerAndTheIconAdRepeats()
    {
        Start();
        GameObject plugin = GameObject.Find("[PluginManager]");
        string json = "{\"product_id\":\"2\"}";

        // isIap is set between request begin and end. Failures, cancels, no-restore, not-ready and
        // an empty restore answer grant nothing, and isIap has cleared 1.1 s after the end.
        plugin.SendMessage("OnProductRequestBegin", "");
        Assert.True(PluginManager.Instance.isIap);
        foreach (string answer in new[] { "OnPurchaseFailed", "OnPurchaseCancelled", "OnRestoreFailed", "OnRestoreCancelled" })
            plugin.SendMessage(answer, json);
        plugin.SendMessage("OnNoRestore", "");
        plugin.SendMessage("OnProductsNotReady", "");
        plugin.SendMessage("OnRestoreQuerySuccess", "");
        Assert.False(IapManager.instance.isBuyAfrica());
        plugin.SendMessage("OnProductRequestEnd", "");
        Host.Run(1.1f);
        Assert.False(PluginManager.Instance.isIap);

        // A purchase success grants product 2 and a restore listing 4 grants no ads; the price
        // message stores the price under the Africa id.
        plugin.SendMessage("OnPurchaseSuccess", json);
        Assert.True(IapManager.instance.isBuyAfrica());
        plugin.SendMessage("OnRestoreQuerySuccess", "{\"product_ids\":[\"4\"]}");
        Assert.True(IapManager.instance.isBuyNoads());
        plugin.SendMessage("OnIAPInfoGeted", "{\"product_id\":\"2\",\"product_price\":\"$2.99\"}");
        Assert.Equal("$2.99", IapManager.instance.GetIAPPrice(IapManager.IAPID_AFRICA));
        // Reads the private field named like each event, except OnRateusSuccedEvent, and checks
        // that its delegate's target is an IapManager.
        foreach (EventInfo e in typeof(PluginManager).GetEvents().Where(e => e.Name != "OnRateusSuccedEvent"))
            Assert.IsType<IapManager>(((Delegate)typeof(PluginManager).GetField(e.Name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(PluginManager.Instance)).Target);

        // A denied message passes false to OnPermissionAction; RequestPermission passes true here.
        bool? granted = null;
        PluginManager.Instance.OnPermissionAction = value => granted = value;
        plugin.SendMessage("onPermissionDenied", "100");
        Assert.False(granted);
        PluginManager.Instance.RequestPermission();
        Assert.True(granted);

        // The native icon ad shows once at start and again after 30 s.
        Assert.Equal(1, Host.Calls.Count(c => c == "ADManager.ShowNativeIconAD"));
        Host.Run(30);
        Assert.Equal(2, Host.Calls.Count(c => c == "ADManager.ShowNativeIconAD"));
    }

    [Fact]
    public void ClothUnlockOfferOnTheBoyDressUpPage()
    {
        Start();
        Click("btn_earth");
        Click("btn_southamerica");
        Click("southamerica/point_brazil");
        Click("Main/btn_boydress");
        Transform lockIcon = Page("BoyDressUPGame").Find("MenuCon/Menu/ClothesContent/btn_brazil/lock");

        TTUIPage.ShowPage<UI_unlockclothpage>("boy");
        Assert.Equal("Watch Ads to Preview", Text("UnlockclothPage", "txt_dynamic/videofree"));
        // The video button plays an interstitial and closes the offer.
        Click("btn_videofree");
        Assert.Equal("AdmobManager.PlayInterstitial", Host.Calls.Last());
        Assert.False(IsOpen("UnlockclothPage"));

        TTUIPage.ShowPage<UI_unlockclothpage>("boy");
        // The lock is forced on so that quitting can be seen to hide it; the shop route below does
        // the same and leaves the dress-up page open.
        lockIcon.gameObject.SetActive(true);
        Click("btn_quit");
        Assert.False(IsOpen("UnlockclothPage"));
        Assert.False(lockIcon.gameObject.activeSelf);

        TTUIPage.ShowPage<UI_unlockclothpage>("boy");
        Click("btn_shop");
        Assert.True(IsOpen("Shoppage"));
        lockIcon.gameObject.SetActive(true);
        Click("btn_quit");
        Assert.False(IsOpen("Shoppage"));
        Assert.False(lockIcon.gameObject.activeSelf);
        Assert.True(IsOpen("BoyDressUPGame"));
    }

    [Fact]
    public void AdNoticeShowsItsTextAndCloses()
    {
        Start();
        TTUIPage.ShowPage<UI_admessage>();

        Assert.Equal("This game is free. It shows ads to stay free.", Text("AdLoadprompt", "txt_message"));
        Click("btn_quit");
        Assert.False(IsOpen("AdLoadprompt"));
    }
}
