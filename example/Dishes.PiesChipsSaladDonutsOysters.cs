// The host's part of the cooking game's dishes (see Layout).
using UnityEngine;
using static Layout;

// Meat pie, potato pie, squid and chips, Egyptian salad, donuts, fried oysters. Local points are screen points: the dish
// sits at the screen's origin. Trays slide in to (400, -280); the board, pan, oven and plate the food is dropped on sit
// at (0, 0); the koala at (-300, 150).
public static partial class Dishes
{
    public static void PiesChipsSaladDonutsOysters()
    {
        MeatPie();
        PotatoPie();
        SquidAndChips();
        EgyptianSalad();
        Donuts();
        FriedOysters();
    }

    // A dish prefab: its trays off screen, the parts the game fades in transparent, the plate and the koala, the hidden parts.
    private static GameObject DishPrefab(string name, string[] trays, string[] faded, params string[] hidden)
    {
        GameObject dish = Layout.Dish(name);
        Part(dish, "RightDownPos", 400, -280);
        foreach (string food in trays)
        {
            // Each name is both the tray and the food inside it. For example, "egg" gives
            // "tray/tray_egg/egg".
            Part(dish, "tray/tray_" + food, 900, -280);
            Part(dish, "tray/tray_" + food + "/" + food, 0, 0, 100, 100, "tray");
        }
        // The fades come before the hides. Part never touches an image's colour, so a faded path
        // that is placed again later stays transparent.
        Faded(dish, faded);
        PlateAndKoala(dish, "cook");
        Hide(dish, "plate_target", "ingredients");
        // Hide only deactivates. A part hidden here and placed afterwards, such as
        // "cuttingboard/spatula_con" or "cuttingboard/knife_cut", stays hidden.
        Hide(dish, hidden);
        return dish;
    }

    // What the spatula stirs: a 20 x 20 box at (-60, 210) of its board, reached by dragging the spatula to x = -55.
    private static void Stirred<T>(GameObject dish, string path, bool enabled = false) where T : Component
    {
        BoxCollider2D box = Part(dish, path, 0, 0, 20, 20).GetComponent<BoxCollider2D>();
        // The part itself sits at (0, 0), so the offset alone puts the box's centre at (-60, 210).
        box.offset = new Vector2(-60, 210);
        // The collider is off by default. Only the meat pie's beef starts with it on.
        box.enabled = enabled;
        box.gameObject.AddComponent<T>();
    }

    // Australia's meat pie: the beef and what seasons it into the pan, stir, fill the pie, bake.
    private static void MeatPie()
    {
        // The seasonings sit under the beef, so each one fades as "inductioncooker/beef/onion" and
        // so on.
        string[] layers = { "beef", "beef/onion", "beef/bruschetta", "beef/blackpepper", "beef/beefsoup", "beef/flour" };
        GameObject dish = DishPrefab("australia", new[] { "beef", "onion", "bruschetta", "blackpepper", "beefsoup", "flour", "meatfilling", "pietop", "beefpie" },
            new[] { "inductioncooker/beefinpot", "cuttingboard/pie_inside", "cuttingboard/pie_top", "oven/oven_close", "plate_target/completefood" },
            "cuttingboard", "oven");
        foreach (string layer in layers) Faded(dish, "inductioncooker/" + layer);
        // The beef was faded just above. Its collider is now switched on while it stays unseen.
        Stirred<BeefCollider>(dish, "inductioncooker/beef", true);
        Part(dish, "inductioncooker/spatula", 900, 41, 80, 80, "tray");
        Part(dish, "inductioncooker/spatula_con", 0, 0, 40, 40);
        Hide(dish, "inductioncooker/spatula_con");
        dish.AddComponent<BeefSteakCon>();
    }

    // Peru's potato pie: the potato's cut line at (-150, 0), the knife's edge at (200, 0); mash, mix, stir, bake.
    private static void PotatoPie()
    {
        string[] layers = { "egg", "pepper", "avocado", "tuna", "olive" };
        GameObject dish = DishPrefab("peru", new[] { "egg", "pepper", "avocado", "tuna", "olive", "mixed" },
            new[] { "cuttingboard/potato_cut", "cuttingboard/liquid/potato_mash", "cuttingboard/liquid/mixed", "oven/oven_close", "plate_target/completefood" },
            "cuttingboard/liquid", "cuttingboard/knife_cut", "cuttingboard/spatula_con", "oven");
        foreach (string layer in layers) Faded(dish, "cuttingboard/liquid/" + layer);
        Part(dish, "cuttingboard/knife", 900, 100, 80, 80, "tray");
        Part(dish, "cuttingboard/spatula", 900, 100, 80, 80, "tray");
        // GetComponent finds the collider Part has just added to this line, so the line's collider
        // starts off.
        Part(dish, "cuttingboard/potato/line", -150, 0, 20, 100).gameObject.AddComponent<PotatoPieCollider>().GetComponent<BoxCollider2D>().enabled = false;
        Faded(dish, "cuttingboard/potato/line");
        Part(dish, "cuttingboard/knife_cut", 200, 0, 60, 60);
        // The cut potato lies under the hidden "cuttingboard/liquid", with its 100 x 100 collider
        // off.
        Part(dish, "cuttingboard/liquid/potato_cut", 0, 0, 100, 100, "tray").GetComponent<BoxCollider2D>().enabled = false;
        Stirred<PotatopieLiquidCollider>(dish, "cuttingboard/liquid");
        Part(dish, "cuttingboard/spatula_con", 0, 0, 40, 40);
        dish.AddComponent<PotatoPieCon>();
    }

