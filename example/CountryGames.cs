// The host's part of the country page's flag game, colouring game and jigsaw (see Layout).
using System.Linq;
using UnityEngine;
using static Layout;

public static class CountryGames
{
    public static void Register()
    {
        // Australia's flag game: where the capital and the people outlines sit, and the two shapes the player drags.
        GameObject flag = Host.Prefab("Texture/FlagGame/CountryPrefab/australia");
        flag.AddComponent<CountryShapeCon>();
        Part(flag, "bg_capital", 150, 100);
        Part(flag, "bg_people", 1000, 550);
        Part(flag, "fill_capital_bg", 0, 0, tag: "Capital");
        Part(flag, "fill_people_bg", 0, 0, tag: "Capital");

        // The colouring game (held hidden: the country page starts on the flag game): its picture, 200 x 200 at
        // (500, 300), its corners and the collider the brush paints on.
        GameObject main = Resources.Load<GameObject>("UIPrefab/CountryMain");
        Hide(main, "CountryGame/colorgame");
        Transform draw = Part(main, "CountryGame/colorgame/ColorGameMan/DrawAnimal", 500, 300);
        ((RectTransform)draw).sizeDelta = new Vector2(200, 200);
        Part(draw.gameObject, "Animal/drawbg", 0, 0, 200, 200, "DrawImage");
        Part(draw.gameObject, "Animal/drawbg/Left-Down", -100, -100);
        Part(draw.gameObject, "Animal/drawbg/Right-Up", 100, 100);

        // The jigsaw: its controller and the five places where the pieces wait; Japan's two 200 x 200 attraction
        // pictures, and the piece prefab's corners matching them.
        Transform puzzle = main.transform.Find("CountryGame/puzzlegame/PuzzleGame");
        puzzle.Find("correntArea").localPosition = new Vector3(650, 320, 0);
        puzzle.gameObject.AddComponent<PuzzleGameCon>().shapePos = Enumerable.Range(0, 5)
            .Select(i => { Transform t = puzzle.Find("pos" + i); t.localPosition = new Vector3(120, 80 + 120 * i, 0); return t; }).ToList();
        Host.Register("Texture/PuzzleGame/Attractions/japan/0", new Texture2D(200, 200));
        Host.Register("Texture/PuzzleGame/Attractions/japan/1", new Texture2D(200, 200));
        GameObject clip = Host.Prefab("Texture/PuzzleGame/PuzzlePrefab/ImageClip");
        Part(clip, "Left_Down", -100, -100);
        Part(clip, "Right_Up", 100, 100);
    }
}
