using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Dishes 7 to 11 of the cooking game (local points are screen points: the dish sits at the screen's origin).
// Trays wait off screen and slide in to (400, -280); the finished plate shows at (0, -153.5), the koala at (-300, 150).
public class Dishes4Tests : GameTest
{
    static string country;

    static GameObject NewDish(string name, params string[] trays)
    {
        country = name;
        GameObject dish = Dish(name);
        Part(dish, "RightDownPos", 400, -280);
        foreach (string food in trays)
        {
            Part(dish, "tray/tray_" + food, 900, -280);
            Part(dish, "tray/tray_" + food + "/" + food, 0, 0, 100, 100, "tray");
        }
        Part(dish, "plate_target/completefood", 0, 0, 200, 200, "cook").GetComponent<BoxCollider2D>().enabled = false;
        Faded(dish, "plate_target/completefood");
        Part(dish, "eat_bg/koala", -300, 150, 100, 100).gameObject.AddComponent<KolaEatingAnimation>();
        Hide(dish, "plate_target", "eat_bg");
        return dish;
    }

    // Adds the dish's controller (the dragged ingredient drawn last), opens the dish from the country page, checks the caption.
    static void Open<T>(GameObject dish, string point, string caption) where T : MonoBehaviour
    {
        Hide(dish, "ingredients");
        dish.AddComponent<T>();
        OpenCookGame(point);
        Host.Run(1);
        Assert.Equal(caption, KoalaAnimationMan.instance.transform.Find("flag/Text").GetComponent<Text>().text);
    }

    static Transform Food(string path) { return Page("CountryMain").Find("CountryGame/cookgame/" + country + "/" + path); }

    static float Alpha(string path) { return Food(path).GetComponent<Image>().color.a; }

    static bool Shown(string path) { return Food(path).gameObject.activeSelf; }

    // Drags the ingredient from the tray to a point, waits a second and checks the part it fades in.
    static void Drop(float x, float y, string faded)
    {
        Drag(400, -280, x, y);
        Host.Run(1);
        Assert.True(Alpha(faded) > 0.9f, faded);
    }

    // Drags the finished plate to the koala, who eats and waves; the ending page then returns to the country page.
    static void Eat()
    {
        Assert.True(Food("eat_bg").gameObject.activeSelf);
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
    public void WafflesInTheChosenShape()
    {
        string[] toppings = { "honey", "cream", "strawberry", "blueberry" };
        GameObject dish = NewDish("canada", toppings);
        Part(dish, "plate_target", -300, -150);
        Part(dish, "Btn_plate/plate_heart/waffles", 0, 0).GetComponent<Image>().sprite = Resources.Load<Sprite>("heart");
        foreach (string food in toppings) Faded(dish, "plate_target/completefood/" + food);
        Open<Waffles>(dish, "northamerica/point_canada", "Waffles");
        Click("Btn_plate/plate_heart");
        Host.Run(2);
        Assert.False(Shown("Btn_plate/plate_square"));
        Assert.Same(Food("Btn_plate/plate_heart/waffles").GetComponent<Image>().sprite, Food("plate_target/completefood").GetComponent<Image>().sprite);
        Assert.Equal(1, Alpha("plate_target/completefood"));
        foreach (string food in toppings) Drop(-300, -150, "plate_target/completefood/" + food);
        Host.Run(2);
        Eat();
    }

    // The mixing on the cutting board (at the origin): the tray's spatula slides in to (x, 100); tapped, its moving
    // twin shows at (25, 210) and is dragged left into the liquid's collider (20 x 20 at (-50, 210)).
    static void Board(GameObject dish, params string[] liquids)
    {
        Part(dish, "cuttingboard", 0, 0);
        Part(dish, "cuttingboard/spatula", 900, 100, 100, 100, "tray");
        Part(dish, "cuttingboard/spatula_con", 0, 0, 40, 40);
        Part(dish, "cuttingboard/liquid", -50, 210, 20, 20).GetComponent<BoxCollider2D>().enabled = false;
        foreach (string food in liquids) Faded(dish, "cuttingboard/liquid/" + food);
        Hide(dish, "cuttingboard/spatula_con");
    }

    static void Mix(float spatulaX)
    {
        Drag(spatulaX, 100, spatulaX, 100);
        Assert.True(Shown("cuttingboard/spatula_con"));
        Drag(25, 210, -40, 210);
        Host.Run(2.5f);
        Assert.False(Shown("cuttingboard/spatula_con"));
        Assert.Equal(1, Alpha("cuttingboard/liquid/mixed"));
    }

    [Fact]
    public void BaguetteKneadedRolledCutAndBaked()
    {
        GameObject dish = NewDish("france", "flour", "yeast", "sugar", "salt", "water", "bread");
        Board(dish, "flour", "yeast", "sugar", "salt", "water", "mixed");
        dish.transform.Find("cuttingboard/liquid").gameObject.AddComponent<BaguetteLiquidCollider>();
        foreach (string tool in new[] { "rolling", "knife" }) Part(dish, "cuttingboard/" + tool, 900, 100, 100, 100, "tray");
        foreach (string tool in new[] { "rolling_con", "knife_con" }) Part(dish, "cuttingboard/" + tool, 200, 0, 40, 40);
        foreach (string part in new[] { "dough", "dough_cut", "dough_finish" })
            Part(dish, "cuttingboard/" + part, 0, 0, 100, 100, "tray").GetComponent<BoxCollider2D>().enabled = false;
        dish.transform.Find("cuttingboard/dough").gameObject.AddComponent<BaguetteDoughCollider>();
        dish.transform.Find("cuttingboard/dough_finish").gameObject.AddComponent<BaguetteKnifeCollider>();
        Faded(dish, "cuttingboard/dough", "cuttingboard/dough_cut", "cuttingboard/dough_finish", "cuttingboard/dough_bread", "oven/oven_close");
        Hide(dish, "cuttingboard/rolling_con", "cuttingboard/knife_con", "cuttingboard/point", "oven");
        Open<BaguetteCon>(dish, "europe/point_france", "French Baguette");
        foreach (string food in new[] { "flour", "yeast", "sugar", "salt", "water" }) Drop(0, 0, "cuttingboard/liquid/" + food);
        Mix(400);
        Host.Run(1);
        Assert.False(Shown("cuttingboard/liquid"));
        Assert.Equal(1, Alpha("cuttingboard/dough"));
        Drag(400, 100, 400, 100);
        Drag(200, 0, 0, 0);
        Host.Run(1.5f);
        Assert.True(Shown("cuttingboard/point"));
        Drag(0, 0, 0, 0);
        Host.Run(1);
        Assert.Equal(1, Alpha("cuttingboard/dough_finish"));
        Drag(400, 100, 400, 100);
        Drag(200, 0, 0, 0);
        Host.Run(1.5f);
        Assert.False(Shown("cuttingboard"));
        Assert.True(Shown("oven"));
        Drop(0, 0, "plate_target/completefood");
        Host.Run(3);
        Assert.False(Shown("oven"));
        Eat();
    }

    [Fact]
    public void SausageMixedFilledBoiledAndFried()
    {
        GameObject dish = NewDish("germany", "pork", "egg", "seasoning", "sausagemix", "sausageraw", "sausageboil");
        Board(dish, "pork_raw", "egg", "seasoning", "mixed");
        dish.transform.Find("cuttingboard/liquid").gameObject.AddComponent<SausageCollider>();
        Faded(dish, "cuttingboard/casings", "cuttingboard/sausage", "inductioncooker/boilsausage", "inductioncooker/boilsausage/sausage_boiled",
            "inductioncooker/frysausage/boil", "inductioncooker/sausageinpot");
        Part(dish, "inductioncooker", -200, 0);
        Hide(dish, "inductioncooker", "inductioncooker/frysausage");
        Open<SausageCon>(dish, "europe/point_germany", "Nuremberg Sausages");
        foreach (string food in new[] { "pork_raw", "egg", "seasoning" }) Drop(0, 0, "cuttingboard/liquid/" + food);
        Mix(420);
        Host.Run(1);
        Assert.Equal(1, Alpha("cuttingboard/casings"));
        Drop(0, 0, "cuttingboard/sausage");
        Assert.False(Shown("cuttingboard"));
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
        GameObject dish = NewDish("brazil", "chicken", "cheese", "bayleaf", "lemon", "mixed", "bun");
        Board(dish, "chicken", "cheese", "bayleaf", "lemon", "mixed");
        dish.transform.Find("cuttingboard/liquid").gameObject.AddComponent<ChickenbagLiquidCollider>();
        Faded(dish, "cuttingboard/bun", "inductioncooker/frybun", "inductioncooker/buninpot");
        Part(dish, "inductioncooker/pot", -200, 0);
        Hide(dish, "inductioncooker", "cuttingboard/flake");
        Open<ChickenbagCon>(dish, "southamerica/point_brazil", "Chicken Croquettes");
        foreach (string food in new[] { "chicken", "cheese", "bayleaf", "lemon" }) Drop(0, 0, "cuttingboard/liquid/" + food);
        Mix(400);
        Assert.True(Shown("cuttingboard/flake"));
        Drop(0, 0, "cuttingboard/bun");
        Host.Run(0.5f);
        Assert.False(Shown("cuttingboard"));
        Drop(-200, 0, "inductioncooker/frybun");
        Host.Run(3);
        Eat();
    }

    [Fact]
    public void CucumberYogurtCutMixedAndChilled()
    {
        string[] foods = { "yogurt", "cucumber", "garlic", "vinegar", "salt", "olive" };
        GameObject dish = NewDish("greece", "yogurt", "cucumber", "garlic", "vinegar", "salt", "olive", "mixed");
        Board(dish, "yogurt", "cucumber", "garlic", "vinegar", "salt", "olive", "mixed");
        dish.transform.Find("cuttingboard/liquid").gameObject.AddComponent<CucumberLiquidCollider>();
        // The knife rests at y -64: each tap sends it off to (1007, -64) and the game slides it back along x only.
        Part(dish, "cuttingboard/knife", 900, -64, 100, 100, "tray");
        Part(dish, "cuttingboard/knife_cut", 396, 0, 40, 40);
        foreach (string food in new[] { "cucumber", "garlic" })
            Part(dish, "cuttingboard/" + food + "/line", 0, 0, 20, 100).GetComponent<BoxCollider2D>().enabled = false;
        dish.transform.Find("cuttingboard/cucumber/line").gameObject.AddComponent<CucumberCutCollider>();
        dish.transform.Find("cuttingboard/garlic/line").gameObject.AddComponent<GarlicCutCollider>();
        Faded(dish, "cuttingboard/cucumber/line", "cuttingboard/garlic/line", "cuttingboard/cucumber_cut", "cuttingboard/garlic_cut", "freezer/freezer_close");
        Hide(dish, "cuttingboard/knife_cut", "cuttingboard/garlic", "cuttingboard/liquid", "freezer");
        Open<CucumberYogurtCon>(dish, "europe/point_greece", "Yogurt Cucumber");
        foreach (string food in new[] { "cucumber", "garlic" })
        {
            Drag(410, -64, 410, -64);
            Host.Run(1.5f);
            Drag(396, 0, 0, 0);
            Host.Run(2);
            Assert.False(Shown("cuttingboard/" + food));
            Assert.False(Shown("cuttingboard/" + food + "_cut"));
        }
        Assert.True(Shown("cuttingboard/liquid"));
        foreach (string food in foods) Drop(0, 0, "cuttingboard/liquid/" + food);
        Mix(420);
        Host.Run(1);
        Assert.False(Shown("cuttingboard"));
        Assert.True(Shown("freezer"));
        Drag(400, -280, -349, 0);
        Host.Run(4);
        Assert.False(Shown("freezer"));
        Eat();
    }
}
