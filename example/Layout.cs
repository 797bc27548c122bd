// The host's part of the country games: what their prefabs would place (the scripts on their parts, positions,
// collider sizes, tags, what they hold hidden or faded), registered for the start and the tests alike.
using UnityEngine;
using UnityEngine.UI;

public static class Layout
{
    /// <summary>Registers every dish and game layout.</summary>
    public static void Register()
    {
        Burger();
        Dishes.PiesChipsSaladDonutsOysters();
        Dishes.BreadCheeseCornCakeDumplingsCurryPasta();
        Dishes.YogurtTomYumBarbecueHamSushiUgali();
        Dishes.WafflesBaguetteSausageChickenBunCucumberYogurt();
        CountryGames.Register();
    }

    /// <summary>Registers a blank dish prefab for a country's cooking game, to be filled.</summary>
    public static GameObject Dish(string country) { return Host.Prefab("Texture/CookGame/CookPrefab/" + country); }

    /// <summary>Puts a dish part at a local point, with a w x h collider when given, and a tag; returns it.</summary>
    public static Transform Part(GameObject dish, string path, float x, float y, float w = 0, float h = 0, string tag = "Untagged")
    {
        // A missing path makes Find return null and the next line throw. A part that is not a
        // RectTransform makes the cast throw.
        Transform t = dish.transform.Find(path);
        ((RectTransform)t).anchoredPosition = new Vector2(x, y);
        // Only w is checked. Each sized call adds another BoxCollider2D, so placing the same part
        // twice with a size gives it two colliders.
        if (w > 0) t.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
        // The tag is always overwritten, so placing a part again without a tag resets it to
        // "Untagged".
        t.gameObject.tag = tag;
        return t;
    }

    /// <summary>Hides dish parts that the prefab holds hidden until the game shows them.</summary>
    public static void Hide(GameObject dish, params string[] paths) { foreach (string p in paths) dish.transform.Find(p).gameObject.SetActive(false); }

    /// <summary>Makes dish parts' images transparent, as the prefab holds what the game fades in.</summary>
    public static void Faded(GameObject dish, params string[] paths) { foreach (string p in paths) dish.transform.Find(p).GetComponent<Image>().color = new Color(1, 1, 1, 0); }

    /// <summary>The finished plate (its 200 x 200 collider off until the dish is done, tagged for the koala where the
    /// controller does not tag it) and the koala who eats it at (-300, 150), held hidden until the end.</summary>
    public static void PlateAndKoala(GameObject dish, string plateTag = "Untagged")
    {
        Part(dish, "plate_target/completefood", 0, 0, 200, 200, plateTag).GetComponent<BoxCollider2D>().enabled = false;
        Part(dish, "eat_bg/koala", -300, 150, 100, 100).gameObject.AddComponent<KolaEatingAnimation>();
        // The whole eating scene is hidden after the koala is placed. The koala stays active
        // inside it.
        Hide(dish, "eat_bg");
    }

    /// <summary>America's burger. Local points are screen points (the dish sits at the screen's origin): trays slide in
    /// to (370, -285); the pan is at (0, 0), the meat's edge the spatula must reach at (-150, 0), the plate at (-300, -150),
    /// the koala at (-300, 150).</summary>
    private static void Burger()
    {
        GameObject dish = Dish("america");
        Part(dish, "RightDownPos", 370, -285);
        foreach (string food in new[] { "meatraw", "breadbottom", "meat", "tomato", "cheese", "lettuce", "onion", "breadtop" })
        {
            Part(dish, "tray/tray_" + food, 900, -285);
            Part(dish, "tray/tray_" + food + "/" + food, 0, 0, 100, 100, "tray");
            Faded(dish, "plate_target/completefood/" + food);
        }
        // This spatula starts at (300, 150), where the other dishes' spatulas start off screen at
        // x = 900.
        Part(dish, "inductioncooker/spatula", 300, 150, 80, 80, "tray");
        Part(dish, "inductioncooker/spatula_con", 100, 0, 40, 40);
        Part(dish, "inductioncooker/meat", 0, 0, 20, 20).gameObject.AddComponent<BurgerSpatulaCollider>();
        // The meat sits at the origin, so the offset alone puts its 20 x 20 box at (-150, 0).
        dish.transform.Find("inductioncooker/meat").GetComponent<BoxCollider2D>().offset = new Vector2(-150, 0);
        Faded(dish, "inductioncooker/meat", "inductioncooker/meat/meat_cook");
        Part(dish, "plate_target", -300, -150);
        PlateAndKoala(dish);
        Hide(dish, "inductioncooker/spatula_con", "plate_target", "ingredients");
        dish.AddComponent<BurgerCon>();
    }
}
