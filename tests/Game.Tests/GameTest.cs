// Shared test helper: each test starts from a reset engine (and reset game statics) and drives the example's scene.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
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
}
