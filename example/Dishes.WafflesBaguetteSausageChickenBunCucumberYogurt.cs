// The host's part of the cooking game's dishes (see Layout).
using UnityEngine;
using UnityEngine.UI;
using static Layout;

public static partial class Dishes
{
    public static void WafflesBaguetteSausageChickenBunCucumberYogurt()
    {
        Canada();
        France();
        Germany();
        Brazil();
        Greece();
    }

    // Waffles, baguette, sausage, chicken bun, cucumber yogurt (local points are screen points: the dish sits at the
    // screen's origin). Trays wait off screen and slide in to (400, -280); the finished plate shows at (0, -153.5), the
    // koala at (-300, 150).
    private static GameObject NewDish(string country, params string[] trays)
    {
        GameObject dish = Dish(country);
        Part(dish, "RightDownPos", 400, -280);
        foreach (string food in trays)
        {
            // Each name is both the tray and the food inside it. The tray waits at x = 900 and its
            // food sits at its centre.
            Part(dish, "tray/tray_" + food, 900, -280);
            Part(dish, "tray/tray_" + food + "/" + food, 0, 0, 100, 100, "tray");
        }
        // The finished plate is tagged "cook" here. None of these controllers is relied on to tag
        // it.
        PlateAndKoala(dish, "cook");
        Faded(dish, "plate_target/completefood");
        // The plate holder is hidden. The dragged ingredient is hidden later, in Done.
        Hide(dish, "plate_target");
        return dish;
    }

    // Adds the dish's controller, the dragged ingredient drawn last.
    private static void Done<T>(GameObject dish) where T : MonoBehaviour
    {
        Hide(dish, "ingredients");
        dish.AddComponent<T>();
    }

    // The mixing on the cutting board (at the origin): the tray's spatula slides in to (x, 100); tapped, its moving
    // twin shows at (25, 210) and is dragged left into the liquid's collider (20 x 20 at (-50, 210)).
    private static void MixingBoard(GameObject dish, params string[] liquids)
    {
        Part(dish, "cuttingboard", 0, 0);
        Part(dish, "cuttingboard/spatula", 900, 100, 100, 100, "tray");
        Part(dish, "cuttingboard/spatula_con", 0, 0, 40, 40);
        // The liquid's box sits at (-50, 210) and starts off. Each dish adds its own script to it
        // afterwards.
        Part(dish, "cuttingboard/liquid", -50, 210, 20, 20).GetComponent<BoxCollider2D>().enabled = false;
        foreach (string food in liquids) Faded(dish, "cuttingboard/liquid/" + food);
        Hide(dish, "cuttingboard/spatula_con");
    }

    /// <summary>Canada's waffles: a plate shape to choose, the toppings dropped on the plate at (-300, -150).</summary>
    private static void Canada()
    {
        string[] toppings = { "honey", "cream", "strawberry", "blueberry" };
        GameObject dish = NewDish("canada", toppings);
        Part(dish, "plate_target", -300, -150);
        // Part without a size adds no collider and resets the tag to "Untagged". Only the heart's
        // sprite is swapped.
        Part(dish, "Btn_plate/plate_heart/waffles", 0, 0).GetComponent<Image>().sprite = Resources.Load<Sprite>("heart");
        foreach (string food in toppings) Faded(dish, "plate_target/completefood/" + food);
        Done<Waffles>(dish);
    }

    /// <summary>France's baguette: mixed on the board, rolled and cut (tools slide in to (400, 100), their moving twins
    /// at (200, 0), the dough at the origin), then baked.</summary>
    private static void France()
    {
        GameObject dish = NewDish("france", "flour", "yeast", "sugar", "salt", "water", "bread");
        MixingBoard(dish, "flour", "yeast", "sugar", "salt", "water", "mixed");
        dish.transform.Find("cuttingboard/liquid").gameObject.AddComponent<BaguetteLiquidCollider>();
        foreach (string tool in new[] { "rolling", "knife" }) Part(dish, "cuttingboard/" + tool, 900, 100, 100, 100, "tray");
        foreach (string tool in new[] { "rolling_con", "knife_con" }) Part(dish, "cuttingboard/" + tool, 200, 0, 40, 40);
        // All three dough stages overlap at the origin, each with a 100 x 100 "tray" collider that
        // starts off.
        foreach (string part in new[] { "dough", "dough_cut", "dough_finish" })
            Part(dish, "cuttingboard/" + part, 0, 0, 100, 100, "tray").GetComponent<BoxCollider2D>().enabled = false;
        dish.transform.Find("cuttingboard/dough").gameObject.AddComponent<BaguetteDoughCollider>();
        dish.transform.Find("cuttingboard/dough_finish").gameObject.AddComponent<BaguetteKnifeCollider>();
        // "cuttingboard/dough_bread" is only faded here. It is never placed.
        Faded(dish, "cuttingboard/dough", "cuttingboard/dough_cut", "cuttingboard/dough_finish", "cuttingboard/dough_bread", "oven/oven_close");
        Hide(dish, "cuttingboard/rolling_con", "cuttingboard/knife_con", "cuttingboard/point", "oven");
        Done<BaguetteCon>(dish);
    }

