/*
 * Tracks which girl outfits, boy outfits and continents are unlocked, using timestamps in
 * PlayerPrefs that count as unlocked for less than one day. A caller first names the target with
 * one of the SetCurrentunlock methods, then calls UnLock. UnLock writes the current time under the
 * matching key and refreshes the matching UI object, found by its scene path. The
 * isGirlClothunLock, isBoyClothunLock and isContinentunLock queries read those timestamps through
 * CalculateTime. Private helpers also build, load and save a JSON record of purchase flags and
 * lock times kept in levelJson.
 */
using UnityEngine;
using LitJson;
using System.IO;
using System;
using System.Text;

public class LevelManager {

    /// <summary>
    /// Country last chosen by SetCurrentunlockBoyCloth; read by UnlockBoyCloth.
    /// </summary>
    private string currentBoyunlockCloth = string.Empty;
    private string currentGirlunlockCloth = string.Empty;
    private string currentContinentunlock = string.Empty;
    /// <summary>
    /// Selects what UnLock performs: boycloth, girlcloth, continent, or empty for nothing. The
    /// SetCurrentunlock methods set it and UnLock does not clear it, so a second UnLock call stamps
    /// the same key again.
    /// </summary>
    private string currentunlockType = string.Empty;
    private static LevelManager _instance;
    /// <summary>
    /// Parsed purchase record; it is null until LoadLevelMessage runs, so BuyAll, BuyCloth,
    /// BuyContinent and SaveUnLockLevel need that call first.
    /// </summary>
    private JsonData levelJson;

    public static LevelManager instance {
        get {
            if (_instance == null) {
                // Creation loads nothing; the PlayerPrefs-based methods work without levelJson.
                _instance = new LevelManager();
            }
            return _instance;
        }
    }

    void LoadLevelMessage() {
        // Resources.Load takes the asset name without its extension and reads the LevelMessage
        // text asset from a Resources folder.
        string s2 = Resources.Load<TextAsset>("LevelMessage").text;
        levelJson = JsonMapper.ToObject(s2);
    }

    void SaveUnLockLevel() {
        // Writes the whole levelJson back as one line of JSON under the data path's Resources
        // folder. Any old file is deleted first, and CreateText then makes a new one.
        string filePath = Application.dataPath + "/Resources/LevelMessage.txt";
        FileInfo t = new FileInfo(filePath);
        if (File.Exists(filePath)) {
            File.Delete(filePath);
        }
        StreamWriter sw = t.CreateText();

        sw.WriteLine(JsonMapper.ToJson(levelJson));
        sw.Close();
        sw.Dispose();
    }

    void UnLockLevelLoad() {
        // Builds a fresh record with every flag false and every lock time set to now, and writes
        // it to LevelMessage.txt at the data path root rather than in Resources. Flags are written
        // as the strings false and true, not JSON booleans, so anything reading them compares
        // text.
        string path = Application.dataPath + "/LevelMessage.txt";
        FileInfo t = new FileInfo(path);
        if (File.Exists(path)) {
            File.Delete(path);
        }
        StreamWriter sw = t.CreateText();

        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);

        //总元素
        writer.WriteObjectStart();

        //关卡
        writer.WritePropertyName("LevelMessage");
        // Resulting shape: LevelMessage is an array holding one object with three purchase flags
        // and the arrays Girl, Boy and Continent. Each of those arrays holds a single object of
        // name and nameLockTime pairs.
        writer.WriteArrayStart();
        //关卡1
        writer.WriteObjectStart();
        writer.WritePropertyName("isBuyAll");
        writer.Write("false");
        writer.WritePropertyName("isBuyCloth");
        writer.Write("false");
        writer.WritePropertyName("isBuyContinent");
        writer.Write("false");

        writer.WritePropertyName("Girl");
        writer.WriteArrayStart();
        writer.WriteObjectStart();
        writer.WritePropertyName("japan");
        writer.Write("false");
        writer.WritePropertyName("japanlockTime");
        // The time is written with DateTime.ToString, so its format follows the current culture.
        writer.Write(DateTime.Now.ToString());

        writer.WritePropertyName("china");
        writer.Write("false");
        writer.WritePropertyName("chinalockTime");
        writer.Write(DateTime.Now.ToString());

