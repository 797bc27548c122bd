// Shared test helper: each test starts from a reset engine (and reset game statics) and drives the example's scene.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    /// <summary>
    /// Every test gets its own data folder value, a reset host and cleared statics. Tests run one
    /// at a time because environment variables, statics and PlayerPrefs are shared by the whole
    /// process.
    /// </summary>
    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "koala-game-tests"));
        Host.Reset();
        ResetStatics();
    }

    /// <summary>The game's static fields as a new run of the application has them.</summary>
    protected static void ResetStatics()
    {
        // Clears every static field that is neither const nor readonly, then reruns the type's
        // static initializer so field initializers apply again. Open generic types are skipped
        // because their fields cannot be set.
        foreach (Type t in typeof(GameManager).Assembly.GetTypes())
        {
            if (t.ContainsGenericParameters) continue;
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            t.TypeInitializer?.Invoke(null, null);
        }
    }

    /// <summary>Starts the game to its start menu; a returning player has FirstGame set.</summary>
    protected static void Start(bool firstRun = false)
    {
        // A fresh run leaves FirstGame unset; every other start marks a returning player.
        if (!firstRun) PlayerPrefs.SetString("FirstGame", "False");
        Scene.Start();
    }

    protected static void Click(string path) { Assert.True(Scene.Click(path), "no button at " + path); }

    /// <summary>The page object of an open or hidden page, by its prefab name.</summary>
    protected static Transform Page(string name)
    {
        foreach (string layer in new[] { "NormalRoot", "FixedRoot", "PopupRoot" })
        {
            // Pages are instantiated as "(Clone)" children of one of three roots. The first match
            // in Normal, Fixed, Popup order wins, and null means the page was never created.
            Transform page = GameObject.Find("UIRoot/" + layer).transform.Find(name + "(Clone)");
            if (page != null) return page;
        }
        return null;
    }

    protected static bool IsOpen(string name) { Transform page = Page(name); return page != null && page.gameObject.activeSelf; }

    /// <summary>The country of the open cooking game's dish.</summary>
    protected static string dish;

    /// <summary>Goes from the start to a country's page by its map point, opens its cooking game and checks the koala names the dish.</summary>
    protected static void OpenCookGame(string point, string country, string caption)
    {
        // Set before navigating, so that Food paths resolve under this dish.
        dish = country;
        // The text before '/' names the continent button. For example, "oceania/point_austrilia"
        // clicks "btn_oceania".
        Start(); Click("btn_earth"); Click("btn_" + point.Split('/')[0]); Click(point); Click("Main/Menu/btn_cook");
        Host.Run(1);
        Assert.Equal(caption, KoalaAnimationMan.instance.transform.Find("flag/Text").GetComponent<Text>().text);
    }

    /// <summary>A part of the open cooking game's dish.</summary>
    protected static Transform Food(string path) { return Page("CountryMain").Find("CountryGame/cookgame/" + dish + "/" + path); }

    protected static float Alpha(string path) { return Food(path).GetComponent<Image>().color.a; }

    /// <summary>
    /// Uses activeInHierarchy, so a part under a hidden parent counts as hidden.
    /// </summary>
    protected static bool Shown(string path) { return Food(path).gameObject.activeInHierarchy; }

    /// <summary>Drags the finished plate to the koala: it eats, laughs and waves, and the ending page returns to the country page.</summary>
    protected static void Eat()
    {
        Assert.True(Shown("eat_bg"));
        Drag(0, -153.5f, -300, 150);
        Assert.Equal("MouseEat", Food("eat_bg/koala/mouth").GetComponent<Animator>().state);
        // The koala laughs 2.5 s after eating, the ending page appears 2 s later, and the country
        // page returns 5 s after that with the cooking game hidden.
        Host.Run(2.5f);
        Assert.Equal("MouseLaugh", Food("eat_bg/koala/mouth").GetComponent<Animator>().state);
        Assert.Equal("ArmWave", Food("eat_bg/koala/arm").GetComponent<Animator>().state);
        Host.Run(2);
        Assert.True(IsOpen("EatGameEndingAnimation"));
        Host.Run(5);
        Assert.True(IsOpen("CountryMain"));
        Assert.False(Page("CountryMain").Find("CountryGame").gameObject.activeSelf);
    }

    /// <summary>Presses at one screen point, glides to another (Scene.MoveTo) and releases.</summary>
    protected static void Drag(float x0, float y0, float x1, float y1)
    {
        Host.Press(x0, y0);
        Scene.MoveTo(x1, y1);
        Host.Release();
    }
}
