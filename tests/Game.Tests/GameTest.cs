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
    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "koala-game-tests"));
        Host.Reset();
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
        if (!firstRun) PlayerPrefs.SetString("FirstGame", "False");
        Scene.Start();
    }

    protected static void Click(string path) { Assert.True(Scene.Click(path), "no button at " + path); }

    /// <summary>The page object of an open or hidden page, by its prefab name.</summary>
    protected static Transform Page(string name)
    {
        foreach (string layer in new[] { "NormalRoot", "FixedRoot", "PopupRoot" })
        {
            Transform page = GameObject.Find("UIRoot/" + layer).transform.Find(name + "(Clone)");
            if (page != null) return page;
        }
        return null;
    }

    protected static bool IsOpen(string name) { Transform page = Page(name); return page != null && page.gameObject.activeSelf; }

    /// <summary>Goes from the start to a country's page by its map point (e.g. "northamerica/point_america") and opens its cooking game.</summary>
    protected static void OpenCookGame(string point)
    {
        Start(); Click("btn_earth"); Click("btn_" + point.Split('/')[0]); Click(point); Click("Main/Menu/btn_cook");
    }

    /// <summary>Registers a blank dish prefab for a country's cooking game, to be filled by the test.</summary>
    protected static GameObject Dish(string country) { return Host.Prefab("Texture/CookGame/CookPrefab/" + country); }

    /// <summary>Puts a dish part at a local point, with a w x h collider when given, and a tag; returns it.</summary>
    protected static Transform Part(GameObject dish, string path, float x, float y, float w = 0, float h = 0, string tag = "Untagged")
    {
        Transform t = dish.transform.Find(path);
        ((RectTransform)t).anchoredPosition = new Vector2(x, y);
        if (w > 0) t.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
        t.gameObject.tag = tag;
        return t;
    }

    /// <summary>Hides dish parts that the prefab holds hidden until the game shows them.</summary>
    protected static void Hide(GameObject dish, params string[] paths) { foreach (string p in paths) dish.transform.Find(p).gameObject.SetActive(false); }

    /// <summary>Makes dish parts' images transparent, as the prefab holds what the game fades in.</summary>
    protected static void Faded(GameObject dish, params string[] paths) { foreach (string p in paths) dish.transform.Find(p).GetComponent<Image>().color = new Color(1, 1, 1, 0); }

    /// <summary>Presses at one screen point, moves to another in steps of at most 10 pixels, and releases.</summary>
    protected static void Drag(float x0, float y0, float x1, float y1)
    {
        Host.Press(x0, y0);
        int steps = (int)Math.Ceiling(Math.Max(Math.Abs(x1 - x0), Math.Abs(y1 - y0)) / 10);
        for (int i = 1; i <= steps; i++) Host.Move(x0 + (x1 - x0) * i / steps, y0 + (y1 - y0) * i / steps);
        Host.Release();
    }
}