        writer.WritePropertyName("spain");
        writer.Write("false");
        writer.WritePropertyName("spainlockTime");
        writer.Write(DateTime.Now.ToString());

        writer.WritePropertyName("brazil");
        writer.Write("false");
        writer.WritePropertyName("brazillockTime");
        writer.Write(DateTime.Now.ToString());

        writer.WritePropertyName("britain");
        writer.Write("false");
        writer.WritePropertyName("britainlockTime");
        writer.Write(DateTime.Now.ToString());

        writer.WritePropertyName("india");
        writer.Write("false");
        writer.WritePropertyName("indialockTime");
        writer.Write(DateTime.Now.ToString());
        writer.WriteObjectEnd();
        writer.WriteArrayEnd();

        writer.WritePropertyName("Boy");
        writer.WriteArrayStart();
        writer.WriteObjectStart();
        writer.WritePropertyName("japan");
        writer.Write("false");
        writer.WritePropertyName("japanlockTime");
        writer.Write(DateTime.Now.ToString());

        writer.WritePropertyName("canada");
        writer.Write("false");
        writer.WritePropertyName("canadalockTime");
        writer.Write(DateTime.Now.ToString());

        writer.WritePropertyName("mexico");
        writer.Write("false");
        writer.WritePropertyName("mexicolockTime");
        writer.Write(DateTime.Now.ToString());

        writer.WritePropertyName("brazil");
        writer.Write("false");
        writer.WritePropertyName("brazillockTime");
        writer.Write(DateTime.Now.ToString());

        writer.WritePropertyName("britain");
        writer.Write("false");
        writer.WritePropertyName("britainlockTime");
        writer.Write(DateTime.Now.ToString());

        writer.WritePropertyName("india");
        writer.Write("false");
        writer.WritePropertyName("indialockTime");
        writer.Write(DateTime.Now.ToString());
        writer.WriteObjectEnd();
        writer.WriteArrayEnd();

        writer.WritePropertyName("Continent");
        writer.WriteArrayStart();
        writer.WriteObjectStart();
        writer.WritePropertyName("northamerica");
        writer.Write("false");
        writer.WritePropertyName("northamericalockTime");
        writer.Write(DateTime.Now.ToString());

        writer.WritePropertyName("africa");
        writer.Write("false");
        writer.WritePropertyName("africalockTime");
        writer.Write(DateTime.Now.ToString());

        writer.WritePropertyName("europe");
        writer.Write("false");
        writer.WritePropertyName("europelockTime");
        writer.Write(DateTime.Now.ToString());

        writer.WriteObjectEnd();
        writer.WriteArrayEnd();
        writer.WriteObjectEnd();
        // Closes the LevelMessage array; the following WriteObjectEnd closes the root object
        // opened at the start.
        writer.WriteArrayEnd();

        writer.WriteObjectEnd();