    /// <summary>Germany's sausage: mixed and filled on the board, then boiled and fried at (-200, 0).</summary>
    private static void Germany()
    {
        GameObject dish = NewDish("germany", "pork", "egg", "seasoning", "sausagemix", "sausageraw", "sausageboil");
        MixingBoard(dish, "pork_raw", "egg", "seasoning", "mixed");
        dish.transform.Find("cuttingboard/liquid").gameObject.AddComponent<SausageCollider>();
        Faded(dish, "cuttingboard/casings", "cuttingboard/sausage", "inductioncooker/boilsausage", "inductioncooker/boilsausage/sausage_boiled",
            "inductioncooker/frysausage/boil", "inductioncooker/sausageinpot");
        Part(dish, "inductioncooker", -200, 0);
        // The fried sausage is also hidden on its own, so it stays inactive when the cooker is
        // shown.
        Hide(dish, "inductioncooker", "inductioncooker/frysausage");
        Done<SausageCon>(dish);
    }

    /// <summary>Brazil's chicken bun: filled on the board, then fried in the pot at (-200, 0).</summary>
    private static void Brazil()
    {
        GameObject dish = NewDish("brazil", "chicken", "cheese", "bayleaf", "lemon", "mixed", "bun");
        MixingBoard(dish, "chicken", "cheese", "bayleaf", "lemon", "mixed");
        dish.transform.Find("cuttingboard/liquid").gameObject.AddComponent<ChickenbagLiquidCollider>();
        Faded(dish, "cuttingboard/bun", "inductioncooker/frybun", "inductioncooker/buninpot");
        // Only the pot moves to (-200, 0). The cooker itself keeps its prefab position.
        Part(dish, "inductioncooker/pot", -200, 0);
        Hide(dish, "inductioncooker", "cuttingboard/flake");
        Done<ChickenbagCon>(dish);
    }

    /// <summary>Greece's cucumber yogurt: cucumber and garlic cut with the knife, mixed on the board, chilled in the freezer.</summary>
    private static void Greece()
    {
        GameObject dish = NewDish("greece", "yogurt", "cucumber", "garlic", "vinegar", "salt", "olive", "mixed");
        MixingBoard(dish, "yogurt", "cucumber", "garlic", "vinegar", "salt", "olive", "mixed");
        dish.transform.Find("cuttingboard/liquid").gameObject.AddComponent<CucumberLiquidCollider>();
        // The knife rests at y -64: each tap sends it off to (1007, -64) and the game slides it back along x only.
        Part(dish, "cuttingboard/knife", 900, -64, 100, 100, "tray");
        Part(dish, "cuttingboard/knife_cut", 396, 0, 40, 40);
        foreach (string food in new[] { "cucumber", "garlic" })
            Part(dish, "cuttingboard/" + food + "/line", 0, 0, 20, 100).GetComponent<BoxCollider2D>().enabled = false;
        dish.transform.Find("cuttingboard/cucumber/line").gameObject.AddComponent<CucumberCutCollider>();
        dish.transform.Find("cuttingboard/garlic/line").gameObject.AddComponent<GarlicCutCollider>();
        Faded(dish, "cuttingboard/cucumber/line", "cuttingboard/garlic/line", "cuttingboard/cucumber_cut", "cuttingboard/garlic_cut", "freezer/freezer_close");
        // The garlic is hidden, so only the cucumber lies on the board at the start.
        Hide(dish, "cuttingboard/knife_cut", "cuttingboard/garlic", "cuttingboard/liquid", "freezer");
        Done<CucumberYogurtCon>(dish);
    }
}
