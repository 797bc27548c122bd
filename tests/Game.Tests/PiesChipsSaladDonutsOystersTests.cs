/*
 * Plays each dish's cooking game from the country page to the eating scene. OpenCookGame opens the
 * game and checks the caption. Fixed sequences of taps and drags then move the food, each followed
 * by a Host.Run wait long enough for that step's animation, and Eat finishes. Each stage's check
 * shows the next tool appearing, so the steps must keep their order. An alpha of 1 means a layer
 * has fully faded in.
 */
using UnityEngine;
using Xunit;

// Meat pie, potato pie, squid and chips, Egyptian salad, donuts, fried oysters (their layouts:
// example/Dishes.PiesChipsSaladDonutsOysters.cs). Trays slide in to (400, -280); the board, pan, oven and plate the food
// is dropped on sit at (0, 0).
public class PiesChipsSaladDonutsOystersTests : GameTest
{
    // Drags the next tray's food onto the board and checks the layer it fades in.
    static void Add(params string[] layers)
    {
        // One drag per layer, so the layers must be listed in the order the trays arrive; the
        // layer name is the assert message.
        foreach (string layer in layers)
        {
            Drag(400, -280, 0, 0);
            // The 1.5 s lets the layer fade in before its alpha is read.
            Host.Run(1.5f);
            Assert.True(Alpha(layer) == 1, layer);
        }
    }

    /// <summary>
    /// A zero-length drag: press and release at one point.
    /// </summary>
    static void Tap(float x, float y) { Drag(x, y, x, y); }

    [Fact]
    public void MeatPie()
    {
        string[] layers = { "beef", "beef/onion", "beef/bruschetta", "beef/blackpepper", "beef/beefsoup", "beef/flour" };
        OpenCookGame("oceania/point_austrilia", "australia", "Meat Pie");
        // Six drags into the pot, each layer prefixed with the induction cooker path.
        foreach (string layer in layers) Add("inductioncooker/" + layer);
        // The tap shows the spatula and the short horizontal drag stirs; after 3 s the filling is
        // in the pot and the cooker is hidden.
        Tap(550, 41);
        Assert.True(Shown("inductioncooker/spatula_con"));
        Drag(-25, 215, -55, 215);
        Host.Run(3);
        Assert.Equal(1, Alpha("inductioncooker/beefinpot"));
        Assert.False(Shown("inductioncooker"));
        // Inside and top go onto the board, then the oven appears and the pie tray is dragged into
        // it.
        Add("cuttingboard/pie_inside", "cuttingboard/pie_top");
        Assert.True(Shown("oven"));
        Drag(400, -280, 0, 0);
        Host.Run(4);
        Assert.False(Shown("oven"));
        Eat();
    }

    [Fact]
    public void PotatoPie()
    {
        string[] layers = { "egg", "pepper", "avocado", "tuna", "olive" };
        OpenCookGame("southamerica/point_peru", "peru", "Potato Pie");
        // Tapping the potato shows its cut line. Dragging across cuts it and leaves the bowl with
        // a tap point that mashes the potato.
        Tap(400, 100);
        Host.Run(1);
        Assert.Equal(1, Alpha("cuttingboard/potato/line"));
        Drag(200, 0, -140, 0);
        Host.Run(1.5f);
        Assert.False(Shown("cuttingboard/potato"));
        Assert.True(Shown("cuttingboard/liquid/point"));
        Tap(0, 0);
        Host.Run(1);
        Assert.Equal(1, Alpha("cuttingboard/liquid/potato_mash"));
        foreach (string layer in layers) Add("cuttingboard/liquid/" + layer);
        // A tap and a stir mix the five ingredients before baking.
        Tap(400, 100);
        Drag(25, 210, -55, 210);
        Host.Run(3);
        Assert.Equal(1, Alpha("cuttingboard/liquid/mixed"));
        Assert.True(Shown("oven"));
        Drag(400, -280, 0, 0);
        Host.Run(4);
        Eat();
    }

