// The host's part of the cooking game's dishes (see Layout).
using UnityEngine;
using UnityEngine.UI;
using static Layout;

public static partial class Dishes
{
    /// <summary>Russia's yogurt plate, Thailand's tom yum kung, South Africa's barbecue, Spain's ham, Japan's sushi and
    /// Kenya's ugali. Local points are screen points (the dish sits at the screen's origin): trays wait at (900, -285)
    /// and slide in to (370, -285); cutting board and cooker at (0, 0); the finished plate ends at (0, -153.5).</summary>
    public static void YogurtTomYumBarbecueHamSushiUgali()
    {
        // Russia's plate: each plate-base button's image takes the sprite loaded from Resources
        // under the base's own name, e.g. "biscuits" for Btn_plate/plate_biscuits/biscuits; the
        // toppings are then faded on the plate at (-300, -150).
        GameObject dish = Dish("russia");
        foreach (string plateBase in new[] { "biscuits", "pancake", "eggcake" }) dish.transform.Find("Btn_plate/plate_" + plateBase + "/" + plateBase).GetComponent<Image>().sprite = Resources.Load<Sprite>(plateBase);
        Trays(dish, "yogurt", "redcaviar", "greencaviar", "blackcaviar", "vanilla");
        Part(dish, "plate_target", -300, -150);
        Faded(dish, "plate_target/completefood/yogurt", "plate_target/completefood/redcaviar", "plate_target/completefood/greencaviar", "plate_target/completefood/blackcaviar", "plate_target/completefood/vanilla");
        Ready<YogurtCon>(dish, "plate_target");

        dish = Dish("thailand");
        string[] foods = { "shrimp", "water", "vanilla", "fishsauce", "pepper", "mushroom", "clams", "lemonjuice", "milk" };
        // The lemon's tray gets its own call because the lemon is not in foods, so the fading loop
        // below leaves it alone.
        Trays(dish, "lemon");
        Trays(dish, foods);
        Faded(dish, "cuttingboard/lemonjuice", "inductioncooker/shrimp/shrimp_cook", "inductioncooker/finish");
        // Shrimp sits directly under the cooker and the rest sit inside it: "shrimp" gives
        // inductioncooker/shrimp, while "water" gives inductioncooker/shrimp/water.
        foreach (string food in foods) Faded(dish, "inductioncooker/" + (food == "shrimp" ? "" : "shrimp/") + food);
        Part(dish, "inductioncooker/spatula", 900, 150, 80, 80, "tray");
        // The spoon's target is the pot's 100 x 100 box at (-150, 200), left enabled here, unlike
        // Kenya's pot below.
        Part(dish, "inductioncooker/pot", -150, 200, 100, 100).gameObject.AddComponent<SpoonCollider>();
        Part(dish, "inductioncooker/spatula_con", 0, 0, 40, 40);
        Ready<TomYumKungCon>(dish, "inductioncooker", "inductioncooker/spatula_con", "plate_target");

        dish = Dish("southafrica");
        Trays(dish, "oliveoil", "sauce", "steak", "fishsteak");
        // Fades four parts per steak, e.g. for "fishsteak": its oliveoil and sauce layers,
        // fishsteak_roll and inductioncooker/fishsteak.
        foreach (string steak in new[] { "steak", "fishsteak" })
            Faded(dish, "cuttingboard/" + steak + "/oliveoil", "cuttingboard/" + steak + "/sauce", "cuttingboard/" + steak + "_roll", "inductioncooker/" + steak);
        Part(dish, "cuttingboard/tinfoil_steak", 0, 0, 100, 100, "tray");
        Part(dish, "cuttingboard/tinfoil_fishsteak", 0, 0, 100, 100, "tray");
        Ready<BarbecueCon>(dish, "cuttingboard/fishsteak", "cuttingboard/tinfoil_steak", "cuttingboard/tinfoil_fishsteak", "inductioncooker", "plate_target");

        dish = Dish("spain");
        Part(dish, "cuttingboard/lemon", -200, 150, 60, 60).gameObject.AddComponent<LemonCollider>();
        // The ham's line gets Knife's layout by hand, because Knife also places the knife and is
        // called once, for the bread; the box added here carries the ham's script and is switched
        // off below.
        Part(dish, "cuttingboard/ham/line", 0, 0, 40, 200).gameObject.AddComponent<HamMeatCollider>();
        Knife(dish, "bread");
        dish.transform.Find("cuttingboard/bread/line").gameObject.AddComponent<HamBreadCollider>();
        dish.transform.Find("cuttingboard/ham/line").GetComponent<BoxCollider2D>().enabled = false;
        Faded(dish, "cuttingboard/ham/line", "cuttingboard/ham_cut");
        Ready<HamCon>(dish, "cuttingboard/ham", "cuttingboard/knife_cut", "plate_target");

        dish = Dish("japan");
        Knife(dish, "seaweed");
        dish.transform.Find("cuttingboard/seaweed/line").gameObject.AddComponent<SushiCutCollider>();
        Part(dish, "inductioncooker/rice", 0, 0, 100, 100, "tray");
        Trays(dish, "salmon", "seaweed", "soysauce", "wasabi");
        Part(dish, "plate_target", -300, -150);
        Faded(dish, "plate_target/completefood/salmon", "plate_target/completefood/seaweed", "plate_target/completefood/soysauce", "plate_target/completefood/wasabi");
        Ready<SushiCon>(dish, "cuttingboard/knife_cut", "inductioncooker", "plate_target");
        // This must follow Ready, whose Faded sets completefood's alpha to 0; it leaves Japan's
        // finished plate opaque white instead.
        dish.transform.Find("plate_target/completefood").GetComponent<Image>().color = Color.white;

        dish = Dish("kenya");
        Trays(dish, "corn", "flour", "cornflour");
        Part(dish, "cuttingboard/cornpiece", 0, 0, 100, 100, "tray").GetComponent<BoxCollider2D>().enabled = false;
        Faded(dish, "cuttingboard/cornpiece", "cuttingboard/cornflour", "cuttingboard/flour", "inductioncooker/water/water_boil", "inductioncooker/ugari");
        Part(dish, "inductioncooker/spatula", 900, 150, 80, 80, "tray");
        Part(dish, "inductioncooker/pot", -150, 200, 100, 100).gameObject.AddComponent<PotCollider>();
        // Part has just added the pot's box, and it starts switched off here.
        dish.transform.Find("inductioncooker/pot").GetComponent<BoxCollider2D>().enabled = false;
        Part(dish, "inductioncooker/spatula_con", 0, 0, 40, 40);
        Ready<UgariCon>(dish, "cuttingboard/point", "inductioncooker", "inductioncooker/spatula_con", "plate_target");
    }

