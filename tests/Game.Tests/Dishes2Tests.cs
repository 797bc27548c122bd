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

    [Fact]
    public void CornCakeWithMeat()
    {
        GameObject dish = Dish2("mexico", "meat/pork", "onion", "vanilla", "pineapple");
        Board<CutColliderDetect>(dish, "pineapple");
        Stove<fryColliderDetect>(dish, "meat");
        Part(dish, "plate_target", -300, -150);
        Part(dish, "plate_target/corncake", 0, 0, 150, 150).GetComponent<BoxCollider2D>().enabled = false;
        Faded(dish, "inductioncooker/meat_cooked", "plate_target/corncake/pork", "plate_target/corncake/onion",
            "plate_target/corncake/vanilla", "plate_target/corncake/pineapple");
        Hide(dish, "inductioncooker", "plate_target", "plate_target/point");
        dish.AddComponent<cornmeat>();
        Open("northamerica/point_mexico", "Tortilla Meat Rolls");

        Cut("pineapple", 1.5f);
        Assert.True(Shown("inductioncooker"));
        Stir(3);
        Assert.Equal(1, Alpha("inductioncooker/meat_cooked"));
        Assert.True(Shown("plate_target"));
        foreach (string food in new[] { "pork", "onion", "vanilla", "pineapple" })
        {
            Add(-300, -150);
            Assert.Equal(1, Alpha("plate_target/corncake/" + food));
        }
        Assert.True(Shown("plate_target/point"));
        Drag(-300, -150, -300, -150);
        Host.Run(3);
        Assert.False(Shown("plate_target/corncake"));
        Assert.Equal(1, Alpha("plate_target/completefood"));
        Eat();
    }

    [Fact]
    public void Dumplings()
    {
        GameObject dish = Dish2("china", "meat/pork", "vegetables", "dumpling");
        Part(dish, "cuttingboard/rolling", 900, -52, 80, 80, "tray");
        Part(dish, "cuttingboard/dough", 0, 0, 100, 100).gameObject.AddComponent<RollingDetect>();
        Part(dish, "cuttingboard/rolling_con", 200, 0, 40, 40);
        Part(dish, "plate_target", -300, -150);
        Part(dish, "plate_target/flake", 0, 0, 150, 150).GetComponent<BoxCollider2D>().enabled = false;
        Part(dish, "inductioncooker", -300, -150);
        Faded(dish, "cuttingboard/flake", "plate_target/flake/pork", "plate_target/flake/vegetables", "inductioncooker/boil_water");
        Hide(dish, "cuttingboard/rolling_con", "plate_target", "plate_target/point", "inductioncooker");
        dish.AddComponent<DumplingCon>();
        Open("asia/point_china", "Pork Dumplings");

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
        Assert.Equal(new Vector2(400, -280), At("tray/tray_dumpling"));
        Add(-300, -150, 3.5f);
        Assert.Equal(1, Alpha("inductioncooker/boil_water"));
        Eat();
    }

    [Fact]
    public void CurryChicken()
    {
        string[] foods = { "chicken", "potato", "carrot", "mushroom", "pea", "tomato", "curry", "blackpepper" };
        GameObject dish = Dish2("india", foods);
        Board<CutwholeTopart>(dish, "chicken");
        Stove<CurryChickenFinishDetect>(dish, "chicken");
        Faded(dish, "inductioncooker/chicken", "inductioncooker/finish");
        foreach (string food in foods) Faded(dish, "inductioncooker/chicken/" + (food == "chicken" ? "chicken_cook" : food));
        Hide(dish, "inductioncooker", "plate_target");
        dish.AddComponent<CurryChickenCon>();
        Open("asia/point_india", "Curry Chicken");

        Cut("chicken", 3.5f);
        Assert.True(Shown("inductioncooker"));
        foreach (string food in foods)
        {
            Add(0, 0, 1.5f);
            Assert.Equal(1, Alpha("inductioncooker/chicken/" + (food == "chicken" ? "chicken_cook" : food)));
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
        string[] foods = { "tomato", "noodles", "blackpepper", "salt" };
        GameObject dish = Dish2("italy", "pasta", "meatraw", "tomato", "noodles", "blackpepper", "salt");
        Stove<PastaSpatulaCollider>(dish, "pot", -43);
        dish.transform.Find("inductioncooker/pot").GetComponent<BoxCollider2D>().enabled = false;
        Faded(dish, "inductioncooker/water/raw_noodles", "inductioncooker/water/cook_noodles", "inductioncooker/fry", "inductioncooker/finishfood");
        foreach (string food in foods) Faded(dish, "inductioncooker/fry/" + food);
        Hide(dish, "inductioncooker/fry", "plate_target");
        dish.AddComponent<PastaCon>();
        Open("europe/point_italy", "Spaghetti");

        Add(0, 0, 4);
        Assert.Equal(1, Alpha("inductioncooker/water/cook_noodles"));
        Assert.False(Shown("inductioncooker/water"));
        Assert.True(Shown("inductioncooker/fry"));
        Add(0, 0);
        Assert.Equal(1, Alpha("inductioncooker/fry"));
        foreach (string food in foods)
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
