using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CookGameTests : GameTest
{
    static readonly string[] Layers = { "breadbottom", "meat", "tomato", "cheese", "lettuce", "onion", "breadtop" };

    // The burger's parts (local points are screen points: the dish sits at the screen's origin). Trays slide in to
    // (370, -285); the pan is at (0, 0), the meat's edge the spatula must reach at (-150, 0), the plate at (-300, -150).
    static void Burger()
    {
        GameObject dish = Dish("america");
        Part(dish, "RightDownPos", 370, -285);
        foreach (string food in new[] { "meatraw" }.Concat(Layers))
        {
            Part(dish, "tray/tray_" + food, 900, -285);
            Part(dish, "tray/tray_" + food + "/" + food, 0, 0, 100, 100, "tray");
            Faded(dish, "plate_target/completefood/" + food);
        }
        Part(dish, "inductioncooker/spatula", 300, 150, 80, 80, "tray");
        Part(dish, "inductioncooker/spatula_con", 100, 0, 40, 40);
        Part(dish, "inductioncooker/meat", 0, 0, 20, 20).gameObject.AddComponent<BurgerSpatulaCollider>();
        dish.transform.Find("inductioncooker/meat").GetComponent<BoxCollider2D>().offset = new Vector2(-150, 0);
        Faded(dish, "inductioncooker/meat", "inductioncooker/meat/meat_cook");
        Part(dish, "plate_target", -300, -150);
        Part(dish, "plate_target/completefood", 0, 0, 200, 200).GetComponent<BoxCollider2D>().enabled = false;
        Part(dish, "eat_bg/koala", -300, 150, 100, 100).gameObject.AddComponent<KolaEatingAnimation>();
        Hide(dish, "inductioncooker/spatula_con", "plate_target", "eat_bg", "ingredients");
        dish.AddComponent<BurgerCon>();
    }

    static Transform Food(string path) { return Page("CountryMain").Find("CountryGame/cookgame/america/" + path); }

    static float Alpha(string path) { return Food(path).GetComponent<Image>().color.a; }

    static void OpenBurger() { Burger(); OpenCookGame("northamerica/point_america"); Host.Run(1); }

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
        Assert.Equal("Beef Hamburger", KoalaAnimationMan.instance.transform.Find("flag/Text").GetComponent<Text>().text);
        CookMeat();
        foreach (string layer in Layers)
        {
            Drag(370, -285, -300, -150);
            Host.Run(1);
            Assert.True(Alpha("plate_target/completefood/" + layer) > 0.9f, layer);
        }
        Host.Run(2);
        Drag(0, -153.5f, -300, 150);
        Assert.Equal("MouseEat", Food("eat_bg/koala/mouth").GetComponent<Animator>().state);
        Host.Run(2.5f);
        Assert.Equal("MouseLaugh", Food("eat_bg/koala/mouth").GetComponent<Animator>().state);
        Assert.Equal("ArmWave", Food("eat_bg/koala/arm").GetComponent<Animator>().state);
        Host.Run(2);
        Assert.True(IsOpen("EatGameEndingAnimation"));
        Assert.Contains("ADManager.ShowNativeAd2(levelup)", Host.Calls);
        Host.Run(5);
        Assert.False(IsOpen("EatGameEndingAnimation"));
        Assert.True(IsOpen("CountryMain"));
        Assert.False(Page("CountryMain").Find("CountryGame").gameObject.activeSelf);
    }

    [Fact]
    public void IngredientDroppedFarFromThePlateIsNotAdded()
    {
        OpenBurger();
        CookMeat();
        Drag(370, -285, 300, 100);
        Host.Run(1);
        Assert.False(Food("tray/tray_breadbottom").gameObject.activeSelf);
        Assert.Equal(0, Alpha("plate_target/completefood/breadbottom"));
        Assert.Equal(new Vector2(900, -285), ((RectTransform)Food("tray/tray_meat")).anchoredPosition);
    }

    [Fact]
    public void ReturnLeavesTheCookGameAndEverySecondReturnShowsAnAd()
    {
        OpenCookGame("northamerica/point_america");
        Click("CountryGame/btn_return");
        Assert.True(IsOpen("CountryMain"));
        Assert.False(Page("CountryMain").Find("CountryGame").gameObject.activeSelf);
        Assert.DoesNotContain("ADManager.ShowInterstitialVideoAd(homepage)", Host.Calls);
        Click("Main/Menu/btn_cook");
        Click("CountryGame/btn_return");
        Assert.Contains("ADManager.ShowInterstitialVideoAd(homepage)", Host.Calls);
    }
}
