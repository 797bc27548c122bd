/*
 * Tests the burger cooking game and its way out: a full build from the country page to eating, an
 * ingredient dropped away from the plate, and the return button, whose second use records an
 * interstitial ad call. Results are read through Alpha, Shown and the calls Host records.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CookGameTests : GameTest
{
    /// <summary>
    /// Layer names in the order the test stacks them; each is checked under
    /// plate_target/completefood after its own drag.
    /// </summary>
    static readonly string[] Layers = { "breadbottom", "meat", "tomato", "cheese", "lettuce", "onion", "breadtop" };

    // America's burger (its layout: example/Layout.cs).
    static void OpenBurger() { OpenCookGame("northamerica/point_america", "america", "Beef Hamburger"); }

    // Taps the spatula, drags the raw meat from the tray into the pan, then the spatula to the meat's edge to flip it.
    static void CookMeat()
    {
        Drag(300, 150, 300, 150);
        Drag(370, -285, 0, 0);
        Host.Run(1);
        Assert.Equal(1, Alpha("inductioncooker/meat"));
        Drag(100, 0, -130, 0);
        Host.Run(3);
        Assert.Equal(1, Alpha("inductioncooker/meat/meat_cook"));
    }

    [Fact]
    public void BurgerFromTheCountryPageToTheKoala()
    {
        OpenBurger();
        Assert.False(Page("CountryMain").Find("CountryGame/cookgame/eat_bg").gameObject.activeSelf);
        Assert.True(IsOpen("KoalaPage"));
        CookMeat();
        foreach (string layer in Layers)
        {
            Drag(370, -285, -300, -150);
            Host.Run(1);
            Assert.True(Alpha("plate_target/completefood/" + layer) > 0.9f, layer);
        }
        Host.Run(2);
        Eat();
        Assert.Contains("ADManager.ShowNativeAd2(levelup)", Host.Calls);
        Assert.False(IsOpen("EatGameEndingAnimation"));
    }

    [Fact]
    public void IngredientDroppedFarFromThePlateIsNotAdded()
    {
        OpenBurger();
        CookMeat();
        // Dropped at (300, 100), far from the plate at (-300, -150): the bread leaves the tray but
        // does not show on the plate, and tray_meat is then at (900, -285).
        Drag(370, -285, 300, 100);
        Host.Run(1);
        Assert.False(Food("tray/tray_breadbottom").gameObject.activeSelf);
        Assert.Equal(0, Alpha("plate_target/completefood/breadbottom"));
        Assert.Equal(new Vector2(900, -285), ((RectTransform)Food("tray/tray_meat")).anchoredPosition);
    }

    [Fact]
    public void ReturnLeavesTheCookGameAndEverySecondReturnShowsAnAd()
    {
        OpenBurger();
        Click("CountryGame/btn_return");
        Assert.True(IsOpen("CountryMain"));
        Assert.False(Page("CountryMain").Find("CountryGame").gameObject.activeSelf);
        // The first return records no interstitial; reopening with btn_cook and returning again
        // does.
        Assert.DoesNotContain("ADManager.ShowInterstitialVideoAd(homepage)", Host.Calls);
        Click("Main/Menu/btn_cook");
        Click("CountryGame/btn_return");
        Assert.Contains("ADManager.ShowInterstitialVideoAd(homepage)", Host.Calls);
    }
}