        // WriteLine takes the StringBuilder as an object and writes its text; Close flushes it to
        // disk.
        sw.WriteLine(sb);
        sw.Close();
        sw.Dispose();
    }



    //购买全部
    void BuyAll() {
        // Stores the string true, matching the text flags written by UnLockLevelLoad; the change
        // stays in memory until SaveUnLockLevel runs.
        levelJson["LevelMessage"][0]["isBuyAll"] = ("true");
    }

    //衣服全部
    void BuyCloth() {
        levelJson["LevelMessage"][0]["isBuyCloth"] = ("true");
    }

    //洲全部
    void BuyContinent() {
        levelJson["LevelMessage"][0]["isBuyContinent"] = ("true");
    }
    //解锁女孩衣服
    void UnlockGirlCloth() {
        // Stamps the current time under the G-prefixed key for the chosen country, and a name
        // outside the six cases writes nothing. The boy and continent versions follow the same
        // pattern, with a B prefix and with no prefix.
        switch (currentGirlunlockCloth) {
            case "japan":
                PlayerPrefs.SetString("Gjapan", System.DateTime.Now.ToString());
                break;
            case "china":
                PlayerPrefs.SetString("Gchina", System.DateTime.Now.ToString());
                break;
            case "spain":
                PlayerPrefs.SetString("Gspain", System.DateTime.Now.ToString());
                break;
            case "brazil":
                PlayerPrefs.SetString("Gbrazil", System.DateTime.Now.ToString());
                break;
            case "britain":
                PlayerPrefs.SetString("Gbritain", System.DateTime.Now.ToString());
                break;
            case "india":
                PlayerPrefs.SetString("Gindia", System.DateTime.Now.ToString());
                break;
        }
    }
    //解锁男孩衣服
    void UnlockBoyCloth() {
        switch (currentBoyunlockCloth) {
            case "japan":
                PlayerPrefs.SetString("Bjapan", System.DateTime.Now.ToString());
                break;
            case "canada":
                PlayerPrefs.SetString("Bcanada", System.DateTime.Now.ToString());
                break;
            case "mexico":
                PlayerPrefs.SetString("Bmexico", System.DateTime.Now.ToString());
                break;
            case "brazil":
                PlayerPrefs.SetString("Bbrazil", System.DateTime.Now.ToString());
                break;
            case "britain":
                PlayerPrefs.SetString("Bbritain", System.DateTime.Now.ToString());
                break;
            case "india":
                PlayerPrefs.SetString("Bindia", System.DateTime.Now.ToString());
                break;
        }
    }

    void UnlockContinent() {
        switch (currentContinentunlock) {
            case "northamerica":
                PlayerPrefs.SetString("northamerica", System.DateTime.Now.ToString());
                break;
            case "africa":
                PlayerPrefs.SetString("africa", System.DateTime.Now.ToString());
                break;
            case "europe":
                PlayerPrefs.SetString("europe", System.DateTime.Now.ToString());
                break;
        }
    }

    bool isBuyContinent() {
        return true;
    }

    bool isBuyCloth() {
        return true;
    }

    //判断女孩衣服解锁
    public bool isGirlClothunLock(string countryname) {
        // For a listed country the result is isBuyCloth or a timestamp under a day old. isBuyCloth
        // returns true, so the || stops there and CalculateTime is not reached. A name outside the
        // list returns false.
        switch (countryname) {
            case "japan":
                return isBuyCloth() || CalculateTime(PlayerPrefs.GetString("Gjapan"));
            case "china":
                return isBuyCloth() || CalculateTime(PlayerPrefs.GetString("Gchina"));
            case "spain":
                return isBuyCloth() || CalculateTime(PlayerPrefs.GetString("Gspain"));
            case "brazil":
                return isBuyCloth() || CalculateTime(PlayerPrefs.GetString("Gbrazil"));
            case "britain":
                return isBuyCloth() || CalculateTime(PlayerPrefs.GetString("Gbritain"));
            case "india":
                return isBuyCloth() || CalculateTime(PlayerPrefs.GetString("Gindia"));
        }
        return false;
    }
    public bool isBoyClothunLock(string countryname) {
        switch (countryname) {
            case "japan":
                return isBuyCloth() || CalculateTime(PlayerPrefs.GetString("Bjapan"));
            case "canada":
                return isBuyCloth() || CalculateTime(PlayerPrefs.GetString("Bcanada"));
            case "mexico":
                return isBuyCloth() || CalculateTime(PlayerPrefs.GetString("Bmexico"));
            case "brazil":
                return isBuyCloth() || CalculateTime(PlayerPrefs.GetString("Bbrazil"));
            case "britain":
                return isBuyCloth() || CalculateTime(PlayerPrefs.GetString("Bbritain"));
            case "india":
                return isBuyCloth() || CalculateTime(PlayerPrefs.GetString("Bindia"));
        }
        return false;
    }

    /// <summary>
    /// Uses the same pattern with isBuyContinent, which also returns true, and the unprefixed
    /// continent keys.
    /// </summary>
    public bool isContinentunLock(string continentname) {
        switch (continentname) {
            case "northamerica":
                return isBuyContinent() || CalculateTime(PlayerPrefs.GetString("northamerica"));
            case "africa":
                return isBuyContinent() || CalculateTime(PlayerPrefs.GetString("africa"));
            case "europe":
                return isBuyContinent() || CalculateTime(PlayerPrefs.GetString("europe"));
        }
        return false;
    }

    /// <summary>
    /// Returns false for every call.
    /// </summary>
    public bool isRemoveAds() {
        return false;
    }

    public void UnLock() {
        // With no target chosen yet there is nothing to stamp, so UnLock returns without touching
        // PlayerPrefs or the UI.
        if (currentunlockType == string.Empty)
            return;
        if (currentunlockType == "boycloth") {
            UnlockBoyCloth();
            // GameObject.Find returns null for an inactive or missing object, so the boy dress-up
            // menu must be open at this exact path when UnLock runs for this type.
            GameObject.Find("UIRoot/NormalRoot/BoyDressUPGame(Clone)/MenuCon/Menu").GetComponent<DressUpMenuCon>().RefreshBtnLock();
        }
        else if (currentunlockType == "girlcloth") {
            UnlockGirlCloth();
            GameObject.Find("UIRoot/NormalRoot/GirlDressUPGame(Clone)/MenuCon/Menu").GetComponent<DressUpMenuCon>().RefreshBtnLock();
        }
        else if (currentunlockType == "continent") {
            UnlockContinent();
            // Refreshes the continent lock display, then hides its lockbg child, found through a
            // path of the same kind.
            GameObject.Find("UIRoot/NormalRoot/ChooseCountry(Clone)").GetComponent<ContinentLockManager>().ShowLock();
            GameObject.Find("UIRoot/NormalRoot/ChooseCountry(Clone)/lockbg").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only records the target; nothing is written until UnLock is called.
    /// </summary>
    public void SetCurrentunlockBoyCloth(string countryname) {
        currentunlockType = "boycloth";
        currentBoyunlockCloth = countryname;
    }
    public void SetCurrentunlockGirlCloth(string countryname) {
        currentunlockType = "girlcloth";
        currentGirlunlockCloth = countryname;
    }

    public void SetCurrentContinentUnlock(string continentname) {
        currentunlockType = "continent";
        currentContinentunlock = continentname;
    }

    /// <summary>
    /// An empty string, which PlayerPrefs.GetString returns for a key never set, means locked.
    /// Otherwise the stored text is parsed with the current culture, so it must match what
    /// DateTime.ToString wrote. TimeSpan.Days counts whole days and truncates: stamped at 10:00
    /// yesterday and checked at 09:00 today gives 23 hours, Days 0, so true. A stamp two days back
    /// gives Days 2, so false. A future time gives negative Days and also counts as unlocked.
    /// </summary>
    private bool CalculateTime(string time) {
        if (time == string.Empty) {
            return false;
        }
        else {
            return ((System.DateTime.Now - Convert.ToDateTime(time)).Days) < 1 ? true : false;
        }
    }

    public void SetAllClothLock() {
        // Writes a time two days back for each outfit key, which CalculateTime reads as Days 2 and
        // so as locked. Locking therefore comes from an old stamp, not from deleting the key.
        PlayerPrefs.SetString("Bjapan", System.DateTime.Now.AddDays(-2).ToString());
        PlayerPrefs.SetString("Bcanada", System.DateTime.Now.AddDays(-2).ToString());
        PlayerPrefs.SetString("Bmexico", System.DateTime.Now.AddDays(-2).ToString());
        PlayerPrefs.SetString("Bbrazil", System.DateTime.Now.AddDays(-2).ToString());
        PlayerPrefs.SetString("Bbritain", System.DateTime.Now.AddDays(-2).ToString());
        PlayerPrefs.SetString("Bindia", System.DateTime.Now.AddDays(-2).ToString());

        PlayerPrefs.SetString("Gjapan", System.DateTime.Now.AddDays(-2).ToString());
        PlayerPrefs.SetString("Gchina", System.DateTime.Now.AddDays(-2).ToString());
        PlayerPrefs.SetString("Gspain", System.DateTime.Now.AddDays(-2).ToString());
        PlayerPrefs.SetString("Gbrazil", System.DateTime.Now.AddDays(-2).ToString());
        PlayerPrefs.SetString("Gbritain", System.DateTime.Now.AddDays(-2).ToString());
        PlayerPrefs.SetString("Gindia", System.DateTime.Now.AddDays(-2).ToString());
    }

    public void SetAllContinentLock() {
        // Writes the same two-day-old stamp for each of the three continent keys.
        PlayerPrefs.SetString("northamerica", System.DateTime.Now.AddDays(-2).ToString());
        PlayerPrefs.SetString("africa", System.DateTime.Now.AddDays(-2).ToString());
        PlayerPrefs.SetString("europe", System.DateTime.Now.AddDays(-2).ToString());
    }
}
