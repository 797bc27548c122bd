/*
 * Covers the parent settings page and its birth-year gate, the sound toggles and languages, and
 * the device start language. It also covers the eye-care break timer, the remaining settings
 * buttons, the more-games panel with its parental gate, and the NumBox entry. Type clicks one
 * digit button per character. OpenSettings passes the gate with 1980, so most tests begin from the
 * open settings page. Gate checks compute years from DateTime.Now, so the typed years shift with
 * the clock. Sound checks read the music, sound and voice AudioSources under the AudioManager.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : GameTest, IDisposable
{
    /// <summary>
    /// Runs after each test and clears the language variable that
    /// StartLanguageFollowsTheDeviceLanguage sets, so the variable does not carry into later tests.
    /// </summary>
    public void Dispose() { Environment.SetEnvironmentVariable("GAME_LANGUAGE", null); }

    /// <summary>
    /// Clicks btn_&lt;char&gt; under the box prefix for each character: "1980" clicks btn_1, btn_9,
    /// btn_8 and btn_0 under number/.
    /// </summary>
    private static void Type(string digits, string box = "number/")
    {
        foreach (char d in digits) Click(box + "btn_" + d);
    }

    private static string Text(Transform t, string path) { return t.Find(path).GetComponent<Text>().text; }

    private static AudioSource Source(string name) { return AudioManager.instance.transform.Find(name).GetComponent<AudioSource>(); }

    private static Transform OpenSettings()
    {
        Click("btn_parent");
        // 1980 passes the 16 to 100 age check only while the current year is between 1996 and
        // 2080.
        Type("1980");
        Click("number/btn_check");
        return Page("GameSetting");
    }

    [Fact]
    public void BirthYearGateOpensTheSettingsAndClosingReturnsToTheStartMenu()
    {
        Start();
        Click("btn_parent");
        Transform page = Page("GameSetting");
        Assert.True(page.Find("number").gameObject.activeSelf);
        Assert.False(page.Find("setting").gameObject.activeSelf);
        Assert.Equal("Please enter your year of birth.", Text(page, "number/txt_msg2"));

        // Types 1985, deletes, then types 0: the delete drops the last digit, leaving 1980.
        Type("1985");
        Click("number/btn_delete");
        Type("0");
        Assert.Equal("1980", Text(page, "number/bg_txt/txt_date"));
        Click("number/btn_check");

        Assert.False(page.Find("number").gameObject.activeSelf);
        Assert.True(page.Find("setting/setting").gameObject.activeInHierarchy);
        Assert.False(page.Find("setting/setting/btn_about").gameObject.activeSelf);
        Click("setting/btn_quit");
        Assert.False(IsOpen("GameSetting"));
        Assert.True(IsOpen("StartScene"));
    }

    [Fact]
    public void GateTakesAgesFrom16To100Only()
    {
        Start();
        int year = DateTime.Now.Year;
        // Ages just outside and exactly on both bounds: 15 and 101 are refused, 100 and 16 pass.
        foreach (int age in new[] { 15, 101, 100, 16 })
        {
            Click("btn_parent");
            Type((year - age).ToString());
            Click("number/btn_check");
            Transform page = Page("GameSetting");
            bool passes = age == 16 || age == 100;
            Assert.Equal(passes, page.Find("setting").gameObject.activeSelf);
            // A refused year clears the date field and plays the wrong sound. A passing year keeps
            // the typed value and plays the button sound.
            Assert.Equal(passes ? (year - age).ToString() : "", Text(page, "number/bg_txt/txt_date"));
            Assert.Equal(passes ? "button" : "wrong", Source("sound").clip.name);
            // Each outcome leaves by its own quit button, so the next round starts from the start
            // menu.
            Click(passes ? "setting/btn_quit" : "number/btn_quit");
        }
    }

    [Fact]
    public void SoundTogglesSwitchMusicSoundAndVoice()
    {
        Start();
        OpenSettings();
        // Music stops and restarts as its toggle flips twice.
        Click("setting/setting/toggle_music");
        Assert.False(Source("music").isPlaying);
        Click("setting/setting/toggle_music");
        Assert.True(Source("music").isPlaying);

        // With voice toggled off, the settings button still plays a sound; once sound is toggled
        // off it plays none.
        Click("setting/setting/toggle_voice");
        Click("setting/btn_setting");
        Assert.True(Source("sound").isPlaying);

        Click("setting/setting/toggle_sound");
        Assert.False(Source("sound").isPlaying);
        Click("setting/btn_setting");
        Assert.False(Source("sound").isPlaying);
        Click("setting/btn_quit");
        Click("btn_earth");
        Click("btn_asia");
        Click("asia/point_china");
        // On the China page the voice stays silent while the music keeps playing.
        Assert.False(Source("voice").isPlaying);
        Assert.True(Source("music").isPlaying);
    }

    [Fact]
    public void EachLanguageButtonSwitchesTextsFontAndVoices()
    {
        Start();
        Transform page = OpenSettings();
        // Parallel arrays by index give the button name, the restore label and the font name;
        // several languages share the English font.
        string[] names = { "English", "Arabic", "French", "Deutsch", "Spanish", "Russian", "Italian", "Japanese", "SimplifiedChiese", "TraditionalChinese" };
        string[] restore = { "Restore", "استعادة", "Restaurer", "Wiederherstellen", "Restaurar", "Восстановить", "Ripristina", "復元", "恢复购买", "恢復購買" };
        string[] fonts = { "English", "Arabic", "English", "English", "English", "Russian", "English", "Japanese", "SimplifiedChinese", "English" };
        for (int i = 0; i < names.Length; i++)
        {
            Click("setting/setting/btn_chooselanguage");
            Click("chooseLanguage/Content/btn_" + names[i]);
            Assert.False(page.Find("setting/setting/chooseLanguage").gameObject.activeSelf);
            Text text = page.Find("setting/setting/btn_restore/txt_restore").GetComponent<Text>();
            Assert.Equal(restore[i], text.text);
            Assert.Equal(fonts[i], text.font.name);
        }
        // TraditionalChinese, the last language clicked, stays selected.
        Assert.Equal("語言", Text(page, "setting/setting/btn_chooselanguage/txt_chooselanguage"));

        Click("setting/btn_quit");
        Click("btn_earth");
        Click("btn_asia");
        Click("asia/point_china");
        // The country caption follows the chosen language, while the voice clip is the one from
        // the SimplifiedChinese folder.
        Assert.Equal("中國", Text(GameObject.Find("koalaAnimation").transform, "flag/Text"));
        Assert.Same(Resources.Load<AudioClip>("Audio/Voice/SimplifiedChinese/china"), Source("voice").clip);
    }

    [Fact]
    public void StartLanguageFollowsTheDeviceLanguage()
    {
        // Set before Start so the language is read at startup.
        Environment.SetEnvironmentVariable("GAME_LANGUAGE", "German");
        Start();
        Assert.Equal("Deutsch", Page("StartScene").Find("logo").GetComponent<Image>().sprite.name);
        Click("btn_parent");
        Assert.Equal("Sind Sie erwachsen?", Text(Page("GameSetting"), "number/txt_msg1"));
    }

    /// <summary>
    /// Picks 15 minutes of play and opens the China page. At 899 s there is no break; at 900.5 s
    /// the break page shows and the back button hides.
    /// </summary>
    private static Transform PlayUntilABreak()
    {
        Start();
        OpenSettings();
        Click("setting/btn_keepeye");
        Click("choosetime/GameTime/15minutes");
        Click("setting/btn_quit");
        Click("btn_earth");
        Click("btn_asia");
        Click("asia/point_china");
        Assert.True(BackButtonImageCon.instance.transform.Find("back").gameObject.activeSelf);
        Host.Run(899);
        Assert.False(IsOpen("Relaxpage"));
        Host.Run(1.5f);
        Assert.True(IsOpen("Relaxpage"));
        Assert.False(BackButtonImageCon.instance.transform.Find("back").gameObject.activeSelf);
        return Page("Relaxpage");
    }

    [Fact]
    public void EyeCareBreakComesAfterThePlayTimeAndEndsAfterTheBreakTime()
    {
        Transform relax = PlayUntilABreak();
        // The countdown shows 1:59 at once and 0:59 a minute later; after the second minute the
        // page closes and the back button returns.
        Assert.Equal("1:59", Text(relax, "bg_time/txt_time"));
        Host.Run(60);
        Assert.Equal("0:59", Text(relax, "bg_time/txt_time"));
        Host.Run(60);
        Assert.False(IsOpen("Relaxpage"));
        Assert.True(BackButtonImageCon.instance.transform.Find("back").gameObject.activeSelf);
    }

    [Fact]
    public void TurningEyeCareOffFromTheBreakPageClosesIt()
    {
        PlayUntilABreak();
        // The break page's settings button passes the birth-year gate again and lands on the
        // eye-care panel.
        Click("Relaxpage(Clone)/btn_setting");
        Transform page = Page("GameSetting");
        Assert.True(page.Find("number").gameObject.activeSelf);
        Type("1980");
        Click("number/btn_check");
        Assert.True(page.Find("setting/keepeye").gameObject.activeInHierarchy);

        // Tapping the mode switch turns eye care off; within a second the break page closes and
        // the time choice hides.
        Click("keepeye/Model");
        Host.Run(1);
        Assert.False(IsOpen("Relaxpage"));
        Assert.False(page.Find("setting/keepeye/choosetime").gameObject.activeSelf);
        Click("setting/btn_quit");
        Assert.True(IsOpen("StartScene"));
        Assert.True(BackButtonImageCon.instance.transform.Find("back").gameObject.activeSelf);
    }

    [Fact]
    public void OtherSettingsButtonsRestoreOpenPopupsAndLinks()
    {
        Start();
        OpenSettings();
        // Restore calls the store but grants nothing, since no product was marked paid.
        Click("setting/setting/btn_restore");
        Assert.Contains("IapAdapter.restore", Host.Calls);
        Assert.False(IapManager.instance.isBuyNoads());
        Click("setting/setting/btn_exchange");
        Assert.True(GameObject.Find("UIRoot/PopupRoot/UI_Exchange").activeSelf);
        Assert.False(Scene.Click("setting/setting/btn_about"));
        Click("setting/setting/btn_evaluation");
        Click("setting/setting/btn_serviceTerms");
        Click("setting/setting/btn_privacypolicy");
        Click("setting/btn_social");
        Click("social/other/btn_twtter");
        // Only the evaluation, terms and privacy buttons log OpenURL, in click order; the exchange
        // button opens a popup, and the hidden about button takes no click.
        Assert.Equal(new[] {
            "OpenURL https://play.google.com/store/apps/details?id=com.examplestudio.worldmap",
            "OpenURL http://www.examplestudio.example/ios/Terms_of_sevrice.html",
            "OpenURL http://www.examplestudio.example/ios/Privacy_policy.html" }, Host.Calls.Where(c => c.StartsWith("OpenURL")));
    }

    private static Transform MoreGames()
    {
        Host.Frame();
        Click("UI_morebtn/btn_more");
        return Page("StartScene").Find("UI_morebtn");
    }

    [Fact]
    public void MoreGamesCardsAskTheParentalGateAndTheWorldMapCardClosesThePanel()
    {
        Start();
        Transform more = MoreGames();
        Assert.True(more.Find("more").gameObject.activeSelf);
        Transform content = more.Find("more/Rect/Content_h");
        Assert.Equal(17, content.childCount);
        Assert.Equal("Kids Words", Text(content, "kidsword/txt_info"));
        Assert.Equal("Download", Text(content, "kidsword/bg_download/txt_download"));
        // A card's button opens a parental gate, and the gate's quit removes it from the canvas;
        // the worldMap card closes the panel without a gate.
        Click("kidsword/btn_more");
        Assert.NotNull(GameObject.Find("Canvas/ParentalGate(Clone)"));
        Click("number/btn_quit");
        Assert.Null(GameObject.Find("Canvas/ParentalGate(Clone)"));
        Click("worldMap/btn_more");
        Assert.False(more.Find("more").gameObject.activeSelf);
        Assert.Null(GameObject.Find("Canvas/ParentalGate(Clone)"));
    }

    [Fact]
    public void ParentalGateAgreesForAgesFrom16To100AndQuitDisagrees()
    {
        Start();
        MoreGames();
        string answers = "";
        int year = DateTime.Now.Year;
        // Ages 15 and 101 are refused, 16 and 100 agree, and 0 is used only to press quit.
        foreach (int age in new[] { 15, 101, 16, 100, 0 })
        {
            Click("kidsword/btn_more");
            ParentalGate gate = GameObject.Find("Canvas/ParentalGate(Clone)").GetComponent<ParentalGate>();
            // Each foreach round captures its own age, so the log records the age of the round
            // that fired.
            gate.onParentAgree += () => answers += "agree " + age + ";";
            gate.onParentNotAgree += () => answers += "quit;";
            // Types the year plus an extra 9, then deletes. A fifth digit is ignored, so the
            // delete leaves three digits: 2010 then 9 shows 201. The fourth digit is then retyped.
            Type((year - age) + "9");
            Click("number/btn_delete");
            Assert.Equal((year - age).ToString().Substring(0, 3), Text(gate.transform, "number/txt_date"));
            Type((year - age).ToString().Substring(3));
            Click(age == 0 ? "number/btn_quit" : "number/btn_check");
            // A refused year clears the field and plays the wrong sound. The gate stays open until
            // quit, which reports not-agree.
            if (age == 15 || age == 101)
            {
                Assert.Equal("", Text(gate.transform, "number/txt_date"));
                Assert.Equal("wrong", Source("sound").clip.name);
                Click("number/btn_quit");
            }
        }
        // Both refusals end in quit, the passing ages agree, and the last round quits directly.
        Assert.Equal("quit;quit;agree 16;agree 100;quit;", answers);
    }

    [Fact]
    public void NumberBoxHidesWhenTheCodesRulePassesAndQuitClosesTheSettings()
    {
        Start();
        Click("btn_parent");
        Transform box = Page("GameSetting").Find("NumBox");
        int year = DateTime.Now.Year;
        Type((year - 20).ToString(), "NumBox/");
        // With year − 20, confirm keeps the box and the typed year; quit then closes the settings
        // page.
        Click("NumBox/btn_confirm");
        Assert.True(box.gameObject.activeSelf);
        Assert.Equal((year - 20).ToString(), Text(box, "img_input/Text"));
        Click("NumBox/btn_quit");
        Assert.False(IsOpen("GameSetting"));
        Assert.True(IsOpen("StartScene"));

        Click("btn_parent");
        // The fifth digit is dropped again, and with year − 21 confirm hides the box.
        Type((year - 21) + "9", "NumBox/");
        Assert.Equal((year - 21).ToString(), Text(box, "img_input/Text"));
        Click("NumBox/btn_confirm");
        Assert.False(box.gameObject.activeSelf);
    }
}