    // Britain's fish and chips: the potato's cut line at (-150, 0), the knife's edge at (200, 0); batter the squid, fry both.
    private static void SquidAndChips()
    {
        GameObject dish = DishPrefab("britain", new[] { "flour", "squidraw", "potato", "squid" },
            new[] { "cuttingboard/potato/line", "cuttingboard/potato_cut", "cuttingboard/liquid/flour", "cuttingboard/liquid/squidraw", "cuttingboard/liquid/squid",
                "inductioncooker/potato/potato_cook", "inductioncooker/squid/squid_cook" },
            "cuttingboard/liquid", "cuttingboard/knife_cut", "inductioncooker");
        // Both the fried parents and their cooked children start transparent.
        Faded(dish, "inductioncooker/potato", "inductioncooker/squid");
        Part(dish, "cuttingboard/knife", 900, 100, 80, 80, "tray");
        // Unlike the peru pie, the line stays visible here until the faded list above clears it.
        // DishPrefab has already faded it.
        Part(dish, "cuttingboard/potato/line", -150, 0, 20, 100).gameObject.AddComponent<PotatoCut>().GetComponent<BoxCollider2D>().enabled = false;
        Part(dish, "cuttingboard/knife_cut", 200, 0, 60, 60);
        dish.AddComponent<FrySquidCon>();
    }

    // Egypt's salad: the tomato's and cucumber's cut lines at (-150, 0), the knife's edge first at (200, 0); dress the plate.
    private static void EgyptianSalad()
    {
        string[] layers = { "tomato", "cucumber", "onion", "pepper", "saladdressing" };
        GameObject dish = DishPrefab("egypt", new[] { "tomato", "cucumber", "onion", "pepper", "saladdressing", "vinegar" },
            new[] { "cuttingboard/tomato/line", "cuttingboard/cucumber/line", "cuttingboard/tomato_cut", "cuttingboard/cucumber_cut", "plate_target/completefood/vinegar" },
            "cuttingboard/cucumber", "cuttingboard/knife_cut");
        foreach (string layer in layers) Faded(dish, "plate_target/completefood/" + layer);
        Part(dish, "cuttingboard/knife", 900, -64, 80, 80, "tray");
        Part(dish, "cuttingboard/tomato/line", -150, 0, 20, 100).gameObject.AddComponent<TomatoCut>().GetComponent<BoxCollider2D>().enabled = false;
        // Both cut lines sit at the same point with their colliders off. The cucumber's line lies
        // under its hidden parent.
        Part(dish, "cuttingboard/cucumber/line", -150, 0, 20, 100).gameObject.AddComponent<CuccmbercutToPart>().GetComponent<BoxCollider2D>().enabled = false;
        Part(dish, "cuttingboard/knife_cut", 200, 0, 60, 60);
        dish.AddComponent<SaladCon>();
    }

    // The Netherlands' donuts: mix, stir, mold, bake, top.
    private static void Donuts()
    {
        string[] layers = { "flour", "vanilla", "egg", "sugar", "salt", "cornoil" };
        GameObject dish = DishPrefab("netherlands", new[] { "flour", "vanilla", "egg", "sugar", "salt", "cornoil", "mixed", "mold", "chocolate", "colorsugar", "starsugar" },
            new[] { "cuttingboard/mixed", "cuttingboard/mold", "cuttingboard/mold_finish", "oven/oven_close", "plate_target/completefood/chocolate",
                "plate_target/completefood/colorsugar", "plate_target/completefood/starsugar", "plate_target/completefood" },
            "cuttingboard/spatula_con", "cuttingboard/rotatePoint", "oven");
        foreach (string layer in layers) Faded(dish, "cuttingboard/liquid/" + layer);
        Part(dish, "cuttingboard/spatula", 900, 100, 80, 80, "tray");
        Stirred<DonutCollider>(dish, "cuttingboard/liquid");
        Part(dish, "cuttingboard/spatula_con", 0, 0, 40, 40);
        dish.AddComponent<DonutCon>();
    }

    // New Zealand's fried oysters: the oyster's shell on the board at (0, 0); batter, stir, fry.
    private static void FriedOysters()
    {
        GameObject dish = DishPrefab("newzealand", new[] { "oyster", "egg", "flour", "oystermix" },
            new[] { "cuttingboard/oyster_meat", "cuttingboard/liquid/mixed", "inductioncooker/fryoyster", "inductioncooker/oysterinpot", "plate_target/completefood" },
            "cuttingboard/liquid", "cuttingboard/spatula_con", "inductioncooker");
        // These three sit under the hidden liquid and are faded as well.
        Faded(dish, "cuttingboard/liquid/oyster_raw", "cuttingboard/liquid/egg", "cuttingboard/liquid/flour");
        // The oyster's shell takes a 100 x 100 collider tagged "tray", the same as the tray foods.
        Part(dish, "cuttingboard/oyster_shell", 0, 0, 100, 100, "tray");
        Part(dish, "cuttingboard/spatula", 900, 100, 80, 80, "tray");
        Stirred<OysterCollider>(dish, "cuttingboard/liquid");
        Part(dish, "cuttingboard/spatula_con", 0, 0, 40, 40);
        dish.AddComponent<OysterCon>();
    }
}