    [Fact]
    public void SquidAndChips()
    {
        OpenCookGame("europe/point_britain", "britain", "Fish & Chips");
        // Same cut as the potato pie. Flour and squid then go into the bowl, and the cooker opens
        // for the chips.
        Tap(410, 100);
        Host.Run(1);
        Assert.Equal(1, Alpha("cuttingboard/potato/line"));
        Drag(200, 0, -140, 0);
        Host.Run(1.5f);
        Assert.False(Shown("cuttingboard/potato"));
        Assert.True(Shown("cuttingboard/liquid"));
        Add("cuttingboard/liquid/flour", "cuttingboard/liquid/squid");
        Assert.True(Shown("inductioncooker"));
        Add("inductioncooker/potato/potato_cook");
        // The battered squid tray goes into the pot, and 3.5 s fries it.
        Drag(400, -280, 0, 0);
        Host.Run(3.5f);
        Assert.Equal(1, Alpha("inductioncooker/squid/squid_cook"));
        Eat();
    }

    [Fact]
    public void EgyptianSalad()
    {
        string[] layers = { "tomato", "cucumber", "onion", "pepper", "saladdressing" };
        OpenCookGame("africa/point_egypt", "egypt", "Egyptian Salad");
        // Two cut passes, tomato first and then cucumber; after both, the board gives way to the
        // plate.
        Tap(410, -64);
        Host.Run(1);
        Assert.Equal(1, Alpha("cuttingboard/tomato/line"));
        Drag(200, 0, -140, 0);
        Host.Run(2.5f);
        Assert.False(Shown("cuttingboard/tomato"));
        Assert.True(Shown("cuttingboard/cucumber"));
        Tap(410, -64);
        Host.Run(1);
        Drag(396, 0, -140, 0);
        Host.Run(2.5f);
        Assert.False(Shown("cuttingboard"));
        Assert.True(Shown("plate_target"));
        foreach (string layer in layers) Add("plate_target/completefood/" + layer);
        Drag(400, -280, 0, 0);
        Host.Run(3);
        Eat();
    }

    [Fact]
    public void Donuts()
    {
        string[] layers = { "flour", "vanilla", "egg", "sugar", "salt", "cornoil" };
        OpenCookGame("europe/point_netherlands", "netherlands", "Donuts");
        // Dough layers go in order, then a tap and a stir; the rotate point and bowl then hide and
        // the mold fades in.
        foreach (string layer in layers) Add("cuttingboard/liquid/" + layer);
        Tap(420, 100);
        Assert.True(Shown("cuttingboard/rotatePoint"));
        Drag(25, 210, -55, 210);
        Host.Run(3);
        Assert.False(Shown("cuttingboard/rotatePoint"));
        Assert.False(Shown("cuttingboard/liquid"));
        Assert.Equal(1, Alpha("cuttingboard/mold"));
        Add("cuttingboard/mold_finish");
        Assert.True(Shown("oven"));
        Drag(400, -280, 0, 0);
        Host.Run(3.5f);
        // The baked donuts move to the plate for chocolate and sprinkles, then the plate tray is
        // dragged in.
        Assert.True(Shown("plate_target"));
        Add("plate_target/completefood/chocolate", "plate_target/completefood/colorsugar");
        Drag(400, -280, 0, 0);
        Host.Run(4);
        Eat();
    }

    [Fact]
    public void FriedOysters()
    {
        string[] layers = { "cuttingboard/liquid/oyster_raw", "cuttingboard/liquid/egg", "cuttingboard/liquid/flour" };
        OpenCookGame("oceania/point_newzealand", "newzealand", "Fried Oysters");
        // The opening tap at the centre hides the start point and shows the bowl.
        Tap(0, 0);
        Host.Run(1.5f);
        Assert.False(Shown("point"));
        Assert.True(Shown("cuttingboard/liquid"));
        Add(layers);
        Tap(420, 100);
        Drag(25, 210, -55, 210);
        Host.Run(2.5f);
        Assert.Equal(1, Alpha("cuttingboard/liquid/mixed"));
        Assert.True(Shown("inductioncooker"));
        // The coated oysters go into the cooker, and 5.5 s fries them.
        Drag(400, -280, 0, 0);
        Host.Run(5.5f);
        Assert.Equal(1, Alpha("inductioncooker/oysterinpot"));
        Eat();
    }
}
