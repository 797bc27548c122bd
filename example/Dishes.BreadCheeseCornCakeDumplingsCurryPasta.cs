// The host's part of the cooking game's dishes (see Layout).
using UnityEngine;
using static Layout;

// Bread cheese, corn cake with meat, dumplings, curry chicken, pasta. Local points are screen points (the dish sits at
// the screen's origin); trays wait off screen at (900, -280) and slide in to (400, -280); knives and rolling pins slide
// in to about (410, -52); spatulas to (500, 150) or so; the finished plate ends at (0, -153.5) and the koala sits at
// (-300, 150).
public static partial class Dishes
{
    public static void BreadCheeseCornCakeDumplingsCurryPasta()
    {
        // Finland's bread cheese: the cheese cut on the board, baked in the oven at (-300, 0), the sauce on top.
        GameObject dish = DishWithTrays("finland", "cheese", "cloudplumsauce");
        // The line's collider starts off here, and the cut food is faded until the cut.
        CuttingBoard<cheesecutCollider>(dish, "cheese");
        Part(dish, "oven", -300, 0);
        Part(dish, "plate_target", -300, 0);
        // Faded only clears the image's colour, so these parts stay active but unseen until the
        // game fades them in.
        Faded(dish, "oven/oven_close", "plate_target/completefood/sauce");
        Hide(dish, "oven", "plate_target");
        dish.transform.Find("plate_target/completefood").gameObject.tag = "cook"; // the prefab's tag: breadcheeseCon sets none
        dish.AddComponent<breadcheeseCon>();

        // Mexico's corn cake with meat: the pineapple cut, the pork fried, four foods on the corn cake at (-300, -150),
        // its point tapped.
        dish = DishWithTrays("mexico", "meat/pork", "onion", "vanilla", "pineapple");
        CuttingBoard<CutColliderDetect>(dish, "pineapple");
        Stove<fryColliderDetect>(dish, "meat");
        Part(dish, "plate_target", -300, -150);
        // Part gives the corn cake a 150 x 150 collider, and this line switches it off at the
        // start.
        Part(dish, "plate_target/corncake", 0, 0, 150, 150).GetComponent<BoxCollider2D>().enabled = false;
        Faded(dish, "inductioncooker/meat_cooked", "plate_target/corncake/pork", "plate_target/corncake/onion",
            "plate_target/corncake/vanilla", "plate_target/corncake/pineapple");
        Hide(dish, "inductioncooker", "plate_target", "plate_target/point");
        dish.AddComponent<cornmeat>();

        // China's dumplings: the dough rolled at the origin, filled on the plate at (-300, -150), boiled in the pot there.
        dish = DishWithTrays("china", "meat/pork", "vegetables", "dumpling");
        Part(dish, "cuttingboard/rolling", 900, -52, 80, 80, "tray");
        Part(dish, "cuttingboard/dough", 0, 0, 100, 100).gameObject.AddComponent<RollingDetect>();
        Part(dish, "cuttingboard/rolling_con", 200, 0, 40, 40);
        Part(dish, "plate_target", -300, -150);
        Part(dish, "plate_target/flake", 0, 0, 150, 150).GetComponent<BoxCollider2D>().enabled = false;
        Part(dish, "inductioncooker", -300, -150);
        Faded(dish, "cuttingboard/flake", "plate_target/flake/pork", "plate_target/flake/vegetables", "inductioncooker/boil_water");
        Hide(dish, "cuttingboard/rolling_con", "plate_target", "plate_target/point", "inductioncooker");
        dish.AddComponent<DumplingCon>();

        // India's curry chicken: the chicken cut, eight foods into the pot at the origin, stirred.
        string[] foods = { "chicken", "potato", "carrot", "mushroom", "pea", "tomato", "curry", "blackpepper" };
        dish = DishWithTrays("india", foods);
        CuttingBoard<CutwholeTopart>(dish, "chicken");
        Stove<CurryChickenFinishDetect>(dish, "chicken");
        Faded(dish, "inductioncooker/chicken", "inductioncooker/finish");
        // The pot holds the cooked chicken as "chicken_cook" and the seven other foods under their
        // own names. For example, "pea" becomes "inductioncooker/chicken/pea".
        foreach (string food in foods) Faded(dish, "inductioncooker/chicken/" + (food == "chicken" ? "chicken_cook" : food));
        Hide(dish, "inductioncooker", "plate_target");
        dish.AddComponent<CurryChickenCon>();

        // Italy's pasta: the noodles boiled in the water at the origin, the sauce fried in the pan there, stirred.
        dish = DishWithTrays("italy", "pasta", "meatraw", "tomato", "noodles", "blackpepper", "salt");
        Stove<PastaSpatulaCollider>(dish, "pot", -43);
        // Stove gave the pot its collider. Here it starts off, unlike the meat's and the
        // chicken's.
        dish.transform.Find("inductioncooker/pot").GetComponent<BoxCollider2D>().enabled = false;
        Faded(dish, "inductioncooker/water/raw_noodles", "inductioncooker/water/cook_noodles", "inductioncooker/fry", "inductioncooker/finishfood");
        foreach (string food in new[] { "tomato", "noodles", "blackpepper", "salt" }) Faded(dish, "inductioncooker/fry/" + food);
        Hide(dish, "inductioncooker/fry", "plate_target");
        dish.AddComponent<PastaCon>();
    }

