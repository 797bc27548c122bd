/*
 * Shows a localized label and plays a matching voice clip for a country in one of four categories:
 * the country's name, an animal, a food or an attraction. A caller first picks the category with
 * SetCurrentShow, then calls SetShowText with a country key. The label is written to the Text
 * component on the child at path flag/Text, with its font and string taken from
 * LanguageManager.instance, and the sound is played through AudioManager.instance. Other scripts
 * reach the component through the static instance field. Separately, SetDetectMouseButton arms a
 * flag that makes Update close the UI_koalapage page on the next left mouse press.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TinyTeam.UI;
/// <summary>
/// As a MonoBehaviour it must sit on a GameObject that has a child at path flag/Text carrying a
/// UnityEngine.UI Text component. If Transform.Find returns null because that child is missing,
/// SetShowText throws when it calls GetComponent on the result.
/// </summary>
public class KoalaAnimationMan : MonoBehaviour
{
    /// <summary>
    /// Category selector read by SetShowText. It starts as countryname, so calls made before any
    /// SetCurrentShow show country names. Only the exact lowercase strings countryname, animal,
    /// food and attractions select a branch. Any other value makes SetShowText change the font and
    /// nothing else.
    /// </summary>
    private string CurrentShow = "countryname";
    /// <summary>
    /// Armed and disarmed by SetDetectMouseButton, and cleared by Update once it has closed the
    /// page, so one arming closes the page at most once. It defaults to false, so no click closes
    /// anything until something arms it.
    /// </summary>
    private bool isEndingFirstAnimation;
   /// <summary>
   /// Holds whichever component ran Awake most recently. If several exist, the last one to wake
   /// overwrites the others here. The field is null until some Awake has run, so code that reads it
   /// in its own Awake may get null, depending on script execution order.
   /// </summary>
   public static KoalaAnimationMan instance;
    private void Awake()
    {
        // Assigning in Awake means the field is set before any Start in the same scene load runs,
        // so Start methods elsewhere can rely on it.
        instance = this;
    }
    /// <summary>
    /// Checks every frame whether an armed click-to-close should fire. Because &amp;&amp;
    /// short-circuits, mouse input is not queried at all while the flag is false.
    /// </summary>
    private void Update() {
        // GetMouseButtonDown(0) is true only during the frame in which the left button goes down.
        // Holding the button therefore fires this once. The press counts anywhere on screen, not
        // only on a particular control.
        if (isEndingFirstAnimation && Input.GetMouseButtonDown(0))
        {
            // Closes the koala page by its type through the TinyTeam UI page system. What happens
            // if that page is not open at this moment depends on TTUIPage.
            TTUIPage.ClosePage<UI_koalapage>();
            // Cleared right after closing, so later clicks do nothing until
            // SetDetectMouseButton(true) is called again.
            isEndingFirstAnimation = false;
        }
    }

    /// <summary>
    /// Chooses the category for later SetShowText calls. It does not refresh the label already on
    /// screen, so after switching categories the caller must call SetShowText again to see the
    /// change.
    /// </summary>
    public void SetCurrentShow(string showStr)
    {
        // Stored exactly as given, with no check. A misspelled or differently cased value, such as
        // Food, matches none of SetShowText's branches.
        CurrentShow = showStr;

    }

    /// <summary>
    /// Looks up a localized phrase and a voice clip for the key under the current category. For
    /// countryname, animal and food the key is a bare country key such as china. For attractions it
    /// must carry an index suffix, such as china0. Each case writes the localized phrase to
    /// flag/Text and then calls PlayVoice. In most cases the clip name is the English lookup phrase
    /// lowercased with spaces and punctuation removed; for example, Big Ben gives bigben. A key
    /// with no case leaves the old text in place and plays nothing.
    /// </summary>
    public void SetShowText(string countryname)
    {
        // The font is set before the category check, so it is refreshed even when neither the
        // category nor the key matches anything. It takes whatever
        // LanguageManager.instance.GetFont returns at the moment of the call.
        transform.Find("flag/Text").GetComponent<Text>().font = LanguageManager.instance.GetFont(); ;
        // String == in C# is ordinal and case-sensitive. The four categories are tested in turn,
        // and at most one branch runs per call.
        if (CurrentShow == "countryname")
        {
            // The countryname, animal and food switches share the same 23 lowercase keys: china,
            // america, australia, brazil, britain, canada, egypt, france, germany, greece, india,
            // italy, japan, kenya, mexico, netherlands, newzealand, peru, russia, southafrica,
            // spain, thailand and finland. Multi-word countries are written as one word.
            switch (countryname)
            {
                case "china":
                    // Every case repeats Transform.Find and GetComponent, so the path flag/Text is
                    // resolved again on each call. Renaming that child means editing every case in
                    // all four switches.
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["China"].ToString();
                    // Text is assigned before the voice starts. Here the country key, the clip
                    // name and the lowercased phrase all coincide as china.
                    AudioManager.instance.PlayVoice("china");
                    break;
                case "america":
                    // The lookup key is the English phrase, not the country key. The key america
                    // looks up The United States of America, so the key passed in and the phrase
                    // looked up can differ completely.
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["The United States of America"].ToString();
                    // The clip name is the phrase lowercased with its spaces removed: The United
                    // States of America becomes theunitedstatesofamerica.
                    AudioManager.instance.PlayVoice("theunitedstatesofamerica");
                    break;
                case "australia":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Australia"].ToString();
                    AudioManager.instance.PlayVoice("australia");
                    break;
                case "brazil":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Brazil"].ToString();
                    AudioManager.instance.PlayVoice("brazil");
                    break;
                case "britain":
                    // The key britain maps to the phrase The United Kingdom. Nothing derives one
                    // from the other, so the switch key, the phrase and the clip name have to be
                    // kept consistent by hand.
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["The United Kingdom"].ToString();
                    // The leading article stays in the clip name: The United Kingdom gives
                    // theunitedkingdom, not unitedkingdom.
                    AudioManager.instance.PlayVoice("theunitedkingdom");
                    break;
                case "canada":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Canada"].ToString();
                    AudioManager.instance.PlayVoice("canada");
                    break;
                case "egypt":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Egypt"].ToString();
                    AudioManager.instance.PlayVoice("egypt");
                    break;
                case "france":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["France"].ToString();
                    AudioManager.instance.PlayVoice("france");
                    break;
                case "germany":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Germany"].ToString();
                    AudioManager.instance.PlayVoice("germany");
                    break;
                case "greece":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Greece"].ToString();
                    AudioManager.instance.PlayVoice("greece");
                    break;
                case "india":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["India"].ToString();
                    AudioManager.instance.PlayVoice("india");
                    break;
                case "italy":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Italy"].ToString();
                    AudioManager.instance.PlayVoice("italy");
                    break;
                case "japan":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Japan"].ToString();
                    AudioManager.instance.PlayVoice("japan");
                    break;
                case "kenya":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Kenya"].ToString();
                    AudioManager.instance.PlayVoice("kenya");
                    break;
                case "mexico":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Mexico"].ToString();
                    AudioManager.instance.PlayVoice("mexico");
                    break;
                case "netherlands":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Netherlands"].ToString();
                    AudioManager.instance.PlayVoice("netherlands");
                    break;
                case "newzealand":
                    // The phrase New Zealand has a space and capitals, while the switch key and
                    // the clip name are both newzealand.
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["New Zealand"].ToString();
                    AudioManager.instance.PlayVoice("newzealand");
                    break;
                case "peru":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Peru"].ToString();
                    AudioManager.instance.PlayVoice("peru");
                    break;
                case "russia":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Russia"].ToString();
                    AudioManager.instance.PlayVoice("russia");
                    break;
                case "southafrica":
                    // South Africa follows the same pattern: the phrase has a space, and the key
                    // and clip are both southafrica.
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["South Africa"].ToString();
                    AudioManager.instance.PlayVoice("southafrica");
                    break;
                case "spain":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Spain"].ToString();
                    AudioManager.instance.PlayVoice("spain");
                    break;
                case "thailand":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Thailand"].ToString();
                    AudioManager.instance.PlayVoice("thailand");
                    break;
                case "finland":
                    // finland comes after thailand in every switch rather than in alphabetical
                    // order. Case order has no effect on matching, so a new country can be added
                    // anywhere in a switch.
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Finland"].ToString();
                    AudioManager.instance.PlayVoice("finland");
                    // There is no default case. A key outside the 23 listed reaches the end of the
                    // switch with the label unchanged and no sound played.
                    break;
            }
        }
        else if (CurrentShow == "animal")
        {
            // Same 23 country keys as the countryname branch, but each one maps to an animal
            // phrase and its clip; for example, australia maps to koala with clip koala.
            switch (countryname)
            {
                case "china":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["giant panda"].ToString();
                    // The two-word phrase giant panda gives the clip giantpanda.
                    AudioManager.instance.PlayVoice("giantpanda");
                    break;
                case "america":
                    // Lookup phrases keep their own casing, as with Turkey here, Gallic rooster
                    // and koala, while clip names are always written in lowercase.
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Turkey"].ToString();
                    AudioManager.instance.PlayVoice("turkey");
                    break;
                case "australia":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["koala"].ToString();
                    AudioManager.instance.PlayVoice("koala");
                    break;
                case "brazil":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["South American tapir"].ToString();
                    // Spaces and capitals are dropped from the clip name: South American tapir
                    // becomes southamericantapir.
                    AudioManager.instance.PlayVoice("southamericantapir");
                    break;
                case "britain":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["lion"].ToString();
                    AudioManager.instance.PlayVoice("lion");
                    break;
                case "canada":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["North American beaver"].ToString();
                    AudioManager.instance.PlayVoice("northamericanbeaver");
                    break;
                case "egypt":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["camel"].ToString();
                    AudioManager.instance.PlayVoice("camel");
                    break;
                case "france":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Gallic rooster"].ToString();
                    AudioManager.instance.PlayVoice("gallicrooster");
                    break;
                case "germany":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["German shepherd dog"].ToString();
                    AudioManager.instance.PlayVoice("germanshepherddog");
                    break;
                case "greece":
                    // The phrase dolphins is plural, and the clip name keeps the plural form.
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["dolphins"].ToString();
                    AudioManager.instance.PlayVoice("dolphins");
                    break;
                case "india":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Indian peafowl"].ToString();
                    AudioManager.instance.PlayVoice("indianpeafowl");
                    break;
                case "italy":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["dormouse"].ToString();
                    AudioManager.instance.PlayVoice("dormouse");
                    break;
                case "japan":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["carp"].ToString();
                    AudioManager.instance.PlayVoice("carp");
                    break;
                case "kenya":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["giraffe"].ToString();
                    AudioManager.instance.PlayVoice("giraffe");
                    break;
                case "mexico":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["jaguar"].ToString();
                    AudioManager.instance.PlayVoice("jaguar");
                    break;
                case "netherlands":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["mouflon"].ToString();
                    AudioManager.instance.PlayVoice("mouflon");
                    break;
                case "newzealand":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["kiwi"].ToString();
                    AudioManager.instance.PlayVoice("kiwi");
                    break;
                case "peru":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["vicugna"].ToString();
                    AudioManager.instance.PlayVoice("vicugna");
                    break;
                case "russia":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Eurasian brown bear"].ToString();
                    // Eurasian brown bear becomes eurasianbrownbear by the same lowercase,
                    // no-space rule.
                    AudioManager.instance.PlayVoice("eurasianbrownbear");
                    break;
                case "southafrica":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["white rhino"].ToString();
                    AudioManager.instance.PlayVoice("whiterhino");
                    break;
                case "spain":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["lynx"].ToString();
                    AudioManager.instance.PlayVoice("lynx");
                    break;
                case "thailand":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["elephant"].ToString();
                    AudioManager.instance.PlayVoice("elephant");
                    break;
                case "finland":
                    // The last animal case. Like the other branches, this switch ends without a
                    // default case.
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["reindeer"].ToString();
                    AudioManager.instance.PlayVoice("reindeer");
                    break;
            }
        }
        else if (CurrentShow == "food")
        {
            // Food branch: the same 23 country keys, each mapped to a dish phrase and clip; for
            // example, italy maps to spaghetti.
            switch (countryname)
            {
                case "china":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["pork dumplings"].ToString();
                    AudioManager.instance.PlayVoice("porkdumplings");
                    break;
                case "america":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["beef hamburger"].ToString();
                    AudioManager.instance.PlayVoice("beefhamburger");
                    break;
                case "australia":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["meat pie"].ToString();
                    AudioManager.instance.PlayVoice("meatpie");
                    break;
                case "brazil":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["chicken croquettes"].ToString();
                    AudioManager.instance.PlayVoice("chickencroquettes");
                    break;
                case "britain":
                    // The ampersand is part of the lookup phrase fish & chips, so it must appear
                    // in the phrase exactly as written here.
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["fish & chips"].ToString();
                    // The ampersand and spaces are dropped from the clip name: fish & chips
                    // becomes fishchips.
                    AudioManager.instance.PlayVoice("fishchips");
                    break;
                case "canada":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["waffles"].ToString();
                    AudioManager.instance.PlayVoice("waffles");
                    break;
                case "egypt":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Egyptian salad"].ToString();
                    AudioManager.instance.PlayVoice("egyptiansalad");
                    break;
                case "france":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["French baguette"].ToString();
                    AudioManager.instance.PlayVoice("frenchbaguette");
                    break;
                case "germany":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Nuremberg sausages"].ToString();
                    AudioManager.instance.PlayVoice("nurembergsausages");
                    break;
                case "greece":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["yogurt cucumber"].ToString();
                    AudioManager.instance.PlayVoice("yogurtcucumber");
                    break;
                case "india":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["curry chicken"].ToString();
                    AudioManager.instance.PlayVoice("currychicken");
                    break;
                case "italy":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["spaghetti"].ToString();
                    AudioManager.instance.PlayVoice("spaghetti");
                    break;
                case "japan":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["salmon sushi"].ToString();
                    AudioManager.instance.PlayVoice("salmonsushi");
                    break;
                case "kenya":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["ugali"].ToString();
                    AudioManager.instance.PlayVoice("ugali");
                    break;
                case "mexico":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["tortilla minced meat rolls"].ToString();
                    AudioManager.instance.PlayVoice("tortillamincedmeatrolls");
                    break;
                case "netherlands":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["donuts"].ToString();
                    AudioManager.instance.PlayVoice("donuts");
                    break;
                case "newzealand":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["fried oysters"].ToString();
                    AudioManager.instance.PlayVoice("friedoysters");
                    break;
                case "peru":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["potato pie"].ToString();
                    AudioManager.instance.PlayVoice("potatopie");
                    break;
                case "russia":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["caviar & sour cream dessert"].ToString();
                    // The same rule applies to caviar & sour cream dessert, which gives
                    // caviarsourcreamdessert.
                    AudioManager.instance.PlayVoice("caviarsourcreamdessert");
                    break;
                case "southafrica":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["barbecue"].ToString();
                    AudioManager.instance.PlayVoice("barbecue");
                    break;
                case "spain":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Spanish ham"].ToString();
                    AudioManager.instance.PlayVoice("spanishham");
                    break;
                case "thailand":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Tom Yum Kung seafood soup"].ToString();
                    // Tom Yum Kung seafood soup becomes tomyumkungseafoodsoup: capitals are
                    // lowered and all four spaces are removed.
                    AudioManager.instance.PlayVoice("tomyumkungseafoodsoup");
                    break;
                case "finland":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["bread cheese"].ToString();
                    AudioManager.instance.PlayVoice("breadcheese");
                    // With no default case, a food-mode call with an indexed key such as china0
                    // matches nothing here and changes only the font.
                    break;
            }
        }
        else if (CurrentShow == "attractions")
        {
            // Attraction keys are a country key plus a zero-based index digit. A bare key such as
            // china, or an index past a country's last one, matches nothing. america runs from 0
            // to 3. china, australia, britain, canada, egypt, france, greece, india, japan and
            // mexico run from 0 to 2. brazil, germany, italy, netherlands, newzealand, peru,
            // russia, spain and thailand have 0 and 1. kenya, southafrica and finland have only 0.
            // That makes 55 cases in all.
            switch (countryname)
            {
                // Index 0 for china selects the Great Wall. The digit is simply matched as part of
                // the string, not parsed as a number.
                case "china0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["the Great Wall"].ToString();
                    AudioManager.instance.PlayVoice("thegreatwall");
                    break;
                case "china1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["the Forbidden City"].ToString();
                    AudioManager.instance.PlayVoice("theforbiddencity");
                    break;
                case "china2":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Mausoleum of the First Qin Emperor & Terracotta"].ToString();
                    // The ampersand and spaces in Mausoleum of the First Qin Emperor & Terracotta
                    // are dropped, giving mausoleumofthefirstqinemperorterracotta.
                    AudioManager.instance.PlayVoice("mausoleumofthefirstqinemperorterracotta");
                    break;
                case "america0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Disneyland"].ToString();
                    AudioManager.instance.PlayVoice("disneyland");
                    break;
                case "america1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Golden Gate Bridge"].ToString();
                    AudioManager.instance.PlayVoice("goldengatebridge");
                    break;
                case "america2":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Statue of Liberty"].ToString();
                    AudioManager.instance.PlayVoice("statueofliberty");
                    break;
                // america3 is the only index 3 in the switch, so america is the only country with
                // four attractions.
                case "america3":
                    this.transform.Find("flag/Text").GetComponent<Text>().text = LanguageManager.instance.GetLanguage()["Yellowstone National Park"].ToString();
                    AudioManager.instance.PlayVoice("yellowstonenationalpark");
                    break;
                case "australia0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Great Barrier Reef"].ToString();
                    AudioManager.instance.PlayVoice("greatbarrierreef");
                    break;
                case "australia1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Sydney Harbour Bridge"].ToString();
                    AudioManager.instance.PlayVoice("sydneyharbourbridge");
                    break;
                case "australia2":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Sydney Opera House"].ToString();
                    AudioManager.instance.PlayVoice("sydneyoperahouse");
                    break;
                case "brazil0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Selaron Steps"].ToString();
                    AudioManager.instance.PlayVoice("selaronsteps");
                    break;
                case "brazil1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Iguazu Falls"].ToString();
                    AudioManager.instance.PlayVoice("iguazufalls");
                    break;
                case "britain0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Big Ben"].ToString();
                    AudioManager.instance.PlayVoice("bigben");
                    break;
                case "britain1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Tower of London"].ToString();
                    AudioManager.instance.PlayVoice("toweroflondon");
                    break;
                case "britain2":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["London Eye"].ToString();
                    AudioManager.instance.PlayVoice("londoneye");
                    break;
                case "canada0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Yellowknife Aurora"].ToString();
                    AudioManager.instance.PlayVoice("yellowknifeaurora");
                    break;
                case "canada1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Manicouagan Reservoir"].ToString();
                    AudioManager.instance.PlayVoice("manicouaganreservoir");
                    break;
                case "canada2":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Niagara Falls"].ToString();
                    AudioManager.instance.PlayVoice("niagarafalls");
                    break;
                case "egypt0":
                    // The lowercase article is part of the lookup phrase the Mummy, and the clip
                    // name themummy keeps it.
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["the Mummy"].ToString();
                    AudioManager.instance.PlayVoice("themummy");
                    break;
                case "egypt1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["the Nile"].ToString();
                    AudioManager.instance.PlayVoice("thenile");
                    break;
                case "egypt2":
                    // This phrase starts with a capital The, while the Nile just above starts with
                    // a lowercase the. Each phrase must be passed with exactly the casing shown
                    // here.
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["The Great Pyramid of Giza"].ToString();
                    AudioManager.instance.PlayVoice("thegreatpyramidofgiza");
                    break;
                case "france0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Arch of Triumph"].ToString();
                    AudioManager.instance.PlayVoice("archoftriumph");
                    break;
                case "france1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Eiffel Tower"].ToString();
                    AudioManager.instance.PlayVoice("eiffeltower");
                    break;
                case "france2":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Louvre"].ToString();
                    AudioManager.instance.PlayVoice("louvre");
                    break;
                case "germany0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Brandenburg Gate"].ToString();
                    AudioManager.instance.PlayVoice("brandenburggate");
                    break;
                case "germany1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Neuschwanstein Castle"].ToString();
                    AudioManager.instance.PlayVoice("neuschwansteincastle");
                    break;
                case "greece0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Olympic Stadium"].ToString();
                    AudioManager.instance.PlayVoice("olympicstadium");
                    break;
                case "greece1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Acropolis of Athens"].ToString();
                    AudioManager.instance.PlayVoice("acropolisofathens");
                    break;
                case "greece2":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Santorini"].ToString();
                    AudioManager.instance.PlayVoice("santorini");
                    break;
                case "india0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["the Ganges River"].ToString();
                    AudioManager.instance.PlayVoice("thegangesriver");
                    break;
                case "india1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Taj Mahal"].ToString();
                    AudioManager.instance.PlayVoice("tajmahal");
                    break;
                case "india2":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Hawa Mahal"].ToString();
                    AudioManager.instance.PlayVoice("hawamahal");
                    break;
                case "italy0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Leaning Tower of Pisa"].ToString();
                    AudioManager.instance.PlayVoice("leaningtowerofpisa");
                    break;
                case "italy1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Colosseum of Ancient Rome"].ToString();
                    AudioManager.instance.PlayVoice("colosseumofancientrome");
                    break;
                case "japan0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Mount Fuji"].ToString();
                    AudioManager.instance.PlayVoice("mountfuji");
                    break;
                case "japan1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Himeji Castle"].ToString();
                    AudioManager.instance.PlayVoice("himejicastle");
                    break;
                case "japan2":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Nagano Monkey Park"].ToString();
                    AudioManager.instance.PlayVoice("naganomonkeypark");
                    break;
                // kenya0 is kenya's only attraction, so kenya1 or higher shows nothing.
                case "kenya0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["The Great Kenya Migration Safari"].ToString();
                    AudioManager.instance.PlayVoice("thegreatkenyamigrationsafari");
                    break;
                case "mexico0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["The Angel of Independence Statue"].ToString();
                    AudioManager.instance.PlayVoice("theangelofindependencestatue");
                    break;
                case "mexico1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Pre-Hispanic City of Chichen-Itza"].ToString();
                    AudioManager.instance.PlayVoice("prehispaniccityofchichenltza");
                    break;
                case "mexico2":
                    // the Pyramid of the Sun gives thepyramidofthesun, keeping both articles in
                    // the clip name.
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["the Pyramid of the Sun"].ToString();
                    AudioManager.instance.PlayVoice("thepyramidofthesun");
                    break;
                case "netherlands0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Rijksmuseum"].ToString();
                    AudioManager.instance.PlayVoice("rijksmuseum");
                    break;
                case "netherlands1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Zaanse Schans"].ToString();
                    AudioManager.instance.PlayVoice("zaanseschans");
                    break;
                case "newzealand0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Hobbiton"].ToString();
                    AudioManager.instance.PlayVoice("hobbiton");
                    break;
                case "newzealand1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Waitomo Glowworm Caves"].ToString();
                    AudioManager.instance.PlayVoice("waitomoglowwormcaves");
                    break;
                case "peru0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Amazon Rainforest"].ToString();
                    AudioManager.instance.PlayVoice("amazonrainforest");
                    break;
                case "peru1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Machu Picchu"].ToString();
                    AudioManager.instance.PlayVoice("machupicchu");
                    break;
                case "russia0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Red Square"].ToString();
                    AudioManager.instance.PlayVoice("redsquare");
                    break;
                case "russia1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["the Winter Palace"].ToString();
                    AudioManager.instance.PlayVoice("thewinterpalace");
                    break;
                // southafrica0 is southafrica's only attraction.
                case "southafrica0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Cape of Good Hope"].ToString();
                    AudioManager.instance.PlayVoice("capeofgoodhope");
                    break;
                case "spain0":
                    // The phrase Park Guell is written without accents, and its clip is parkguell.
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Park Guell"].ToString();
                    AudioManager.instance.PlayVoice("parkguell");
                    break;
                case "spain1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Aqueduct of Segovia"].ToString();
                    AudioManager.instance.PlayVoice("aqueductofsegovia");
                    break;
                case "thailand0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Amphawa Floating Market"].ToString();
                    AudioManager.instance.PlayVoice("amphawafloatingmarket");
                    break;
                case "thailand1":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Grand Palace"].ToString();
                    AudioManager.instance.PlayVoice("grandpalace");
                    break;
                // finland0 is the last case and finland's only attraction. An unmatched attraction
                // key falls past it and leaves the label and audio untouched.
                case "finland0":
                    this.transform.Find("flag/Text").GetComponent<Text>().text =LanguageManager.instance.GetLanguage()["Santa Claus Village"].ToString();
                    AudioManager.instance.PlayVoice("santaclausvillage");
                    break;
            }
        }

    }

    /// <summary>
    /// Arms (true) or disarms (false) the left-click close that Update performs. Passing false
    /// before a click cancels a pending close. Passing true after a close arms it again for one
    /// more close.
    /// </summary>
    public void SetDetectMouseButton(bool isEnding)
    {
        // Only stores the flag. The closing itself happens in Update, in the first frame with a
        // left-button press while the flag is still true.
        isEndingFirstAnimation = isEnding;
    }

}
