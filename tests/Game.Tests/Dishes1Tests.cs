using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Dishes 1 to 6. Local points are screen points: the dish sits at the screen's origin. Trays slide in to (400, -280);
// the board, pan, oven and plate the food is dropped on sit at (0, 0); the koala at (-300, 150).
public class Dishes1Tests : GameTest
{
    static string country;

    static Transform Food(string path) { return Page("CountryMain").Find("CountryGame/cookgame/" + country + "/" + path); }

    static float Alpha(string path) { return Food(path).GetComponent<Image>().color.a; }

    static bool Shown(string path) { return Food(path).gameObject.activeInHierarchy; }

    // A dish prefab: its trays off screen, the parts the game fades in transparent, the plate and the koala, the hidden parts.
    static GameObject Dish(string name, string[] trays, string[] faded, params string[] hidden)
    {
        country = name;
        GameObject dish = Dish(name);
        Part(dish, "RightDownPos", 400, -280);
        foreach (string food in trays)
        {
            Part(dish, "tray/tray_" + food, 900, -280);
            Part(dish, "tray/tray_" + food + "/" + food, 0, 0, 100, 100, "tray");
        }
        Faded(dish, faded);
        Part(dish, "plate_target/completefood", 0, 0, 200, 200, "cook").GetComponent<BoxCollider2D>().enabled = false;
        Part(dish, "eat_bg/koala", -300, 150, 100, 100).gameObject.AddComponent<KolaEatingAnimation>();
        Hide(dish, "plate_target", "eat_bg", "ingredients");
        Hide(dish, hidden);
        return dish;
    }

    // What the spatula stirs: a 20 x 20 box at (-60, 210) of its board, reached by dragging the spatula to x = -55.
    static void Stirred<T>(GameObject dish, string path, bool enabled = false) where T : Component
    {
        BoxCollider2D box = Part(dish, path, 0, 0, 20, 20).GetComponent<BoxCollider2D>();
        box.offset = new Vector2(-60, 210);
        box.enabled = enabled;
        box.gameObject.AddComponent<T>();
    }

    // Opens the cooking game from the country page and checks the announcer names the dish.
    static void Open(string point, string caption)
    {
        OpenCookGame(point);
        Host.Run(1);
        Assert.Equal(caption, KoalaAnimationMan.instance.transform.Find("flag/Text").GetComponent<Text>().text);
    }

    // Drags the next tray's food onto the board and checks the layer it fades in.
    static void Add(params string[] layers)
    {
        foreach (string layer in layers)
        {
            Drag(400, -280, 0, 0);
            Host.Run(1.5f);
            Assert.True(Alpha(layer) == 1, layer);
        }
    }

    static void Tap(float x, float y) { Drag(x, y, x, y); }

    // Drags the finished plate to the koala: it eats and laughs, and the ending page returns to the country page.
    static void Eat()
    {
        Assert.True(Shown("plate_target/completefood"));
        Drag(0, -153.5f, -300, 150);
        Assert.Equal("MouseEat", Food("eat_bg/koala/mouth").GetComponent<Animator>().state);
        Host.Run(2.5f);
        Assert.Equal("MouseLaugh", Food("eat_bg/koala/mouth").GetComponent<Animator>().state);
        Host.Run(2);
        Assert.True(IsOpen("EatGameEndingAnimation"));
        Host.Run(5);
        Assert.True(IsOpen("CountryMain"));
        Assert.False(Page("CountryMain").Find("CountryGame").gameObject.activeSelf);
    }

