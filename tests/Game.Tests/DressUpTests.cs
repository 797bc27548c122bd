/*
 * Drives the dress-up pages through the Japan country page. OpenDressUp walks from the start menu
 * to either gender's page. The tests then click menu buttons and read sprite names and active
 * flags. Host.Run and Host.Frame advance the game clock, and Host.Calls holds the logged platform
 * calls checked for ads, permissions and the saved image.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DressUpTests : GameTest
{
    /// <summary>
    /// Clicks earth, Asia, the Japan point and the gender's dress button; the button path is built
    /// from the gender, and any value other than "boy" reads the girl page.
    /// </summary>
    private static Transform OpenDressUp(string gender)
    {
        Start();
        Click("btn_earth");
        Click("btn_asia");
        Click("asia/point_japan");
        Click("Main/btn_" + gender + "dress");
        return Page(gender == "boy" ? "BoyDressUPGame" : "GirlDressUPGame");
    }

    /// <summary>
    /// Throws if the path or its Image is missing, which fails the test.
    /// </summary>
    private static string Sprite(Transform t, string path) { return t.Find(path).GetComponent<Image>().sprite.name; }

    private static bool Shown(Transform t, string path) { return t.Find(path).gameObject.activeSelf; }

    [Theory]
    [InlineData("boy", "eyes_blue")]
    [InlineData("girl", "eyes_lightbrown")]
    public void DressingUpChangesThePersonAndQuitReturnsToTheCountry(string gender, string eyes)
    {
        Transform page = OpenDressUp(gender), person = page.Find("dresstarget"), menu = page.Find("MenuCon/Menu");
        Assert.True(page.gameObject.activeSelf);
        Assert.Equal("japan", Sprite(page, "reference_bg/reference"));
        // Starting look: clothes named after the gender, the theory row's eye colour, hair style
        // 1, and the yellow skin sprite on the person root.
        Assert.Equal(new[] { gender, eyes, gender + "hair_1", "yellow" },
            new[] { Sprite(person, "clothes"), Sprite(person, "eyebg/eyecenter"), Sprite(person, "hair"), person.GetComponent<Image>().sprite.name });

        Click("MenuCon/Menu/MainContent/btn_skin");
        // Opening a category swaps MainContent for that category's panel and shows the return
        // button; return reverses all three.
        Assert.True(Shown(menu, "SkinContent") && !Shown(menu, "MainContent") && Shown(page, "MenuCon/btn_return"));
        Click("MenuCon/Menu/SkinContent/btn_black");
        Assert.Equal("black", person.GetComponent<Image>().sprite.name);
        Click("MenuCon/btn_return");
        Assert.True(Shown(menu, "MainContent") && !Shown(menu, "SkinContent") && !Shown(page, "MenuCon/btn_return"));

        Click("MenuCon/Menu/MainContent/btn_eye");
        Click("MenuCon/Menu/EyeContent/btn_green");
        Assert.Equal("eyes_green", Sprite(person, "eyebg/eyecenter"));
        Click("MenuCon/btn_return");
        Click("MenuCon/Menu/MainContent/btn_hair");
        Click("MenuCon/Menu/HairContent/btn_hair2");
        Assert.Equal(gender + "hair_2", Sprite(person, "hair"));
        Click("MenuCon/btn_return");
        // Skin, eye and hair changes log no interstitial ad; the clothes pick below is the first
        // to log one.
        Assert.DoesNotContain("ADManager.ShowInterstitialVideoAd(main)", Host.Calls);

        Click("MenuCon/Menu/MainContent/btn_clothes");
        Click("MenuCon/Menu/ClothesContent/btn_france");
        Assert.Equal("france", Sprite(person, "clothes"));
        Assert.Contains("ADManager.ShowInterstitialVideoAd(main)", Host.Calls);
        // A clothes change shows the laughing face at once, and 1.2 s later the normal face is
        // back.
        Assert.True(Shown(person, "eyebrowMouselaugh") && !Shown(person, "eyebrowMousenormal"));
        Host.Run(1.2f);
        Assert.True(!Shown(person, "eyebrowMouselaugh") && Shown(person, "eyebrowMousenormal"));

        // The flags are OR-ed over 300 frames, so a single frame with the eyes closed or the
        // sparkle shown is enough. The closed-eye image checked is the black-skin one because the
        // skin was set to black above.
        bool blinked = false, shook = false;
        for (int i = 0; i < 300; i++)
        {
            Host.Frame();
            blinked |= Shown(person, "EyeClose/eyecloseblackskin") && !Shown(person, "eyebg");
            shook |= Shown(page, "btn_photo/btn_partical");
        }
        Assert.True(blinked && shook);

        Click("btn_quit");
        Assert.False(page.gameObject.activeSelf);
        Assert.True(IsOpen("CountryMain"));
    }

    [Fact]
    public void ClothesOfTheTimedCountriesStayUnlockedAsTheClothesAreBought()
    {
        // Opens and quits once so that the country page's return button can run before dress-up is
        // opened again.
        OpenDressUp("boy");
        Click("btn_quit");
        Click("Main/btn_return"); // the country page's return sets every timed unlock two days back
        Click("asia/point_japan");
        Click("Main/btn_boydress");
        Transform clothes = Page("BoyDressUPGame").Find("MenuCon/Menu/ClothesContent");
        // None of the six timed countries' clothes buttons shows its lock.
        Assert.All(new[] { "brazil", "britain", "canada", "india", "japan", "mexico" }, c => Assert.False(Shown(clothes, "btn_" + c + "/lock")));

        Click("MenuCon/Menu/MainContent/btn_clothes");
        Click("MenuCon/Menu/ClothesContent/btn_mexico");
        Assert.Equal("mexico", Sprite(Page("BoyDressUPGame"), "dresstarget/clothes"));
        Assert.False(IsOpen("UnlockclothPage"));
    }

    [Theory]
    [InlineData("boy", true)]
    [InlineData("girl", false)]
    public void PhotoIsSavedToTheGalleryAndTheEndingClosesTheDressUp(string gender, bool tap)
    {
        Transform page = OpenDressUp(gender);
        // The photo hides these four parts and captures a screen-sized texture that the ScreenShot
        // page shares.
        Click("btn_photo");
        Assert.All(new[] { "MenuCon", "btn_quit", "btn_photo", "reference_bg" }, p => Assert.False(Shown(page, p)));
        Texture2D photo = GameObject.Find("Canvas/ScreenShot_Save/photo").GetComponent<Image>().sprite.texture;
        Assert.Equal((Screen.width, Screen.height), (photo.width, photo.height));
        Assert.True(IsOpen("ScreenShot"));
        Assert.Same(photo, Page("ScreenShot").Find("photo").GetComponent<Image>().sprite.texture);
        Assert.Contains("RuntimePermissionScript.requestRuntimePermissions(100)", Host.Calls);
        // Single fails unless exactly one SaveImage call was logged. Splitting on both brackets
        // leaves the argument at index 1, e.g. "X.SaveImage(a)" gives ["X.SaveImage", "a", ""].
        string saved = Host.Calls.Single(c => c.StartsWith("ShareControllerScript.SaveImage(")).Split('(', ')')[1];
        byte[] png = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "Gallery", saved));
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, png[..4]);
        // Bytes 18 and 19 are read as a big-endian 16-bit value. A 1920-wide screen gives 7 << 8 |
        // 128 = 1920, so this only matches widths under 65536.
        Assert.Equal(Screen.width, png[18] << 8 | png[19]);

        // The theory covers both ways out of the ScreenShot page: a tap for the boy row and a 2.1
        // s wait for the girl row.
        if (tap) { Host.Press(500, 300); Host.Release(); } else Host.Run(2.1f);
        Assert.False(IsOpen("ScreenShot"));
        Assert.True(IsOpen("EatGameEndingAnimation"));
        // After 5.1 s the ending is gone, the dress-up page is hidden and the country page is
        // open.
        Host.Run(5.1f);
        Assert.False(IsOpen("EatGameEndingAnimation") || page.gameObject.activeSelf);
        Assert.True(IsOpen("CountryMain"));
    }
}
