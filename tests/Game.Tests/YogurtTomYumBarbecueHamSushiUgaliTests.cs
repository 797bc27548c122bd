/*
 * Plays six more dishes through timed drags and taps at fixed screen points, checking which parts
 * show, hide or fade in before Serve hands the plate to the koala. Drop always starts at the tray
 * spot (370, -285). Tap drags in place. Cut taps the knife and then drags its blade to the centre.
 * Each step's wait is set so the animations end before the next step or assertion.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Yogurt plate, tom yum kung, barbecue, ham, sushi, ugali (their layouts: example/Dishes.YogurtTomYumBarbecueHamSushiUgali.cs).
// Trays slide in to (370, -285); cutting board and cooker at (0, 0); the plate at (-300, -150); the finished plate ends
// at (0, -153.5).
public class YogurtTomYumBarbecueHamSushiUgaliTests : GameTest
{
    // Drags the ingredient waiting on its tray to a point and lets the dish go on.
    static void Drop(float x, float y, float seconds = 1.1f) { Drag(370, -285, x, y); Host.Run(seconds); }

    /// <summary>
    /// A drag that starts and ends at the same point counts as a tap, and seconds is how long to
    /// wait afterwards.
    /// </summary>
    static void Tap(float x, float y, float seconds) { Drag(x, y, x, y); Host.Run(seconds); }

    // The finished plate, faded in, goes to the koala.
    static void Serve() { Assert.True(Shown("plate_target") && Alpha("plate_target/completefood") > 0.99f); Eat(); }

    [Fact]
    public void YogurtPlateOnAChosenBaseWithOneCaviarOfThree()
    {
        OpenCookGame("europe/point_russia", "russia", "Caviar & Sour Cream");
        Click("Btn_plate/plate_pancake");
        Assert.False(Shown("Btn_plate/plate_biscuits"));
        Assert.Same(Food("Btn_plate/plate_pancake/pancake").GetComponent<Image>().sprite, Food("plate_target/completefood").GetComponent<Image>().sprite);
        // The chosen base needs 1.6 s before the first drop.
        Host.Run(1.6f);
        Drop(-300, -150);
        Assert.Equal(1, Alpha("plate_target/completefood/yogurt"));
        // The green caviar is dragged from (70, -285), not the usual tray spot; choosing it hides
        // the red and black trays and leaves their plate parts at alpha 0.
        Drag(70, -285, -300, -150);
        Host.Run(1.1f);
        Assert.False(Shown("tray/tray_redcaviar") || Shown("tray/tray_blackcaviar"));
        Assert.Equal(1, Alpha("plate_target/completefood/greencaviar"));
        Assert.Equal(0, Alpha("plate_target/completefood/redcaviar"));
        Assert.Equal(0, Alpha("plate_target/completefood/blackcaviar"));
        Drop(-300, -150, 3);
        Serve();
    }

    [Fact]
    public void TomYumKungFromTheLemonToTheStirredSoup()
    {
        OpenCookGame("asia/point_thailand", "thailand", "Tom Yum Kung Seafood Soup");
        // The first drop gets 2.1 s, after which the cutting board is gone.
        Drop(0, 0, 2.1f);
        Assert.False(Shown("cuttingboard"));
        // Nine drops at 1.6 s each add up to 14.4 s of cooking.
        for (int i = 0; i < 9; i++) Drop(0, 0, 1.6f); // shrimp, water, vanilla, fish sauce, pepper, mushroom, clams, lemon juice, milk
        Assert.Equal(1, Alpha("inductioncooker/shrimp/shrimp_cook"));
        Assert.Equal(1, Alpha("inductioncooker/shrimp/milk"));
        // The tap has no wait because the spatula twin must already show; the stir then drags it
        // 95 units left along y = 215.
        Tap(500, 150, 0);
        Assert.True(Shown("inductioncooker/spatula_con"));
        Drag(-25, 215, -120, 215);
        Host.Run(5);
        Assert.False(Shown("inductioncooker"));
        Serve();
    }

    [Fact]
    public void BarbecueTwoSteaksOiledSaucedWrappedInFoilAndGrilled()
    {
        OpenCookGame("africa/point_southaferica", "southafrica", "Barbecue");
        Drop(0, 0);
        // The second drop sauces the steak, and the fish steak then takes the board's place.
        Drop(0, 0, 2.1f);
        Assert.Equal(1, Alpha("cuttingboard/steak/sauce"));
        Assert.True(Shown("cuttingboard/fishsteak") && !Shown("cuttingboard/steak"));
        Drop(0, 0);
        Drop(0, 0, 1.6f);
        Assert.Equal(1, Alpha("cuttingboard/fishsteak/oliveoil"));
        // The first tap rolls the steak and the second moves the dish to the cooker.
        Tap(0, 0, 1.6f);
        Assert.Equal(1, Alpha("cuttingboard/steak_roll"));
        Tap(0, 0, 1.6f);
        Assert.True(Shown("inductioncooker") && !Shown("cuttingboard"));
        Drop(0, 0);
        Assert.Equal(1, Alpha("inductioncooker/steak"));
        Drop(0, 0, 3.6f);
        Serve();
    }

    // Taps the knife that slid in to (410, -64), then drags its blade from (396, 0) across the cut line at (0, 0).
    static void Cut(float seconds) { Tap(410, -64, 1.1f); Drag(396, 0, 0, 0); Host.Run(seconds); }

    [Fact]
    public void HamBreadCutThenTheHamSliced()
    {
        OpenCookGame("europe/point_spain", "spain", "Spanish Ham");
        Cut(1.6f);
        Assert.True(Shown("cuttingboard/ham") && !Shown("cuttingboard/bread") && !Shown("cuttingboard/bread_cut"));
        // The second cut, on the ham, gets 4.1 s, enough for the board to clear.
        Cut(4.1f);
        Assert.False(Shown("cuttingboard"));
        Serve();
    }

    [Fact]
    public void SushiSeaweedCutRiceTakenAndThePlateFilled()
    {
        OpenCookGame("asia/point_japan", "japan", "Salmon Sushi");
        Cut(2.1f);
        Assert.True(Shown("inductioncooker") && !Shown("cuttingboard"));
        // A tap on the cooker after 0.6 s brings up the plate and hides the cooker.
        Tap(0, 0, 0.6f);
        Assert.True(Shown("plate_target") && !Shown("inductioncooker"));
        foreach (string food in new[] { "salmon", "seaweed", "soysauce" })
        {
            Drop(-300, -150);
            Assert.Equal(1, Alpha("plate_target/completefood/" + food));
        }
        // The last drop waits 3 s so the finished plate can fade in before Serve.
        Drop(-300, -150, 3);
        Serve();
    }

    [Fact]
    public void UgaliCornPoundedFlourBoiledAndStirred()
    {
        OpenCookGame("africa/point_kenya", "kenya", "Ugali");
        Drop(0, 0);
        Assert.True(Shown("cuttingboard/point"));
        Tap(0, 0, 1.6f);
        Assert.False(Shown("cuttingboard/point"));
        Assert.Equal(1, Alpha("cuttingboard/cornflour"));
        Drop(0, 0);
        Assert.True(Shown("inductioncooker") && !Shown("cuttingboard"));
        Drop(0, 0);
        Assert.Equal(1, Alpha("inductioncooker/water/water_boil"));
        // Here the spatula is tapped at x = 550, while for the tom yum it is at 500.
        Tap(550, 150, 0);
        Drag(-25, 215, -120, 215);
        Host.Run(5.5f);
        Assert.False(Shown("inductioncooker/water"));
        Serve();
    }
}