    /// <summary>
    /// Each tray waits off screen at (900, -285), holding its food at the tray's own origin with a
    /// 100 x 100 box tagged "tray"; repeated calls add to the same dish, as Thailand's two do.
    /// </summary>
    private static void Trays(GameObject dish, params string[] foods)
    {
        foreach (string food in foods)
        {
            Part(dish, "tray/tray_" + food, 900, -285);
            Part(dish, "tray/tray_" + food + "/" + food, 0, 0, 100, 100, "tray");
        }
    }

    // The plate (its collider off until the dish is done), the koala, what the prefab holds hidden, and the controller.
    private static void Ready<T>(GameObject dish, params string[] hidden) where T : MonoBehaviour
    {
        // Every caller gets the same slide target, and the trays wait on the same row, y -285.
        Part(dish, "RightDownPos", 370, -285);
        PlateAndKoala(dish);
        Faded(dish, "plate_target/completefood");
        Hide(dish, "ingredients");
        // The caller's parts are hidden last, after PlateAndKoala's own Hide; a path the prefab
        // lacks makes Find return null and the call throw.
        Hide(dish, hidden);
        dish.AddComponent<T>();
    }

    // A knife that slides in to (410, -64) is tapped, then its blade dragged from (396, 0) across the cut line at (0, 0).
    private static void Knife(GameObject dish, string food)
    {
        // The line's box is off and its script comes from the caller; knife_cut stays shown here,
        // so Spain and Japan list it among Ready's hidden parts.
        Part(dish, "cuttingboard/" + food + "/line", 0, 0, 40, 200).GetComponent<BoxCollider2D>().enabled = false;
        Faded(dish, "cuttingboard/" + food + "/line", "cuttingboard/" + food + "_cut");
        Part(dish, "cuttingboard/knife", 900, -64, 80, 80, "tray");
        Part(dish, "cuttingboard/knife_cut", 396, 0, 60, 60);
    }
}