    // What every dish holds: the trays ("tray_meat/pork" where the food's name differs), the finished plate (faded, its
    // collider off), the koala; the eating scene and the ingredient that follows the finger are hidden.
    private static GameObject DishWithTrays(string name, params string[] trays)
    {
        GameObject dish = Dish(name);
        Part(dish, "RightDownPos", 400, -280);
        foreach (string food in trays)
        {
            // A name with a slash already names tray and food. So "meat/pork" gives
            // "tray/tray_meat/pork", and "cheese" gives "tray/tray_cheese/cheese".
            string path = "tray/tray_" + (food.Contains("/") ? food : food + "/" + food);
            // The tray itself is everything before the last slash, here "tray/tray_meat", and it
            // waits off screen. Its food sits at the tray's centre.
            Part(dish, path.Substring(0, path.LastIndexOf('/')), 900, -280);
            Part(dish, path, 0, 0, 100, 100, "tray");
        }
        PlateAndKoala(dish);
        // PlateAndKoala sets the plate's place, tag and collider but not its colour, so the plate
        // is faded here.
        Faded(dish, "plate_target/completefood");
        Hide(dish, "ingredients");
        return dish;
    }

    // The cutting board at the origin: the knife, the knife held for cutting at (200, 0), the food's cut line (faded,
    // its collider off) at the centre with the dish's cut script, the cut food faded.
    private static void CuttingBoard<T>(GameObject dish, string food) where T : Component
    {
        Part(dish, "cuttingboard/knife", 900, -52, 80, 80, "tray");
        Part(dish, "cuttingboard/" + food + "/line", 0, 0, 20, 100).gameObject.AddComponent<T>();
        dish.transform.Find("cuttingboard/" + food + "/line").GetComponent<BoxCollider2D>().enabled = false;
        Part(dish, "cuttingboard/knife_cut", 200, 0, 40, 40);
        Faded(dish, "cuttingboard/" + food + "/line", "cuttingboard/" + food + "_cut");
        Hide(dish, "cuttingboard/knife_cut");
    }

    // A stove at the origin: the spatula to tap, the spatula to push (at (100, 0)), and the part the spatula must reach
    // at (-150, 0) carrying the dish's script.
    private static void Stove<T>(GameObject dish, string part, float x = 0) where T : Component
    {
        Part(dish, "inductioncooker/spatula", 900, 150, 80, 80, "tray");
        Part(dish, "inductioncooker/" + part, x, 0, 20, 20).gameObject.AddComponent<T>();
        // The offset cancels the part's own x, so the box's centre always lands at x = -150 on the
        // cooker. For pasta, x = -43 gives an offset of -107.
        dish.transform.Find("inductioncooker/" + part).GetComponent<BoxCollider2D>().offset = new Vector2(-150 - x, 0);
        Part(dish, "inductioncooker/spatula_con", 100, 0, 40, 40);
        Hide(dish, "inductioncooker/spatula_con");
    }
}
