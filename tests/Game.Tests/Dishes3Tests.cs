using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Dishes 1-6 of the second half (local points are screen points: the dish sits at the screen's origin). Trays wait
// at (900, -285) and slide in to (370, -285); cutting board and cooker at (0, 0); the finished plate ends at (0, -153.5).
public class Dishes3Tests : GameTest
{
    static string country;

    static GameObject NewDish(string name) { country = name; return Dish(name); }

    static void Trays(GameObject dish, params string[] foods)
    {
        foreach (string food in foods)
        {
            Part(dish, "tray/tray_" + food, 900, -285);
            Part(dish, "tray/tray_" + food + "/" + food, 0, 0, 100, 100, "tray");
        }
    }

    // The plate (its collider off until the dish is done), the koala, what the prefab holds hidden, and the controller.
    static void Ready<T>(GameObject dish, params string[] hidden) where T : MonoBehaviour
    {
        Part(dish, "RightDownPos", 370, -285);
        Part(dish, "plate_target/completefood", 0, 0, 200, 200).GetComponent<BoxCollider2D>().enabled = false;
        Faded(dish, "plate_target/completefood");
        Part(dish, "eat_bg/koala", -300, 150, 100, 100).gameObject.AddComponent<KolaEatingAnimation>();
        Hide(dish, "eat_bg", "ingredients");
        Hide(dish, hidden);
        dish.AddComponent<T>();
    }

    static Transform Food(string path) { return Page("CountryMain").Find("CountryGame/cookgame/" + country + "/" + path); }

    static float Alpha(string path) { return Food(path).GetComponent<Image>().color.a; }

    static bool Shown(string path) { return Food(path).gameObject.activeSelf; }

    static void Open(string point, string caption)
    {
        OpenCookGame(point);
        Host.Run(1);
        Assert.Equal(caption, KoalaAnimationMan.instance.transform.Find("flag/Text").GetComponent<Text>().text);
    }

    // Drags the ingredient waiting on its tray to a point and lets the dish go on.
    static void Drop(float x, float y, float seconds = 1.1f) { Drag(370, -285, x, y); Host.Run(seconds); }

    static void Tap(float x, float y, float seconds) { Drag(x, y, x, y); Host.Run(seconds); }

    // The finished plate to the koala: it eats, laughs, and the ending page returns to the country page.
    static void Eat()
    {
        Assert.True(Shown("plate_target") && Alpha("plate_target/completefood") > 0.99f);
        Drag(0, -153.5f, -300, 150);
        Assert.Equal("MouseEat", Food("eat_bg/koala/mouth").GetComponent<Animator>().state);
        Host.Run(4.5f);
        Assert.Equal("ArmNormal", Food("eat_bg/koala/arm").GetComponent<Animator>().state);
        Assert.True(IsOpen("EatGameEndingAnimation"));
        Host.Run(5);
        Assert.True(IsOpen("CountryMain"));
        Assert.False(Page("CountryMain").Find("CountryGame").gameObject.activeSelf);
    }

    [Fact]
    public void YogurtPlateOnAChosenBaseWithOneCaviarOfThree()
    {
        GameObject dish = NewDish("russia");
        foreach (string b in new[] { "biscuits", "pancake", "eggcake" }) dish.transform.Find("Btn_plate/plate_" + b + "/" + b).GetComponent<Image>().sprite = Resources.Load<Sprite>(b);
        Trays(dish, "yogurt", "redcaviar", "greencaviar", "blackcaviar", "vanilla");
        Part(dish, "plate_target", -300, -150);
        Faded(dish, "plate_target/completefood/yogurt", "plate_target/completefood/redcaviar", "plate_target/completefood/greencaviar", "plate_target/completefood/vanilla");
        Ready<YogurtCon>(dish, "plate_target");
        Open("europe/point_russia", "Caviar & Sour Cream");
        Click("Btn_plate/plate_pancake");
        Assert.False(Shown("Btn_plate/plate_biscuits"));
        Assert.Same(Food("Btn_plate/plate_pancake/pancake").GetComponent<Image>().sprite, Food("plate_target/completefood").GetComponent<Image>().sprite);
        Host.Run(1.6f);
        Drop(-300, -150);
        Assert.Equal(1, Alpha("plate_target/completefood/yogurt"));
        Drag(70, -285, -300, -150);
        Host.Run(1.1f);
        Assert.False(Shown("tray/tray_redcaviar") || Shown("tray/tray_blackcaviar"));
        Assert.Equal(1, Alpha("plate_target/completefood/greencaviar"));
        Assert.Equal(0, Alpha("plate_target/completefood/redcaviar"));
        Drop(-300, -150, 3);
        Eat();
    }

    [Fact]
    public void TomYumKungFromTheLemonToTheStirredSoup()
    {
        GameObject dish = NewDish("thailand");
        string[] foods = { "shrimp", "water", "vanilla", "fishsauce", "pepper", "mushroom", "clams", "lemonjuice", "milk" };
        Trays(dish, "lemon");
        Trays(dish, foods);
        Faded(dish, "cuttingboard/lemonjuice", "inductioncooker/shrimp/shrimp_cook", "inductioncooker/finish");
        foreach (string food in foods) Faded(dish, "inductioncooker/" + (food == "shrimp" ? "" : "shrimp/") + food);
        Part(dish, "inductioncooker/spatula", 900, 150, 80, 80, "tray");
        Part(dish, "inductioncooker/pot", -150, 200, 100, 100).gameObject.AddComponent<SpoonCollider>();
        Part(dish, "inductioncooker/spatula_con", 0, 0, 40, 40);
        Ready<TomYumKungCon>(dish, "inductioncooker", "inductioncooker/spatula_con", "plate_target");
        Open("asia/point_thailand", "Tom Yum Kung Seafood Soup");
        Drop(0, 0, 2.1f);
        Assert.False(Shown("cuttingboard"));
        foreach (string food in foods) Drop(0, 0, 1.6f);
        Assert.Equal(1, Alpha("inductioncooker/shrimp/shrimp_cook"));
        Assert.Equal(1, Alpha("inductioncooker/shrimp/milk"));
        Tap(500, 150, 0);
        Assert.True(Shown("inductioncooker/spatula_con"));
        Drag(-25, 215, -120, 215);
        Host.Run(5);
        Assert.False(Shown("inductioncooker"));
        Eat();
    }

    [Fact]
    public void BarbecueTwoSteaksOiledSaucedWrappedInFoilAndGrilled()
    {
        GameObject dish = NewDish("southafrica");
        Trays(dish, "oliveoil", "sauce", "steak", "fishsteak");
        foreach (string s in new[] { "steak", "fishsteak" })
            Faded(dish, "cuttingboard/" + s + "/oliveoil", "cuttingboard/" + s + "/sauce", "cuttingboard/" + s + "_roll", "inductioncooker/" + s);
        Part(dish, "cuttingboard/tinfoil_steak", 0, 0, 100, 100, "tray");
        Part(dish, "cuttingboard/tinfoil_fishsteak", 0, 0, 100, 100, "tray");
        Ready<BarbecueCon>(dish, "cuttingboard/fishsteak", "cuttingboard/tinfoil_steak", "cuttingboard/tinfoil_fishsteak", "inductioncooker", "plate_target");
        Open("africa/point_southaferica", "Barbecue");
        Drop(0, 0);
        Drop(0, 0, 2.1f);
        Assert.Equal(1, Alpha("cuttingboard/steak/sauce"));
        Assert.True(Shown("cuttingboard/fishsteak") && !Shown("cuttingboard/steak"));
        Drop(0, 0);
        Drop(0, 0, 1.6f);
        Assert.Equal(1, Alpha("cuttingboard/fishsteak/oliveoil"));
        Tap(0, 0, 1.6f);
        Assert.Equal(1, Alpha("cuttingboard/steak_roll"));
        Tap(0, 0, 1.6f);
        Assert.True(Shown("inductioncooker") && !Shown("cuttingboard"));
        Drop(0, 0);
        Assert.Equal(1, Alpha("inductioncooker/steak"));
        Drop(0, 0, 3.6f);
        Eat();
    }

    // A knife that slides in to (410, -64) is tapped, then its blade dragged from (396, 0) across the cut line at (0, 0).
    static void Knife(GameObject dish, string food)
    {
        Part(dish, "cuttingboard/" + food + "/line", 0, 0, 40, 200).GetComponent<BoxCollider2D>().enabled = false;
        Faded(dish, "cuttingboard/" + food + "/line", "cuttingboard/" + food + "_cut");
        Part(dish, "cuttingboard/knife", 900, -64, 80, 80, "tray");
        Part(dish, "cuttingboard/knife_cut", 396, 0, 60, 60);
    }

    static void Cut(float seconds) { Tap(410, -64, 1.1f); Drag(396, 0, 0, 0); Host.Run(seconds); }

    [Fact]
    public void HamBreadCutThenTheHamSliced()
    {
        GameObject dish = NewDish("spain");
        Part(dish, "cuttingboard/lemon", -200, 150, 60, 60).gameObject.AddComponent<LemonCollider>();
        Part(dish, "cuttingboard/ham/line", 0, 0, 40, 200).gameObject.AddComponent<HamMeatCollider>();
        Knife(dish, "bread");
        dish.transform.Find("cuttingboard/bread/line").gameObject.AddComponent<HamBreadCollider>();
        dish.transform.Find("cuttingboard/ham/line").GetComponent<BoxCollider2D>().enabled = false;
        Faded(dish, "cuttingboard/ham/line", "cuttingboard/ham_cut");
        Ready<HamCon>(dish, "cuttingboard/ham", "cuttingboard/knife_cut", "plate_target");
        Open("europe/point_spain", "Spanish Ham");
        Cut(1.6f);
        Assert.True(Shown("cuttingboard/ham") && !Shown("cuttingboard/bread") && !Shown("cuttingboard/bread_cut"));
        Cut(4.1f);
        Assert.False(Shown("cuttingboard"));
        Eat();
    }

    [Fact]
    public void SushiSeaweedCutRiceTakenAndThePlateFilled()
    {
        GameObject dish = NewDish("japan");
        Knife(dish, "seaweed");
        dish.transform.Find("cuttingboard/seaweed/line").gameObject.AddComponent<SushiCutCollider>();
        Part(dish, "inductioncooker/rice", 0, 0, 100, 100, "tray");
        Trays(dish, "salmon", "seaweed", "soysauce", "wasabi");
        Part(dish, "plate_target", -300, -150);
        Faded(dish, "plate_target/completefood/salmon", "plate_target/completefood/seaweed", "plate_target/completefood/soysauce", "plate_target/completefood/wasabi");
        Ready<SushiCon>(dish, "cuttingboard/knife_cut", "inductioncooker", "plate_target");
        dish.transform.Find("plate_target/completefood").GetComponent<Image>().color = Color.white;
        Open("asia/point_japan", "Salmon Sushi");
        Cut(2.1f);
        Assert.True(Shown("inductioncooker") && !Shown("cuttingboard"));
        Tap(0, 0, 0.6f);
        Assert.True(Shown("plate_target") && !Shown("inductioncooker"));
        foreach (string food in new[] { "salmon", "seaweed", "soysauce" })
        {
            Drop(-300, -150);
            Assert.Equal(1, Alpha("plate_target/completefood/" + food));
        }
        Drop(-300, -150, 3);
        Eat();
    }

    [Fact]
    public void UgaliCornPoundedFlourBoiledAndStirred()
    {
        GameObject dish = NewDish("kenya");
        Trays(dish, "corn", "flour", "cornflour");
        Part(dish, "cuttingboard/cornpiece", 0, 0, 100, 100, "tray").GetComponent<BoxCollider2D>().enabled = false;
        Faded(dish, "cuttingboard/cornpiece", "cuttingboard/cornflour", "cuttingboard/flour", "inductioncooker/water/water_boil", "inductioncooker/ugari");
        Part(dish, "inductioncooker/spatula", 900, 150, 80, 80, "tray");
        Part(dish, "inductioncooker/pot", -150, 200, 100, 100).gameObject.AddComponent<PotCollider>();
        dish.transform.Find("inductioncooker/pot").GetComponent<BoxCollider2D>().enabled = false;
        Part(dish, "inductioncooker/spatula_con", 0, 0, 40, 40);
        Ready<UgariCon>(dish, "cuttingboard/point", "inductioncooker", "inductioncooker/spatula_con", "plate_target");
        Open("africa/point_kenya", "Ugali");
        Drop(0, 0);
        Assert.True(Shown("cuttingboard/point"));
        Tap(0, 0, 1.6f);
        Assert.False(Shown("cuttingboard/point"));
        Assert.Equal(1, Alpha("cuttingboard/cornflour"));
        Drop(0, 0);
        Assert.True(Shown("inductioncooker") && !Shown("cuttingboard"));
        Drop(0, 0);
        Assert.Equal(1, Alpha("inductioncooker/water/water_boil"));
        Tap(550, 150, 0);
        Drag(-25, 215, -120, 215);
        Host.Run(5.5f);
        Assert.False(Shown("inductioncooker/water"));
        Eat();
    }
}
