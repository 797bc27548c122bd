/*
 * Walks the start menu, world map, continent panels, country pages and info page, checking which
 * pages and overlays open, which voice clip is set, which popups appear, and which platform calls
 * are logged. The helpers read state: Shown reads a child of a named page, Overlay reads the
 * back-button overlay, Popup reads the popup root and Voice reads the clip name. Several tests
 * depend on saved PlayerPrefs dates, on paid state set before Start, or on an environment language
 * that must be cleared afterwards.
 */
using System;
using System.Linq;
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldMapTests : GameTest
{
    /// <summary>
    /// Unlike the one-argument Shown used by the cooking tests, this one takes the page to search.
    /// </summary>
    private static bool Shown(string page, string path) { return Page(page).Find(path).gameObject.activeSelf; }

    private static bool Overlay(string button) { return GameObject.Find("BackButtonImage").transform.Find(button).gameObject.activeSelf; }

    /// <summary>
    /// Transform.Find returns null for a missing child, so the Null and NotNull asserts can tell
    /// whether a popup was created.
    /// </summary>
    private static Transform Popup(string name) { return GameObject.Find("UIRoot/PopupRoot").transform.Find(name); }

    /// <summary>
    /// Gives the name of the clip assigned to the voice source, which does not show whether it is
    /// playing.
    /// </summary>
    private static string Voice() { return AudioManager.instance.transform.Find("voice").GetComponent<AudioSource>().clip.name; }

    [Fact]
    public void StartMenuButtonsOpenTheMapRatingShopAndSettings()
    {
        Start();
        Click("btn_earth");
        Assert.True(IsOpen("WorldMapMain"));
        Click("btn_return");
        Assert.False(IsOpen("WorldMapMain"));

        // This button's popup opens under the popup root, not as a page.
        Click("btn_evalute");
        Assert.True(Popup("Evalute").gameObject.activeSelf);
        Click("btn_shop");
        Assert.True(IsOpen("Shoppage"));
        Click("btn_parent");
        Assert.True(IsOpen("GameSetting"));
    }

    [Fact]
    public void ContinentShowsItsPanelAndVoiceAndReturnRelocksTheTimedContinents()
    {
        Start();
        Click("btn_earth");
        Click("btn_asia");
        Assert.True(IsOpen("ChooseCountry"));
        Assert.False(IsOpen("WorldMapMain"));
        Assert.True(Shown("ChooseCountry", "asia"));
        Assert.False(Shown("ChooseCountry", "oceania"));
        // Clip names are compared exactly, so the capital A here and the lowercase southamerica
        // below must both match.
        Assert.Equal("Asia", Voice());

        Click("btn_return");
        Assert.True(IsOpen("WorldMapMain"));
        Assert.False(IsOpen("ChooseCountry"));
        // After the return, the stored africa string must parse to a time more than a day before
        // now; a value two days old would pass.
        Assert.True(DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("africa")) > TimeSpan.FromDays(1));

        Click("btn_southamerica");
        Assert.True(Shown("ChooseCountry", "southamerica"));
        Assert.False(Shown("ChooseCountry", "asia"));
        // Opening South America also leaves the shared lockbg hidden.
        Assert.False(Shown("ChooseCountry", "lockbg"));
        Assert.Equal("southamerica", Voice());
    }

    [Fact]
    public void FirstRunGuideLeadsFromTheStartToAustraliaAndTheFlagGame()
    {
        // Each guide step hides the current page's mask and shows the next page's mask, ending at
        // the flag game.
        Start(firstRun: true);
        Click("mask/btn_play");
        Assert.False(Shown("StartScene", "mask"));
        Assert.True(Shown("WorldMapMain", "mask"));
        Click("mask/btn_oceania");
        Assert.True(Shown("ChooseCountry", "oceania"));
        Assert.True(Shown("ChooseCountry", "mask"));

        Click("mask/btn_australia");
        Assert.False(Shown("ChooseCountry", "mask"));
        Assert.True(IsOpen("CountryMain"));
        // The country page's background sprite is named after the chosen country.
        Assert.Equal("australia", Page("CountryMain").Find("Main/bg").GetComponent<Image>().sprite.name);
        Assert.True(Shown("CountryMain", "Main/mask"));
        Click("Main/mask/btn_flag");
        Assert.False(Shown("CountryMain", "Main/mask"));
        Assert.True(Shown("CountryMain", "CountryGame"));
    }

    [Fact]
    public void UnpaidAfricaAndEuropeOpenTheirShopsAndTheLockFollowsLevelManager()
    {
        Start();
        Click("btn_earth");
        Click("btn_africa");
        // Unity adds "(Clone)" to the name of an instantiated object, so the popup is looked up by
        // that name.
        Assert.NotNull(Popup("UI_shopafrica(Clone)"));
        Assert.False(Shown("ChooseCountry", "africa/lock_bg"));
        Assert.False(Shown("ChooseCountry", "lockbg"));

        Click("btn_return");
        Click("btn_europe");
        Assert.NotNull(Popup("UI_shopeurope(Clone)"));
        Assert.False(Shown("ChooseCountry", "europe/lock_bg"));
        Click("btn_return");
        Click("btn_northamerica");
        // North America opens the evaluteUnlock popup rather than a shop, and its lock stays
        // hidden.
        Assert.NotNull(Popup("evaluteUnlock"));
        Assert.False(Shown("ChooseCountry", "northamerica/lock_bg"));
        Assert.False(Shown("ChooseCountry", "lockbg"));
    }

    [Fact]
    public void UnlockMapPageBuysPlaysAVideoAndLeadsToTheShop()
    {
        Start();
        Click("btn_earth");
        Click("btn_africa");
        // The unlock page is opened directly instead of from a map button.
        TTUIPage.ShowPage<UI_unlockmappage>();
        Click("btn_storeall");
        // Store-all logs a purchase of product 2, and the video button logs an interstitial and
        // closes the page.
        Assert.Contains("IapAdapter.purchase(2)", Host.Calls);
        Click("btn_videofree");
        Assert.Contains("AdmobManager.PlayInterstitial", Host.Calls);
        Assert.False(IsOpen("UnlockmapPage"));

        TTUIPage.ShowPage<UI_unlockmappage>();
        // The button is found under the page's clone name, so this is the button inside the unlock
        // page.
        Click("UnlockmapPage(Clone)/btn_shop");
        Assert.False(IsOpen("UnlockmapPage"));
        Assert.True(IsOpen("Shoppage"));
    }

    [Fact]
    public void ClosingTheShopOpenedFromTheMapHidesAShowingLock()
    {
        Start();
        Click("btn_earth");
        Click("btn_africa");
        // The shop is opened with "map", and both locks are forced visible, so the test can check
        // that quitting hides them.
        TTUIPage.ShowPage<UI_shoppage>("map");
        Page("ChooseCountry").Find("africa/lock_bg").gameObject.SetActive(true);
        Page("ChooseCountry").Find("lockbg").gameObject.SetActive(true);
        Click("Shoppage(Clone)/btn_quit");
        Assert.False(Shown("ChooseCountry", "africa/lock_bg"));
        Assert.False(Shown("ChooseCountry", "lockbg"));
    }

    [Fact]
    public void PaidAfricaOpensWithNoShopPopup()
    {
        // Product 2 is marked paid before Start. After that, Africa opens with no shop popup but
        // Europe still shows its own.
        IapAdapter.MarkPaid("2");
        Start();
        Click("btn_shop");
        Click("btn_storeall");
        Click("Shoppage(Clone)/btn_quit");
        Click("btn_earth");
        Click("btn_africa");
        Assert.Null(Popup("UI_shopafrica(Clone)"));
        Click("btn_return");
        Click("btn_europe");
        Assert.NotNull(Popup("UI_shopeurope(Clone)"));
    }

    [Fact]
    public void CountryPageShowsItsBackgroundAndTheKoalaAnnouncer()
    {
        Start();
        Click("btn_earth");
        Click("btn_asia");
        Click("asia/point_china");
        Assert.True(IsOpen("CountryMain"));
        Assert.False(IsOpen("ChooseCountry"));
        Assert.Equal("china", Page("CountryMain").Find("Main/bg").GetComponent<Image>().sprite.name);
        Assert.True(IsOpen("KoalaPage"));
        Assert.Equal("China", GameObject.Find("KoalaPage(Clone)/koalaAnimation/flag/Text").GetComponent<Text>().text);
        Assert.Equal("china", Voice());

        // The first tap plus 1 s keeps the koala page open; a second tap plus 1.5 s closes it.
        Host.Press(500, 300);
        Host.Release();
        Host.Run(1);
        Assert.True(IsOpen("KoalaPage"));
        Host.Press(500, 300);
        Host.Release();
        Host.Run(1.5f);
        Assert.False(IsOpen("KoalaPage"));

        // No interstitial comes on the first country; after the return, Gchina must hold a date
        // over a day old, and then opening Japan logs the interstitial.
        Assert.DoesNotContain("ADManager.ShowInterstitialVideoAd(categorypage)", Host.Calls);
        Click("Main/btn_return");
        Assert.True(IsOpen("ChooseCountry"));
        Assert.False(IsOpen("CountryMain"));
        Assert.True(Shown("ChooseCountry", "asia"));
        Assert.True(DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("Gchina")) > TimeSpan.FromDays(1));
        Click("asia/point_japan");
        Assert.Contains("ADManager.ShowInterstitialVideoAd(categorypage)", Host.Calls);
        Assert.Equal("Japan", GameObject.Find("KoalaPage(Clone)/koalaAnimation/flag/Text").GetComponent<Text>().text);
    }

    [Fact]
    public void InfoShowsEveryCountrysTextAndQuitBringsBackTheButtons()
    {
        Start();
        Click("btn_earth");
        foreach (string continent in new[] { "asia", "africa", "europe", "northamerica", "southamerica", "oceania" })
        {
            Click("btn_" + continent);
            // ToList takes the list of point children before any clicks, so the loop does not read
            // the hierarchy while pages change.
            foreach (Transform point in Page("ChooseCountry").Find(continent).Cast<Transform>().Where(t => t.name.StartsWith("point_")).ToList())
            {
                Click(continent + "/" + point.name);
                Click("Main/btn_info");
                Text info = Page("CountryInfo").Find("txt_info").GetComponent<Text>();
                Assert.NotEqual("", info.text);
                // Same checks that the text uses the loaded English font object itself.
                Assert.Same(Resources.Load("Font/countryinfofont/English"), info.font);
                // The back and boy overlay buttons are hidden while the info page is open and come
                // back after quit.
                Assert.False(Overlay("back") || Overlay("boy"));
                Click("btn_quit");
                Assert.False(IsOpen("CountryInfo"));
                Assert.True(Overlay("back") && Overlay("boy"));
                Click("Main/btn_return");
            }
            Click("btn_return");
        }
        // After the loop, the info text still on the page must contain the New Zealand sentence.
        Assert.Contains("New Zealand's capital is Wellington", Page("CountryInfo").Find("txt_info").GetComponent<Text>().text);
    }

    [Fact]
    public void ArabicInfoIsMirroredInTheArabicFont()
    {
        // The language is chosen through an environment variable, and the finally block sets it
        // back to null for the other tests.
        Environment.SetEnvironmentVariable("GAME_LANGUAGE", "Arabic");
        try
        {
            Start();
            Click("btn_earth");
            Click("btn_asia");
            Click("asia/point_china");
            Assert.Equal("الصين", GameObject.Find("KoalaPage(Clone)/koalaAnimation/flag/Text").GetComponent<Text>().text);
            Click("Main/btn_info");
            Text info = Page("CountryInfo").Find("txt_info").GetComponent<Text>();
            Assert.StartsWith("عاصمة الصين هي بكين", info.text);
            // A y rotation of 180 degrees mirrors the info text for Arabic.
            Assert.Equal(180, info.transform.localRotation.eulerAngles.y);
            Assert.Same(Resources.Load("Font/Arabic"), info.font);
        }
        finally { Environment.SetEnvironmentVariable("GAME_LANGUAGE", null); }
    }
}
