/*
 * Plays three country mini-games from the country page: the flag game on a first run, colouring
 * and the jigsaw. Each test clicks its way from the start screen to a country and a game, acts
 * with drags or raw Host.Press, Move and Release, and checks piece positions, painted pixels, the
 * flag armature and which pages are open as time runs. Every finished game is expected to show
 * EatGameEndingAnimation and then return to CountryMain with CountryGame hidden. Caption reads the
 * koala flag's text, which names the current picture.
 */
using System.Linq;
using DragonBones;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CountryGameTests : GameTest
{
    /// <summary>
    /// Looked up anew on each use, so it reflects the page as it is at that moment.
    /// </summary>
    private static Transform Game { get { return Page("CountryMain").Find("CountryGame"); } }

    private static void Drag(Vector2 from, Vector2 to) { Drag(from.x, from.y, to.x, to.y); }

    private static string Caption { get { return GameObject.Find("koalaAnimation/flag/Text").GetComponent<Text>().text; } }

    /// <summary>Opens Japan's jigsaw (the start's two blank 200 x 200 attraction pictures).</summary>
    private static Transform OpenJigsaw()
    {
        Start();
        Click("btn_earth");
        Click("btn_asia");
        Click("asia/point_japan");
        Click("Main/Menu/btn_puzzle");
        return Game.Find("puzzlegame/PuzzleGame");
    }

    [Fact]
    public void FlagGameSnapsBothPiecesRaisesTheFlagAndEnds()
    {
        // firstRun: true takes the first-play path through the mask buttons, and FirstGame must
        // read "False" once the first piece snaps.
        Start(firstRun: true);
        Click("mask/btn_play");
        Click("mask/btn_oceania");
        Click("mask/btn_australia");
        Click("Main/mask/btn_flag");

        Transform country = Game.Find("flaggame/australia");
        Assert.NotEqual(country.Find("bg_capital").GetComponent<Image>().sprite.name, country.Find("bg_people").GetComponent<Image>().sprite.name);
        // Dropped at (160, 110), the capital piece must snap to (150, 100), ten units off on each
        // axis.
        Drag(country.Find("fill_capital_bg").position, new Vector2(160, 110));
        Assert.Equal("False", PlayerPrefs.GetString("FirstGame"));
        Assert.False(GameObject.Find("BackButtonImage").transform.Find("mask").gameObject.activeSelf);
        Assert.Equal(new Vector3(150, 100, 0), country.Find("fill_capital_bg").localPosition);
        Assert.False(Game.Find("flaggame/point").gameObject.activeSelf);
        Assert.True(country.Find("capital_partical").gameObject.activeSelf);
        // After one second the pole's armature must be playing, with its Germany mesh textured as
        // australia.
        Host.Run(1);
        UnityArmatureComponent armature = country.Find("flagpole").GetComponentsInChildren<UnityArmatureComponent>()[0];
        Assert.True(armature.animation.isPlaying);
        Assert.Equal("australia", armature.transform.Find("Germany").GetComponent<MeshRenderer>().material.mainTexture.name);

        // The second piece ends the game: the return button hides at once, the ending page is open
        // after 4.5 s and gone 5 s later.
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
        Host.Press(480, 300);
        for (int x = 484; x <= 540; x += 4) Host.Move(x, 300); // slowly: a dot at each step
        Host.Release();
        Host.Press(480, 340);
        Host.Move(540, 340); // fast: the brush fills the gap up to the finger
        Host.Release();
        Assert.False(man.Find("DrawAnimal/bg_reference").gameObject.activeSelf);
        Texture2D painted = man.Find("DrawAnimal/Animal/drawbg").GetComponent<Image>().sprite.texture;
        // Pixels (80, 100) and (140, 104) lie on the slow stroke at screen y 300, (110, 140) and
        // (140, 140) on the fast one at y 340, and (110, 120) between the strokes stays white; the
        // Color32 cast rounds each channel times 255.
        Assert.Equal(new Color32(46, 223, 88, 255), (Color32)painted.GetPixel(80, 100));
        Assert.Equal(new Color32(46, 223, 88, 255), (Color32)painted.GetPixel(140, 104));
        Assert.Equal(Color.white, painted.GetPixel(110, 120));
        Assert.Equal(new Color32(46, 223, 88, 255), (Color32)painted.GetPixel(110, 140));
        Assert.Equal(new Color32(46, 223, 88, 255), (Color32)painted.GetPixel(140, 140));

        Click("otherElement/btn_photo");
        Assert.False(man.Find("otherElement").gameObject.activeSelf);
        // SaveImage is recorded with its arguments, so only the prefix is matched.
        Assert.Contains(Host.Calls, c => c.StartsWith("ShareControllerScript.SaveImage("));
        Assert.True(IsOpen("ScreenShot"));
        Host.Run(2.5f);
        Assert.False(IsOpen("ScreenShot"));
        Assert.True(IsOpen("EatGameEndingAnimation"));
        Host.Run(5.5f);
        Assert.True(IsOpen("CountryMain"));
        Assert.False(Game.gameObject.activeSelf);
    }

    [Fact]
    public void JigsawPlacesFivePiecesEndsAndCyclesTheAttraction()
    {
        Transform game = OpenJigsaw();
        // The first japan attraction texture, kept so its identity can be compared before and
        // after the jigsaw cycles.
        Texture2D fuji = Resources.Load<Texture2D>("Texture/PuzzleGame/Attractions/japan/0");

        Assert.Equal("Mount Fuji", Caption);
        Transform[] pieces = game.Find("succeedpuzzle").Cast<Transform>().ToArray();
        Assert.Equal(5, pieces.Length);
        Assert.Same(fuji, pieces[0].Find("MainImage").GetComponent<Image>().sprite.texture);
        Vector2 area = game.Find("correntArea").position;
        for (int i = 0; i < 5; i++)
        {
            // Each piece is dropped at correntArea plus its own collider offset and must end
            // exactly on correntArea, with its collider then disabled.
            Drag(game.Find("pos" + i).position, area + pieces[i].GetComponent<BoxCollider2D>().offset);
            Assert.Equal(area, (Vector2)pieces[i].position);
            Assert.False(pieces[i].GetComponent<BoxCollider2D>().enabled);
        }
        Assert.True(game.Find("puzzle_partical").gameObject.activeSelf);
        Host.Run(2.5f);
        Assert.True(IsOpen("EatGameEndingAnimation"));
        Host.Run(5.5f);
        Assert.True(IsOpen("CountryMain"));

        // Opening the jigsaw again moves on to the next attraction: a new caption and a texture
        // other than Mount Fuji's.
        Click("Main/Menu/btn_puzzle");
        Assert.Equal("Himeji Castle", Caption);
        Assert.NotSame(fuji, game.Find("succeedpuzzle").GetChild(0).Find("MainImage").GetComponent<Image>().sprite.texture);
    }

    [Fact]
    public void JigsawPieceDroppedElsewhereGoesBack()
    {
        Transform game = OpenJigsaw();
        Transform piece = game.Find("succeedpuzzle").GetChild(0);
        Vector3 waiting = piece.position;

        Host.Press(game.Find("pos0").position.x, game.Find("pos0").position.y);
        Scene.MoveTo(400, 300);
        // While held after the move, the piece is at full scale.
        Assert.Equal(1, piece.localScale.x);
        Host.Release();

        // Released away from correntArea, the piece returns to where it waited, back at scale 0.2
        // with its collider still on and no success particles.
        Assert.Equal(waiting, piece.position);
        Assert.Equal(0.2f, piece.localScale.x, 3);
        Assert.True(piece.GetComponent<BoxCollider2D>().enabled);
        Assert.False(game.Find("succeed_partical").gameObject.activeSelf);
    }
}
