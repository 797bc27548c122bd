using DragonBones;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CountryGameTests : GameTest
{
    private static Transform Game { get { return Page("CountryMain").Find("CountryGame"); } }

    /// <summary>Presses at a point, drags slowly (5 pixels a frame) to another and releases.</summary>
    private static void Drag(Vector2 from, Vector2 to)
    {
        Host.Press(from.x, from.y);
        int steps = (int)(Vector2.Distance(from, to) / 5) + 1;
        for (int i = 1; i <= steps; i++)
        {
            Vector2 p = Vector2.Lerp(from, to, (float)i / steps);
            Host.Move(p.x, p.y);
        }
        Host.Release();
    }

    private static string Caption { get { return GameObject.Find("KoalaAnimation/flag/Text").GetComponent<Text>().text; } }

    [Fact]
    public void FlagGameSnapsBothPiecesRaisesTheFlagAndEnds()
    {
        Transform flag = Host.Prefab("Texture/FlagGame/CountryPrefab/australia").transform;
        flag.gameObject.AddComponent<CountryShapeCon>();
        flag.Find("bg_capital").localPosition = new Vector3(150, 100, 0);
        flag.Find("bg_people").localPosition = new Vector3(1000, 550, 0);
        flag.Find("fill_capital_bg").tag = flag.Find("fill_people_bg").tag = "Capital";
        Start(firstRun: true);
        Click("mask/btn_play");
        Click("mask/btn_oceania");
        Click("mask/btn_australia");
        Click("Main/mask/btn_flag");

        Transform country = Game.Find("flaggame/australia");
        Assert.NotEqual(country.Find("bg_capital").GetComponent<Image>().sprite.name, country.Find("bg_people").GetComponent<Image>().sprite.name);
        Drag(country.Find("fill_capital_bg").position, new Vector2(160, 110));
        Assert.Equal("False", PlayerPrefs.GetString("FirstGame"));
        Assert.False(GameObject.Find("BackButtonImage").transform.Find("mask").gameObject.activeSelf);
        Assert.Equal(new Vector3(150, 100, 0), country.Find("fill_capital_bg").localPosition);
        Assert.False(Game.Find("flaggame/point").gameObject.activeSelf);
        Assert.True(country.Find("capital_partical").gameObject.activeSelf);
        Host.Run(1);
        UnityArmatureComponent armature = country.Find("flagpole").GetComponentsInChildren<UnityArmatureComponent>()[0];
        Assert.True(armature.animation.isPlaying);
        Assert.Equal("australia", armature.transform.Find("Germany").GetComponent<MeshRenderer>().material.mainTexture.name);

        Drag(country.Find("fill_people_bg").position, new Vector2(990, 540));
        Assert.False(Game.Find("btn_return").gameObject.activeSelf);
        Host.Run(4.5f);
        Assert.True(IsOpen("EatGameEndingAnimation"));
        Host.Run(5);
        Assert.False(IsOpen("EatGameEndingAnimation"));
        Assert.True(IsOpen("CountryMain"));
        Assert.False(Game.gameObject.activeSelf);
    }

    [Fact]
    public void ColouringPaintsTheStrokeAndThePhotoEnds()
    {
        Transform draw = Resources.Load<GameObject>("UIPrefab/CountryMain").transform.Find("CountryGame/colorgame/ColorGameMan/DrawAnimal");
        ((RectTransform)draw).sizeDelta = new Vector2(200, 200);
        draw.localPosition = new Vector3(500, 300, 0);
        Transform picture = draw.Find("Animal/drawbg");
        picture.Find("Left-Down").localPosition = new Vector3(-100, -100, 0);
        picture.Find("Right-Up").localPosition = new Vector3(100, 100, 0);
        picture.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(200, 200);
        picture.tag = "DrawImage";
        Start();
        Click("btn_earth");
        Click("btn_asia");
        Click("asia/point_japan");
        Click("Main/Menu/btn_color");

        Transform man = Game.Find("colorgame/ColorGameMan");
        Assert.Equal("japan", man.Find("DrawAnimal/Animal").GetComponent<Image>().sprite.name);
        Assert.Equal("Carp", Caption);
        Assert.True(man.Find("DrawAnimal/bg_reference").gameObject.activeSelf);
        Click("otherElement/ColorSelector/Content/btn_green");
        Drag(new Vector2(480, 300), new Vector2(540, 300));
        Assert.False(man.Find("DrawAnimal/bg_reference").gameObject.activeSelf);
        Texture2D painted = man.Find("DrawAnimal/Animal/drawbg").GetComponent<Image>().sprite.texture;
        Assert.Equal(new Color32(46, 223, 88, 255), (Color32)painted.GetPixel(80, 100));
        Assert.Equal(new Color32(46, 223, 88, 255), (Color32)painted.GetPixel(140, 104));
        Assert.Equal(Color.white, painted.GetPixel(110, 120));

        Click("otherElement/btn_photo");
        Assert.False(man.Find("otherElement").gameObject.activeSelf);
        Assert.Contains(Host.Calls, c => c.StartsWith("ShareControllerScript.SaveImage("));
        Assert.True(IsOpen("ScreenShot"));
        Host.Run(2.5f);
        Assert.False(IsOpen("ScreenShot"));
        Assert.True(IsOpen("EatGameEndingAnimation"));
        Host.Run(5.5f);
        Assert.True(IsOpen("CountryMain"));
        Assert.False(Game.gameObject.activeSelf);
    }
}
