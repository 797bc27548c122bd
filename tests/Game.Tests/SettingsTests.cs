using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : GameTest, IDisposable
{
    public void Dispose() { Environment.SetEnvironmentVariable("GAME_LANGUAGE", null); }

    private static void Type(string digits, string box = "number/")
    {
        foreach (char d in digits) Click(box + "btn_" + d);
    }

    private static string Text(Transform t, string path) { return t.Find(path).GetComponent<Text>().text; }

    private static AudioSource Source(string name) { return AudioManager.instance.transform.Find(name).GetComponent<AudioSource>(); }

    private static Transform OpenSettings()
    {
        Click("btn_parent");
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
        foreach (int age in new[] { 15, 101, 100, 16 })
        {
            Click("btn_parent");
            Type((year - age).ToString());
            Click("number/btn_check");
            Transform page = Page("GameSetting");
            bool passes = age == 16 || age == 100;
            Assert.Equal(passes, page.Find("setting").gameObject.activeSelf);
            Assert.Equal(passes ? (year - age).ToString() : "", Text(page, "number/bg_txt/txt_date"));
            Assert.Equal(passes ? "button" : "wrong", Source("sound").clip.name);
            Click(passes ? "setting/btn_quit" : "number/btn_quit");
        }
    }

    [Fact]
    public void SoundTogglesSwitchMusicSoundAndVoice()
    {
        Start();
        OpenSettings();
        Click("setting/setting/toggle_music");
        Assert.False(Source("music").isPlaying);
        Click("setting/setting/toggle_music");
        Assert.True(Source("music").isPlaying);

        Click("setting/setting/toggle_voice");
        Assert.False(Source("sound").isPlaying);
        Click("setting/btn_setting");
        Assert.False(Source("sound").isPlaying);

        Click("setting/setting/toggle_sound");
        Click("setting/btn_quit");
        Click("btn_earth");
        Click("btn_asia");
        Click("asia/point_china");
        Assert.False(Source("voice").isPlaying);
        Assert.True(Source("music").isPlaying);
    }

    [Fact]
    public void EachLanguageButtonSwitchesTextsFontAndVoices()
    {
        Start();
        Transform page = OpenSettings();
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
        Assert.Equal("語言", Text(page, "setting/setting/btn_chooselanguage/txt_chooselanguage"));

        Click("setting/btn_quit");
        Click("btn_earth");
        Click("btn_asia");
        Click("asia/point_china");
        Assert.Equal("中國", Text(GameObject.Find("KoalaAnimation").transform, "flag/Text"));
        Assert.Same(Resources.Load<AudioClip>("Audio/Voice/SimplifiedChinese/china"), Source("voice").clip);
    }

    [Fact]
    public void StartLanguageFollowsTheDeviceLanguage()
    {
        Environment.SetEnvironmentVariable("GAME_LANGUAGE", "German");
        Start();
        Assert.Equal("Deutsch", Page("StartScene").Find("logo").GetComponent<Image>().sprite.name);
        Click("btn_parent");
        Assert.Equal("Sind Sie erwachsen?", Text(Page("GameSetting"), "number/txt_msg1"));
    }
}
