/*
 * Plays five cooking mini-games end to end with simulated drags and frame runs, checking after
 * each step which kitchen objects are shown and how opaque the food is. Each test opens a dish
 * through a country point, chains the shared helpers for the knife, the tray and the spatula, and
 * finishes with Eat. Host.Run turns each wait into 1/30 s frames, so the waits set how far the
 * animations have run before each check.
 */
using UnityEngine;
using Xunit;

// Bread cheese, corn cake with meat, dumplings, curry chicken, pasta (their layouts:
// example/Dishes.BreadCheeseCornCakeDumplingsCurryPasta.cs).
public class BreadCheeseCornCakeDumplingsCurryPastaTests : GameTest
{
    /// <summary>
    /// Uses the anchored position, relative to the parent's anchors, so expected values such as
    /// (410, -280) are layout numbers; Assert.Equal on Vector2 goes through its Equals, which
    /// accepts a difference shorter than 1e-5.
    /// </summary>
    static Vector2 At(string path) { return ((RectTransform)Food(path)).anchoredPosition; }

    // Taps the knife, waits for the cut line, cuts along it.
    static void Cut(string food, float wait)
    {
        Drag(425, -52, 425, -52);
        Assert.True(Shown("cuttingboard/knife_cut"));
        Host.Run(1);
        Assert.Equal(1, Alpha("cuttingboard/" + food + "/line"));
        // The cut is a leftward stroke of 200 units, made only after the line is asserted fully
        // shown one second after the tap.
        Drag(200, 0, 0, 0);
        Host.Run(wait);
        Assert.False(Shown("cuttingboard"));
        Assert.Equal(1, Alpha("cuttingboard/" + food + "_cut"));
    }

    // Drags what the tray at the bottom right holds to a point and waits.
    static void Add(float x, float y, float wait = 1) { Drag(400, -280, x, y); Host.Run(wait); }

    // Taps the spatula and pushes it to the food's edge.
    static void Stir(float wait)
    {
        Drag(500, 150, 500, 150);
        Assert.True(Shown("inductioncooker/spatula_con"));
        Drag(100, 0, -130, 0);
        Host.Run(wait);
    }

    [Fact]
    public void BreadCheese()
    {
        OpenCookGame("europe/point_finland", "finland", "Bread Cheese");
        Cut("cheese", 1.5f);
        Assert.True(Shown("oven"));
        // The cheese waits at (410, -280) while Add starts its drags at (400, -280); the next tray
        // item, the sauce, sits exactly there.
        Assert.Equal(new Vector2(410, -280), At("tray/tray_cheese"));
        Add(-300, 0, 4.5f);
        Assert.False(Shown("oven"));
        Assert.Equal(1, Alpha("plate_target/completefood"));
        Assert.Equal(new Vector2(400, -280), At("tray/tray_cloudplumsauce"));
        Add(-300, 0, 4);
        Assert.Equal(1, Alpha("plate_target/completefood/sauce"));
        Eat();
    }

    [Fact]
    public void CornCakeWithMeat()
    {
        OpenCookGame("northamerica/point_mexico", "mexico", "Tortilla Meat Rolls");
        Cut("pineapple", 1.5f);
        Assert.True(Shown("inductioncooker"));
        Stir(3);
        Assert.Equal(1, Alpha("inductioncooker/meat_cooked"));
        Assert.True(Shown("plate_target"));
        // Each Add moves the next tray item to the plate, and the array gives the order in which
        // the test expects the fillings to turn up on the corn cake.
        foreach (string food in new[] { "pork", "onion", "vanilla", "pineapple" })
        {
            Add(-300, -150);
            Assert.Equal(1, Alpha("plate_target/corncake/" + food));
        }
        Assert.True(Shown("plate_target/point"));
        // A tap on the plate once its point marker shows; 3 s later the corn cake must be hidden
        // and the complete food fully shown.
        Drag(-300, -150, -300, -150);
        Host.Run(3);
        Assert.False(Shown("plate_target/corncake"));
        Assert.Equal(1, Alpha("plate_target/completefood"));
        Eat();
    }

    [Fact]
    public void Dumplings()
    {
        OpenCookGame("asia/point_china", "china", "Pork Dumplings");
        // Dumplings start with the rolling pin instead of the knife, so Cut's knife check does not
        // fit; the tap and the 200-unit stroke are the same.
        Drag(425, -52, 425, -52);
        Assert.True(Shown("cuttingboard/rolling_con"));
        Drag(200, 0, 0, 0);
        Host.Run(3);
        Assert.Equal(1, Alpha("cuttingboard/flake"));
        Assert.True(Shown("plate_target"));
        Add(-300, -150);
        Assert.Equal(1, Alpha("plate_target/flake/pork"));
        Add(-300, -150);
        Assert.True(Shown("plate_target/point"));
        Drag(-300, -150, -300, -150);
        Host.Run(4);
        Assert.True(Shown("inductioncooker"));
        // The dumpling on the tray sits at (400, -280), exactly where Add begins its drag.
        Assert.Equal(new Vector2(400, -280), At("tray/tray_dumpling"));
        Add(-300, -150, 3.5f);
        Assert.Equal(1, Alpha("inductioncooker/boil_water"));
        Eat();
    }

    [Fact]
    public void CurryChicken()
    {
        OpenCookGame("asia/point_india", "india", "Curry Chicken");
        Cut("chicken", 3.5f);
        Assert.True(Shown("inductioncooker"));
        // Eight ingredients are dropped at the pan's centre 1.5 s apart, and each must be fully
        // shown under inductioncooker/chicken before the next.
        foreach (string food in new[] { "chicken_cook", "potato", "carrot", "mushroom", "pea", "tomato", "curry", "blackpepper" })
        {
            Add(0, 0, 1.5f);
            Assert.Equal(1, Alpha("inductioncooker/chicken/" + food));
        }
        Stir(5.5f);
        Assert.Equal(1, Alpha("inductioncooker/finish"));
        Assert.False(Shown("inductioncooker"));
        Assert.Equal(1, Alpha("plate_target/completefood"));
        Eat();
    }

    [Fact]
    public void Pasta()
    {
        OpenCookGame("europe/point_italy", "italy", "Spaghetti");
        // The first Add boils the noodles: after 4 s they are fully shown in the water, the water
        // is hidden and the frying pan is shown.
        Add(0, 0, 4);
        Assert.Equal(1, Alpha("inductioncooker/water/cook_noodles"));
        Assert.False(Shown("inductioncooker/water"));
        Assert.True(Shown("inductioncooker/fry"));
        Add(0, 0);
        Assert.Equal(1, Alpha("inductioncooker/fry"));
        foreach (string food in new[] { "tomato", "noodles", "blackpepper", "salt" })
        {
            Add(0, 0);
            Assert.Equal(1, Alpha("inductioncooker/fry/" + food));
        }
        Stir(5.5f);
        Assert.Equal(1, Alpha("inductioncooker/finishfood"));
        Assert.Equal(1, Alpha("plate_target/completefood"));
        Eat();
    }
}
