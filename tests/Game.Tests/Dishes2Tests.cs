using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Dishes 7 to 11 of the cooking game. Local points are screen points (the dish sits at the screen's origin); trays wait
// off screen at (900, -280) and slide in to (400, -280); knives and rolling pins slide in to about (410, -52); spatulas to
// (500, 150) or so; the finished plate ends at (0, -153.5) and the koala sits at (-300, 150).
public class Dishes2Tests : GameTest
{
    static string country;

    static Transform Food(string path) { return Page("CountryMain").Find("CountryGame/cookgame/" + country + "/" + path); }

    static float Alpha(string path) { return Food(path).GetComponent<Image>().color.a; }

    static bool Shown(string path) { return Food(path).gameObject.activeInHierarchy; }

    static Vector2 At(string path) { return ((RectTransform)Food(path)).anchoredPosition; }

    // What every dish holds: the trays ("tray_meat/pork" where the food's name differs), the finished plate (faded, its
    // collider off), the koala; the eating scene and the ingredient that follows the finger are hidden.
    static GameObject Dish2(string name, params string[] trays)
    {
        country = name;
        GameObject dish = Dish(name);
        Part(dish, "RightDownPos", 400, -280);
        foreach (string food in trays)
        {
            string path = "tray/tray_" + (food.Contains("/") ? food : food + "/" + food);
            Part(dish, path.Substring(0, path.LastIndexOf('/')), 900, -280);
            Part(dish, path, 0, 0, 100, 100, "tray");
        }
        Part(dish, "plate_target/completefood", 0, 0, 200, 200).GetComponent<BoxCollider2D>().enabled = false;
        Faded(dish, "plate_target/completefood");
        Part(dish, "eat_bg/koala", -300, 150, 100, 100).gameObject.AddComponent<KolaEatingAnimation>();
        Hide(dish, "eat_bg", "ingredients");
        return dish;
    }

    // The cutting board at the origin: the knife, the knife held for cutting at (200, 0), the food's cut line (faded,
    // its collider off) at the centre with the dish's cut script, the cut food faded.
    static void Board<T>(GameObject dish, string food) where T : Component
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
    static void Stove<T>(GameObject dish, string part, float x = 0) where T : Component
    {
        Part(dish, "inductioncooker/spatula", 900, 150, 80, 80, "tray");
        Part(dish, "inductioncooker/" + part, x, 0, 20, 20).gameObject.AddComponent<T>();
        dish.transform.Find("inductioncooker/" + part).GetComponent<BoxCollider2D>().offset = new Vector2(-150 - x, 0);
        Part(dish, "inductioncooker/spatula_con", 100, 0, 40, 40);
        Hide(dish, "inductioncooker/spatula_con");
    }

    static void Open(string point, string caption)
    {
        OpenCookGame(point);
        Host.Run(1);
        Assert.Equal(caption, KoalaAnimationMan.instance.transform.Find("flag/Text").GetComponent<Text>().text);
    }

    // Taps the knife, waits for the cut line, cuts along it.
    static void Cut(string food, float wait)
    {
        Drag(425, -52, 425, -52);
        Assert.True(Shown("cuttingboard/knife_cut"));
        Host.Run(1);
        Assert.Equal(1, Alpha("cuttingboard/" + food + "/line"));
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

    // Drags the finished plate to the koala, who eats and laughs; the ending page then returns to the country page.
    static void Eat()
    {
        Assert.True(Shown("eat_bg"));
        Drag(0, -153.5f, -300, 150);
        Assert.Equal("MouseEat", Food("eat_bg/koala/mouth").GetComponent<Animator>().state);
        Host.Run(2.5f);
        Assert.Equal("ArmWave", Food("eat_bg/koala/arm").GetComponent<Animator>().state);
        Host.Run(2);
        Assert.True(IsOpen("EatGameEndingAnimation"));
        Host.Run(5);
        Assert.True(IsOpen("CountryMain"));
        Assert.False(Page("CountryMain").Find("CountryGame").gameObject.activeSelf);
    }

    [Fact]
    public void BreadCheese()
    {
        GameObject dish = Dish2("finland", "cheese", "cloudplumsauce");
        Board<cheesecutCollider>(dish, "cheese");
        Part(dish, "oven", -300, 0);
        Part(dish, "plate_target", -300, 0);
        Faded(dish, "oven/oven_close", "plate_target/completefood/sauce");
        Hide(dish, "oven", "plate_target");
        dish.transform.Find("plate_target/completefood").gameObject.tag = "cook"; // the prefab's tag: breadcheeseCon sets none
        dish.AddComponent<breadcheeseCon>();
        Open("europe/point_finland", "Bread Cheese");

        Cut("cheese", 1.5f);
        Assert.True(Shown("oven"));
        Assert.Equal(new Vector2(410, -280), At("tray/tray_cheese"));
        Add(-300, 0, 4.5f);
        Assert.False(Shown("oven"));
        Assert.Equal(1, Alpha("plate_target/completefood"));
        Assert.Equal(new Vector2(400, -280), At("tray/tray_cloudplumsauce"));
        Add(-300, 0, 4);
        Assert.Equal(1, Alpha("plate_target/completefood/sauce"));
        Eat();
    }
}