    [Fact]
    public void MeatPie()
    {
        string[] layers = { "beef", "beef/onion", "beef/bruschetta", "beef/blackpepper", "beef/beefsoup", "beef/flour" };
        GameObject dish = Dish("australia", new[] { "beef", "onion", "bruschetta", "blackpepper", "beefsoup", "flour", "meatfilling", "pietop", "beefpie" },
            new[] { "inductioncooker/beefinpot", "cuttingboard/pie_inside", "cuttingboard/pie_top", "oven/oven_close", "plate_target/completefood" },
            "cuttingboard", "oven");
        foreach (string layer in layers) Faded(dish, "inductioncooker/" + layer);
        Stirred<BeefCollider>(dish, "inductioncooker/beef", true);
        Part(dish, "inductioncooker/spatula", 900, 41, 80, 80, "tray");
        Part(dish, "inductioncooker/spatula_con", 0, 0, 40, 40);
        Hide(dish, "inductioncooker/spatula_con");
        dish.AddComponent<BeefSteakCon>();
        Open("oceania/point_austrilia", "Meat Pie");
        foreach (string layer in layers) Add("inductioncooker/" + layer);
        Tap(550, 41);
        Assert.True(Shown("inductioncooker/spatula_con"));
        Drag(-25, 215, -55, 215);
        Host.Run(3);
        Assert.Equal(1, Alpha("inductioncooker/beefinpot"));
        Assert.False(Shown("inductioncooker"));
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
        GameObject dish = Dish("peru", new[] { "egg", "pepper", "avocado", "tuna", "olive", "mixed" },
            new[] { "cuttingboard/potato_cut", "cuttingboard/liquid/potato_mash", "cuttingboard/liquid/mixed", "oven/oven_close", "plate_target/completefood" },
            "cuttingboard/liquid", "cuttingboard/knife_cut", "cuttingboard/spatula_con", "oven");
        foreach (string layer in layers) Faded(dish, "cuttingboard/liquid/" + layer);
        Part(dish, "cuttingboard/knife", 900, 100, 80, 80, "tray");
        Part(dish, "cuttingboard/spatula", 900, 100, 80, 80, "tray");
        Part(dish, "cuttingboard/potato/line", -150, 0, 20, 100).gameObject.AddComponent<PotatoPieCollider>().GetComponent<BoxCollider2D>().enabled = false;
        Faded(dish, "cuttingboard/potato/line");
        Part(dish, "cuttingboard/knife_cut", 200, 0, 60, 60);
        Part(dish, "cuttingboard/liquid/potato_cut", 0, 0, 100, 100, "tray").GetComponent<BoxCollider2D>().enabled = false;
        Stirred<PotatopieLiquidCollider>(dish, "cuttingboard/liquid");
        Part(dish, "cuttingboard/spatula_con", 0, 0, 40, 40);
        dish.AddComponent<PotatoPieCon>();
        Open("southamerica/point_peru", "Potato Pie");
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
        GameObject dish = Dish("britain", new[] { "flour", "squidraw", "potato", "squid" },
            new[] { "cuttingboard/potato/line", "cuttingboard/potato_cut", "cuttingboard/liquid/flour", "cuttingboard/liquid/squidraw", "cuttingboard/liquid/squid",
                "inductioncooker/potato/potato_cook", "inductioncooker/squid/squid_cook" },
            "cuttingboard/liquid", "cuttingboard/knife_cut", "inductioncooker");
        Faded(dish, "inductioncooker/potato", "inductioncooker/squid");
        Part(dish, "cuttingboard/knife", 900, 100, 80, 80, "tray");
        Part(dish, "cuttingboard/potato/line", -150, 0, 20, 100).gameObject.AddComponent<PotatoCut>().GetComponent<BoxCollider2D>().enabled = false;
        Part(dish, "cuttingboard/knife_cut", 200, 0, 60, 60);
        dish.AddComponent<FrySquidCon>();
        Open("europe/point_britain", "Fish & Chips");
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
        Drag(400, -280, 0, 0);
        Host.Run(3.5f);
        Assert.Equal(1, Alpha("inductioncooker/squid/squid_cook"));
        Eat();
    }

    [Fact]
    public void EgyptianSalad()
    {
        string[] layers = { "tomato", "cucumber", "onion", "pepper", "saladdressing" };
        GameObject dish = Dish("egypt", new[] { "tomato", "cucumber", "onion", "pepper", "saladdressing", "vinegar" },
            new[] { "cuttingboard/tomato/line", "cuttingboard/cucumber/line", "cuttingboard/tomato_cut", "cuttingboard/cucumber_cut", "plate_target/completefood/vinegar" },
            "cuttingboard/cucumber", "cuttingboard/knife_cut");
        foreach (string layer in layers) Faded(dish, "plate_target/completefood/" + layer);
        Part(dish, "cuttingboard/knife", 900, -64, 80, 80, "tray");
        Part(dish, "cuttingboard/tomato/line", -150, 0, 20, 100).gameObject.AddComponent<TomatoCut>().GetComponent<BoxCollider2D>().enabled = false;
        Part(dish, "cuttingboard/cucumber/line", -150, 0, 20, 100).gameObject.AddComponent<CuccmbercutToPart>().GetComponent<BoxCollider2D>().enabled = false;
        Part(dish, "cuttingboard/knife_cut", 200, 0, 60, 60);
        dish.AddComponent<SaladCon>();
        Open("africa/point_egypt", "Egyptian Salad");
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
        GameObject dish = Dish("netherlands", new[] { "flour", "vanilla", "egg", "sugar", "salt", "cornoil", "mixed", "mold", "chocolate", "colorsugar", "starsugar" },
            new[] { "cuttingboard/mixed", "cuttingboard/mold", "cuttingboard/mold_finish", "oven/oven_close", "plate_target/completefood/chocolate",
                "plate_target/completefood/colorsugar", "plate_target/completefood/starsugar", "plate_target/completefood" },
            "cuttingboard/spatula_con", "cuttingboard/rotatePoint", "oven");
        foreach (string layer in layers) Faded(dish, "cuttingboard/liquid/" + layer);
        Part(dish, "cuttingboard/spatula", 900, 100, 80, 80, "tray");
        Stirred<DonutCollider>(dish, "cuttingboard/liquid");
        Part(dish, "cuttingboard/spatula_con", 0, 0, 40, 40);
        dish.AddComponent<DonutCon>();
        Open("europe/point_netherlands", "Donuts");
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
        GameObject dish = Dish("newzealand", new[] { "oyster", "egg", "flour", "oystermix" },
            new[] { "cuttingboard/oyster_meat", "cuttingboard/liquid/mixed", "inductioncooker/fryoyster", "inductioncooker/oysterinpot", "plate_target/completefood" },
            "cuttingboard/liquid", "cuttingboard/spatula_con", "inductioncooker");
        Faded(dish, layers);
        Part(dish, "cuttingboard/oyster_shell", 0, 0, 100, 100, "tray");
        Part(dish, "cuttingboard/spatula", 900, 100, 80, 80, "tray");
        Stirred<OysterCollider>(dish, "cuttingboard/liquid");
        Part(dish, "cuttingboard/spatula_con", 0, 0, 40, 40);
        dish.AddComponent<OysterCon>();
        Open("oceania/point_newzealand", "Fried Oysters");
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
        Drag(400, -280, 0, 0);
        Host.Run(5.5f);
        Assert.Equal(1, Alpha("inductioncooker/oysterinpot"));
        Eat();
    }
}
