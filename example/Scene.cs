// The start's scene: what the game's main scene holds (the host's part), and the player's commands on it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>Builds the main scene: cameras, the canvas with the photo frame, the event system and the scene behaviours.</summary>
    public static void Build()
    {
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        GameObject canvas = Host.Placeholder("Canvas");
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        Host.Placeholder("ScreenShot_Save", canvas.transform);
        canvas.transform.Find("ScreenShot_Save/bg_white");
        canvas.transform.Find("ScreenShot_Save/photo");
        new GameObject("ShotCamera").AddComponent<Camera>();
        new GameObject("EventSystem").AddComponent<EventSystem>();

        GameObject overlay = Host.Placeholder("BackButtonImage", canvas.transform);
        foreach (string child in new[] { "back", "boy", "mask", "boymask" })
            overlay.transform.Find(child).gameObject.SetActive(false);
        overlay.AddComponent<BackButtonImageCon>();

        Host.Placeholder("GenerateShapes", canvas.transform).AddComponent<GenerateShapes>();

        GameObject logo = Host.Placeholder("StartAnimation", canvas.transform);
        logo.transform.Find("lorrofen_logo").GetComponent<Image>().color = new Color(1, 1, 1, 0);
        logo.AddComponent<StartAnimationCon>();

        new GameObject("GameManager").AddComponent<GameManager>();
        Layout.Register();

        // What the dress-up pages' prefabs place: the menu's gender, the binders on its panels, and the parts held hidden.
        foreach (string gender in new[] { "boy", "girl" })
        {
            Transform prefab = Resources.Load<GameObject>(gender == "boy" ? "UIprefab/BoyDressUPGame" : "UIprefab/GirlDressUPGame").transform;
            prefab.Find("MenuCon/Menu/gender").GetComponent<Text>().text = gender;
            prefab.Find("MenuCon/Menu/SkinContent").gameObject.AddComponent<SkinContentBtnBind>();
            prefab.Find("MenuCon/Menu/EyeContent").gameObject.AddComponent<EyeContentBtnBind>();
            prefab.Find("MenuCon/Menu/HairContent").gameObject.AddComponent<HairContentBtnBind>();
            prefab.Find("MenuCon/Menu/ClothesContent").gameObject.AddComponent<ClothesContentBtnBind>();
            foreach (string part in new[] { "MenuCon/Menu/gender", "MenuCon/Menu/SkinContent", "MenuCon/Menu/EyeContent",
                "MenuCon/Menu/HairContent", "MenuCon/Menu/ClothesContent", "dresstarget/EyeClose/eyeclosewhiteskin",
                "dresstarget/EyeClose/eyecloseblackskin", "dresstarget/eyebrowMouselaugh" })
                prefab.Find(part).gameObject.SetActive(false);
        }

        // The koala announcer flies with its caption on the koala page.
        Resources.Load<GameObject>("UIPrefab/KoalaPage").transform.Find("koalaAnimation").gameObject.AddComponent<KoalaAnimationMan>();

        // The settings page's number-box gate, and the start menu's more-games button (its cards behind the parental gate).
        Resources.Load<GameObject>("UIPrefab/GameSetting").transform.Find("NumBox").gameObject.AddComponent<UI_NumBoxCon>();
        Resources.Load<GameObject>("UIPrefab/StartScene").transform.Find("UI_morebtn").gameObject.AddComponent<UI_morebtn>().isConfirm = true;

        // What the pages' prefabs hold hidden until the game shows it (the first-run guides, the panels), and switched on.
        foreach (string hidden in HiddenInPrefabs) InPrefab(hidden).gameObject.SetActive(false);
        foreach (string on in TogglesOnInPrefabs) InPrefab(on).GetComponent<Toggle>().isOn = true;
    }

    /// <summary>A part of a page's prefab, written "prefab path:part path".</summary>
    private static Transform InPrefab(string entry)
    {
        int at = entry.IndexOf(':');
        return Resources.Load<GameObject>(entry.Substring(0, at)).transform.Find(entry.Substring(at + 1));
    }

    private static readonly string[] HiddenInPrefabs =
    {
        "UIPrefab/StartScene:mask", "UIPrefab/StartScene:UI_morebtn/more",
        "UIPrefab/WorldMapMain:mask",
        "UIPrefab/ChooseCountry:asia", "UIPrefab/ChooseCountry:africa", "UIPrefab/ChooseCountry:europe",
        "UIPrefab/ChooseCountry:northamerica", "UIPrefab/ChooseCountry:southamerica", "UIPrefab/ChooseCountry:oceania",
        "UIPrefab/ChooseCountry:mask", "UIPrefab/ChooseCountry:lockbg",
        "UIPrefab/CountryMain:Main/mask", "UIPrefab/CountryMain:CountryGame",
        "UIPrefab/CountryMain:CountryGame/cookgame", "UIPrefab/CountryMain:CountryGame/puzzlegame",
        "UIPrefab/GameSetting:setting/setting/chooseLanguage",
    };

    // The toggles that the pages' prefabs hold switched on (the settings' switches, on as the game starts).
    private static readonly string[] TogglesOnInPrefabs =
    {
        "UIPrefab/GameSetting:setting/keepeye/Model",
        "UIPrefab/GameSetting:setting/setting/toggle_music",
        "UIPrefab/GameSetting:setting/setting/toggle_voice",
        "UIPrefab/GameSetting:setting/setting/toggle_sound",
    };

    /// <summary>Builds the scene and runs frames until the start menu is up and its behaviours have started.</summary>
    public static void Start()
    {
        Build();
        for (int i = 0; i < 300 && GameObject.Find("StartScene(Clone)") == null; i++) Host.Frame();
        Host.Frame();
    }

    private static IEnumerable<Transform> Matches(string path)
    {
        string[] parts = path.Split('/');
        foreach (GameObject root in new[] { GameObject.Find("UIRoot"), GameObject.Find("Canvas") })
            foreach (Transform t in Descendants(root.transform))
            {
                if (t.name != parts[0]) continue;
                Transform found = t;
                for (int i = 1; i < parts.Length && found != null; i++)
                    found = Children(found).FirstOrDefault(c => c.name == parts[i]);
                if (found != null && found.gameObject.activeInHierarchy) yield return found;
            }
    }

    private static IEnumerable<Transform> Children(Transform t) { return t.Cast<Transform>(); }

    private static IEnumerable<Transform> Descendants(Transform t)
    {
        return new[] { t }.Concat(Children(t).SelectMany(Descendants));
    }

    /// <summary>Clicks the active button (or toggle) at the path, the one on top when several match, and runs a frame.</summary>
    public static bool Click(string path)
    {
        foreach (Transform t in Matches(path).Reverse())
        {
            Button button = Own<Button>(t);
            Toggle toggle = Own<Toggle>(t);
            if (button != null) button.onClick.Invoke();
            else if (toggle != null) toggle.isOn = !toggle.isOn;
            else continue;
            Host.Frame();
            return true;
        }
        return false;
    }

    /// <summary>Moves the mouse to a screen point in steps of at most 10 pixels, a frame each, as a finger glides.</summary>
    public static void MoveTo(float x, float y)
    {
        Vector3 from = Input.mousePosition;
        int steps = Math.Max(1, (int)Math.Ceiling(Math.Max(Math.Abs(x - from.x), Math.Abs(y - from.y)) / 10));
        for (int i = 1; i <= steps; i++) Host.Move(from.x + (x - from.x) * i / steps, from.y + (y - from.y) * i / steps);
    }

    /// <summary>A component on the object itself (GetComponent would grow one on a placeholder).</summary>
    private static T Own<T>(Transform t) where T : Component
    {
        return t.gameObject.GetComponentsInChildren<T>().FirstOrDefault(x => x.transform == t);
    }

    /// <summary>The open pages (and the parental gate on the canvas), with their buttons, toggles, the texts under them,
    /// and the parts a player presses, drags or drops on (with a collider, a tag or a place of their own), at their screen points.</summary>
    public static string Show()
    {
        var lines = new List<string>();
        foreach (Transform page in Children(GameObject.Find("UIRoot").transform).SelectMany(Children)
            .Concat(Children(GameObject.Find("Canvas").transform).Where(t => Own<ParentalGate>(t) != null)))
        {
            if (!page.gameObject.activeSelf) continue;
            lines.Add("page " + page.name);
            foreach (Transform t in Descendants(page).Skip(1).Where(t => t.gameObject.activeInHierarchy))
            {
                string at = Path(page, t);
                if (Own<Button>(t) != null) lines.Add("  button " + at);
                Toggle toggle = Own<Toggle>(t);
                if (toggle != null) lines.Add("  toggle " + at + (toggle.isOn ? " on" : " off"));
                Text text = Own<Text>(t);
                if (text != null && text.text != "") lines.Add("  text " + at + ": " + text.text);
                BoxCollider2D box = Own<BoxCollider2D>(t);
                string tag = t.gameObject.tag == "Untagged" ? "" : " tag " + t.gameObject.tag;
                if ((box != null && box.enabled && box.size != Vector2.zero) || tag != "" || (Vector2)t.localPosition != Vector2.zero)
                    lines.Add("  part " + at + " at " + (Vector2)t.position + tag);
            }
        }
        return string.Join(Environment.NewLine, lines);
    }

    private static string Path(Transform page, Transform t)
    {
        return t.parent == page ? t.name : Path(page, t.parent) + "/" + t.name;
    }
}
