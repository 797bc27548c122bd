/*
 * Plays five cooking mini-games through drags, taps and timed waits, checking which parts show,
 * hide or fade in after each step, and ending each dish with Eat. Drop and Mix are the shared
 * steps. Drop brings the next tray item to a point and checks one faded part. Mix taps the
 * spatula, then stirs with its moving twin. The steps have to run in the order shown, and each
 * Host.Run gives the animations time to finish before the next assertion or drag.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Waffles, baguette, sausage, chicken bun, cucumber yogurt (their layouts:
// example/Dishes.WafflesBaguetteSausageChickenBunCucumberYogurt.cs). Trays slide in to (400, -280).
public class WafflesBaguetteSausageChickenBunCucumberYogurtTests : GameTest
{
    // Drags the ingredient from the tray to a point, waits a second and checks the part it fades in.
    static void Drop(float x, float y, string faded)
    {
        // Every tray item is picked up at the same spot, (400, -280).
        Drag(400, -280, x, y);
        Host.Run(1);
        // The bar is 0.9 rather than 1 so a fade that is almost done still passes; the part name
        // is the failure message.
        Assert.True(Alpha(faded) > 0.9f, faded);
    }

    [Fact]
    public void WafflesInTheChosenShape()
    {
        OpenCookGame("northamerica/point_canada", "canada", "Waffles");
        Click("Btn_plate/plate_heart");
        Host.Run(2);
        // Picking the heart plate hides the square one.
        Assert.False(Shown("Btn_plate/plate_square"));
        // Same compares object references, so the finished food must use the very sprite of the
        // chosen plate's waffles.
        Assert.Same(Food("Btn_plate/plate_heart/waffles").GetComponent<Image>().sprite, Food("plate_target/completefood").GetComponent<Image>().sprite);
        Assert.Equal(1, Alpha("plate_target/completefood"));
        // The four toppings all go onto the plate at (-300, -150), and each one fades in its own
        // child of completefood.
        foreach (string food in new[] { "honey", "cream", "strawberry", "blueberry" }) Drop(-300, -150, "plate_target/completefood/" + food);
        Host.Run(2);
        Eat();
    }

    // Taps the spatula on the tray (slid in to (x, 100)), drags its moving twin from (25, 210) into the liquid and checks the mix.
    static void Mix(float spatulaX)
    {
        // A drag that starts and ends at the same point acts as a tap.
        Drag(spatulaX, 100, spatulaX, 100);
        Assert.True(Shown("cuttingboard/spatula_con"));
        // The stir moves 65 units left along y = 210; after 2.5 s the twin must be gone and the
        // mixed liquid fully shown.
        Drag(25, 210, -40, 210);
        Host.Run(2.5f);
        Assert.False(Shown("cuttingboard/spatula_con"));
        Assert.Equal(1, Alpha("cuttingboard/liquid/mixed"));
    }

    [Fact]
    public void BaguetteKneadedRolledCutAndBaked()
    {
        OpenCookGame("europe/point_france", "france", "French Baguette");
        // The five ingredients all land on the board centre and fade into the liquid.
        foreach (string food in new[] { "flour", "yeast", "sugar", "salt", "water" }) Drop(0, 0, "cuttingboard/liquid/" + food);
        // The spatula's tray position differs by dish: x = 400 here and for the chicken bun, and x
        // = 420 for the sausage and the cucumber yogurt.
        Mix(400);
        Host.Run(1);
        Assert.False(Shown("cuttingboard/liquid"));
        Assert.Equal(1, Alpha("cuttingboard/dough"));
        Drag(400, 100, 400, 100);
        // After a tap on the tray, the tool is dragged 200 units from (200, 0) onto the dough; 1.5
        // s later a point marker shows.
        Drag(200, 0, 0, 0);
        Host.Run(1.5f);
        Assert.True(Shown("cuttingboard/point"));
        // Tapping the point fades in the finished dough after a second.
        Drag(0, 0, 0, 0);
        Host.Run(1);
        Assert.Equal(1, Alpha("cuttingboard/dough_finish"));
        // The same tap and drag done a second time clears the board and brings in the oven.
        Drag(400, 100, 400, 100);
        Drag(200, 0, 0, 0);
        Host.Run(1.5f);
        Assert.False(Shown("cuttingboard"));
        Assert.True(Shown("oven"));
        // The oven step uses Drop at the centre and is checked through the finished food fading
        // in.
        Drop(0, 0, "plate_target/completefood");
        Host.Run(3);
        Assert.False(Shown("oven"));
        Eat();
    }

    [Fact]
    public void SausageMixedFilledBoiledAndFried()
    {
        OpenCookGame("europe/point_germany", "germany", "Nuremberg Sausages");
        foreach (string food in new[] { "pork_raw", "egg", "seasoning" }) Drop(0, 0, "cuttingboard/liquid/" + food);
        Mix(420);
        Host.Run(1);
        Assert.Equal(1, Alpha("cuttingboard/casings"));
        Drop(0, 0, "cuttingboard/sausage");
        Assert.False(Shown("cuttingboard"));
        // This drag does not use Drop because it checks two cooker parts after a longer wait of 5
        // s.
        Drag(400, -280, -200, 0);
        Host.Run(5);
        Assert.Equal(1, Alpha("inductioncooker/boilsausage/sausage_boiled"));
        Assert.Equal(1, Alpha("inductioncooker/frysausage/boil"));
        Drop(-200, 0, "inductioncooker/frysausage");
        Host.Run(4);
        Assert.False(Shown("inductioncooker"));
        Eat();
    }

    [Fact]
    public void ChickenBunFilledAndFried()
    {
        OpenCookGame("southamerica/point_brazil", "brazil", "Chicken Croquettes");
        foreach (string food in new[] { "chicken", "cheese", "bayleaf", "lemon" }) Drop(0, 0, "cuttingboard/liquid/" + food);
        Mix(400);
        Assert.True(Shown("cuttingboard/flake"));
        Drop(0, 0, "cuttingboard/bun");
        // The bun only needs half a second before the board is gone.
        Host.Run(0.5f);
        Assert.False(Shown("cuttingboard"));
        Drop(-200, 0, "inductioncooker/frybun");
        Host.Run(3);
        Eat();
    }

    [Fact]
    public void CucumberYogurtCutMixedAndChilled()
    {
        OpenCookGame("europe/point_greece", "greece", "Yogurt Cucumber");
        foreach (string food in new[] { "cucumber", "garlic" })
        {
            // Each pass taps the knife at (410, -64), waits 1.5 s, then drags the blade from (396,
            // 0) to the centre; both the raw part and its cut form must be hidden afterwards.
            Drag(410, -64, 410, -64);
            Host.Run(1.5f);
            Drag(396, 0, 0, 0);
            Host.Run(2);
            Assert.False(Shown("cuttingboard/" + food));
            Assert.False(Shown("cuttingboard/" + food + "_cut"));
        }
        Assert.True(Shown("cuttingboard/liquid"));
        // Six items go into the liquid, the cut cucumber and garlic among them.
        foreach (string food in new[] { "yogurt", "cucumber", "garlic", "vinegar", "salt", "olive" }) Drop(0, 0, "cuttingboard/liquid/" + food);
        Mix(420);
        Host.Run(1);
        Assert.False(Shown("cuttingboard"));
        Assert.True(Shown("freezer"));
        // The freezer item is dropped at (-349, 0), and after 4 s the freezer is hidden.
        Drag(400, -280, -349, 0);
        Host.Run(4);
        Assert.False(Shown("freezer"));
        Eat();
    }
}
