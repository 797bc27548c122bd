/*
 * Holds the game's active language as a lazily created singleton. The first access to instance
 * reads two JSON text assets, one for general text and one for UI text. It then picks a language
 * from the device's system language and also sets the voice path on AudioManager. Callers read the
 * chosen blocks, font, Arabic flag and language name through the getters, or switch language later
 * with setLangeuage. Both files are indexed as Language[0][name][0], so each language is a single
 * object mapping keys to text.
 */
using UnityEngine;
using LitJson;

public class LanguageManager {

    /// <summary>
    /// Holds the name passed to setLangeuage, such as SimplifiedChinese, not the JSON key it maps
    /// to; it stays empty until that method runs.
    /// </summary>
    private string CurrentLanguageName = string.Empty;
    /// <summary>
    /// Block of the general language file for the chosen language; LoadLanguage first points it at
    /// the UI file's Simplified Chinese block until setLangeuage replaces it.
    /// </summary>
    private JsonData currentLanguage;
    private JsonData jd;
    private Font CurrentFont;

    /// <summary>
    /// Whole parsed UI language file, kept so GetChineseStr and GetEnglishStr can read fixed
    /// languages whatever the current one is.
    /// </summary>
    private JsonData UIjd;
    private JsonData currentUILanguage;

    private static LanguageManager _instance;
    /// <summary>
    /// Whether the current language is Arabic.
    /// </summary>
    private bool isArabic;

    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static LanguageManager instance {
        get {
            // Loading runs inside the getter, so the first caller pays for reading both files, and
            // LoadLanguage in turn reaches AudioManager.instance.
            if (_instance == null) {
                _instance = new LanguageManager();
                _instance.LoadLanguage();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Loads the language.
    /// </summary>
    public void LoadLanguage() {

        jd = JsonMapper.ToObject(Resources.Load<TextAsset>("Language/Language").text);
        UIjd = JsonMapper.ToObject (Resources.Load<TextAsset>("Language/UI_Language").text);
        // Gives both blocks a starting value from the UI file's Simplified Chinese entry;
        // SetInitializeLanguage then overwrites them for the detected language.
        currentUILanguage = currentLanguage=UIjd ["Language"] [0] ["Simplified Chinese"] [0];
        // Must come after both files are parsed, since setLangeuage indexes jd and UIjd.
        SetInitializeLanguage();
    }

    /// <summary>
    /// Sets the language for the specified country.
    /// </summary>
    /// <param name="country">Country.</param>
    public void setLangeuage(string country) {
        // Stored before the switch, so an unrecognized name is still recorded even though the
        // default case keeps the previous text blocks and font.
        CurrentLanguageName = country;
        // Each case maps a caller name to a JSON key, which can differ: SimplifiedChinese reads
        // the key Simplified Chinese. Only English, Arabic, Russian, Japanese and
        // SimplifiedChinese load a font of their own; French, Deutsch, Spanish, Italian and
        // TraditionalChinese reuse Font/English.
        switch (country) {
            //英语 
            case "English":
                currentLanguage = jd["Language"][0]["English"][0];
                currentUILanguage = UIjd ["Language"] [0] ["English"] [0];
            // Resources.Load returns null when no asset exists at that path, and the as cast gives
            // null for a non-Font asset, so GetFont can return null.
            CurrentFont= Resources.Load("Font/English") as Font;
                break;
            //阿拉伯语
            case "Arabic":
                currentLanguage = jd["Language"][0]["Arabic"][0];
                currentUILanguage = UIjd ["Language"] [0] ["Arabic"] [0];
            CurrentFont= Resources.Load("Font/Arabic") as Font;
                break;
            //法语
            case "French":
                currentLanguage = jd["Language"][0]["French"][0];
                currentUILanguage = UIjd ["Language"] [0] ["French"] [0];
            CurrentFont= Resources.Load("Font/English") as Font;
                break;
            case "Deutsch":
                currentLanguage = jd["Language"][0]["Deutsch"][0];
                currentUILanguage = UIjd ["Language"] [0] ["Deutsch"] [0];
            CurrentFont= Resources.Load("Font/English") as Font;
                break;
            case "Spanish":
                currentLanguage = jd["Language"][0]["Spanish"][0];
                currentUILanguage = UIjd ["Language"] [0] ["Spanish"] [0];
            CurrentFont= Resources.Load("Font/English") as Font;
                break;
            case "Russian":
                currentLanguage = jd["Language"][0]["Russian"][0];
                currentUILanguage = UIjd ["Language"] [0] ["Russian"] [0];
            CurrentFont= Resources.Load("Font/Russian") as Font;
                break;
            case "Italian":
                currentLanguage = jd["Language"][0]["Italian"][0];
                currentUILanguage = UIjd ["Language"] [0] ["Italian"] [0];
            CurrentFont= Resources.Load("Font/English") as Font;
                break;
            case "Japanese":
                currentLanguage = jd["Language"][0]["Japanese"][0];
                currentUILanguage = UIjd ["Language"] [0] ["Japanese"] [0];
			    CurrentFont= Resources.Load("Font/Japanese") as Font;
                break;
            case "SimplifiedChinese":
                currentLanguage = jd["Language"][0]["Simplified Chinese"][0];
                currentUILanguage = UIjd ["Language"] [0] ["Simplified Chinese"] [0];
			    CurrentFont= Resources.Load("Font/SimplifiedChinese") as Font;
                break;
            case "TraditionalChinese":
                currentLanguage = jd["Language"][0]["Traditional Chinese"][0];
                currentUILanguage = UIjd ["Language"] [0] ["Traditional Chinese"] [0];
			CurrentFont= Resources.Load("Font/English") as Font;
			break;
            default:
                break;
        }
        // Compared on the raw name after the switch, so only the exact string Arabic sets the
        // flag; any other name, recognized or not, clears it.
        if (country == "Arabic") {
            isArabic = true;
        } else {
            isArabic = false;
        }
    }

/// <summary>
/// Sets the initialize language.
/// </summary>
    void SetInitializeLanguage() {
        // Maps Unity's SystemLanguage enum name to a text language and a voice path. Voice uses
        // only the English and SimplifiedChinese paths here. For example, German gives the Deutsch
        // text block, the English font and the English voice path, while Korean or any unlisted
        // language falls back to English for both.
        switch (Application.systemLanguage.ToString())
        {
            case "English":
                setLangeuage("English");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "ChineseSimplified":
                setLangeuage("SimplifiedChinese");
                AudioManager.instance.SetVoiceLoadPath("SimplifiedChinese");
                break;
            case "ChineseTraditional":
                setLangeuage("TraditionalChinese");
                // Traditional Chinese text is paired with the Simplified Chinese voice path.
                AudioManager.instance.SetVoiceLoadPath("SimplifiedChinese");
                break;
            case "Korean":
                setLangeuage("English");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Arabic":
                setLangeuage("Arabic");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "French":
                setLangeuage("French");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "German":
                setLangeuage("Deutsch");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Spanish":
                setLangeuage("Spanish");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Russian":
                setLangeuage("Russian");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Italian":
                setLangeuage("Italian");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Japanese":
                setLangeuage("Japanese");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            default:
                setLangeuage("English");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
        }
	}
/// <summary>
/// Gets the language.
/// </summary>
/// <returns>The language.</returns>
	public JsonData GetLanguage() {
		// Returns the block set by the last recognized setLangeuage call.
		return currentLanguage;
	}
/// <summary>
/// Gets the font.
/// </summary>
/// <returns>The font.</returns>
	public Font GetFont() {
		return CurrentFont;
	}
/// <summary>
/// Gets whether the current language is Arabic.
/// </summary>
/// <returns>True for Arabic.</returns>
    public bool GetisArabic() {
        return isArabic;
    }

    public JsonData GetUILanguage() {
        return currentUILanguage;
    }
		
	public string GetLanguageName(){
		return CurrentLanguageName;
	}
    public string GetChineseStr(string tempkey) {

        // Reads the Simplified Chinese UI block directly, whatever the current language is; the
        // key must exist in that block.
        return UIjd ["Language"] [0] ["Simplified Chinese"] [0] [tempkey].ToString ();
    }

    public string GetEnglishStr(string tempkey) {
        return UIjd ["Language"] [0] ["English"] [0] [tempkey].ToString ();
    }
		
	public string GetTargetStr(string key) {
		// Looks the key up in the current UI block, so the result follows the last recognized
		// setLangeuage call.
		return currentUILanguage [key].ToString ();
	}
}
