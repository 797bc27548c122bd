/*
 * Wires the outfit buttons under this object to a dress-up figure, so that a click puts a clothing
 * texture on that figure. Start runs once. It reads a gender label from a sibling Text, builds one
 * ResourceManager for that gender's texture folder, and registers a click handler on each
 * btn_<name> child. Every handler captures that label and that shared manager. On a click, each
 * handler calls the ad hook. If the outfit is free or unlocked for the gender, the handler unloads
 * the previously applied texture, loads the new one, hands it to DressUpPerson.SetClothes and
 * calls Laugh. A locked outfit instead opens the unlock page and records the outfit key in
 * LevelManager.
 */
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Needs a fixed hierarchy: the parent holds a "gender" Text, this object holds the btn_ children,
/// and the object three levels up holds "dresstarget" with a DressUpPerson. If any name is missing,
/// Find returns null and the chained GetComponent throws a NullReferenceException. For the gender
/// label and the buttons that happens in Start; for dresstarget it happens on the click.
/// </summary>
public class ClothesContentBtnBind : MonoBehaviour
{
    /// <summary>
    /// The texture most recently applied by any button. All handlers share it, so clicking france
    /// and then italy unloads france just before italy loads. It stays null until the first load,
    /// and locked clicks leave it untouched.
    /// </summary>
    private Texture2D clothtex;
    // Use this for initialization
    void Start()
    {
        // Read only once. The handlers capture this local, so later edits to the label have no
        // effect on them. The comparisons below are exact and case-sensitive: "Boy" matches
        // neither "boy" nor "girl".
        string DressGender = transform.parent.transform.Find("gender").GetComponent<Text>().text;
        // With a label other than "boy" or "girl", the manager gets the empty string from
        // GetDownLoadTexPath. Ungated buttons still call LoadTexture through it. Buttons that
        // branch on gender do nothing past the ad hook.
        ResourceManager ClothRM = new ResourceManager(GetDownLoadTexPath(DressGender));
        // america is free for both genders. This handler and australia's unload the old texture
        // before the ad hook; every other handler calls the ad hook first.
        transform.Find("btn_america").GetComponent<Button>().onClick.AddListener(() =>
        {
            // The unload has to happen before clothtex is reassigned. Otherwise the old reference
            // is overwritten and that texture can no longer be handed to Resources.UnloadAsset
            // here.
            ClearTexure();
            // Runs on every click of this button, whatever the gender.
            GameData.Instance.GetShowDressAD();
            // ClothRM resolves the key against the gender folder it was built with in Start, so
            // boy and girl get different textures under the same key.
            clothtex = ClothRM.LoadTexture("america");
            // Three parent hops reach the ancestor that holds dresstarget. The lookup runs again
            // on each click and once more on the next line; it is not cached.
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
            // Called only after SetClothes, so the figure reacts once the new outfit is on.
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
        });
        // australia is free for both genders. The texture key is "australia", while the button
        // name keeps its own spelling.
        transform.Find("btn_austrillia").GetComponent<Button>().onClick.AddListener(() =>
        {
            ClearTexure();
            GameData.Instance.GetShowDressAD();
            clothtex = ClothRM.LoadTexture("australia");
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
        });
        // brazil is gated for both genders, and each gender is checked against its own unlock list
        // in LevelManager.
        transform.Find("btn_brazil").GetComponent<Button>().onClick.AddListener(() =>
        {
            // The ad hook comes before the lock check, so it also fires when the click only opens
            // the unlock page.
            GameData.Instance.GetShowDressAD();
            if (DressGender == "boy")
            {
                // When unlocked, this path matches an ungated button: unload, load, dress, laugh.
                if (LevelManager.instance.isBoyClothunLock("brazil"))
                {
                    ClearTexure();
                    clothtex = ClothRM.LoadTexture("brazil");
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
                }
                else
                {
                    // When locked, the figure keeps its current outfit and clothtex is not
                    // unloaded. The page is shown with the gender string as its argument.
                    TTUIPage.ShowPage<UI_unlockclothpage>("boy");
                    // Stores the outfit key after opening the page. It is the same key used for
                    // the lock check and for LoadTexture.
                    LevelManager.instance.SetCurrentunlockBoyCloth("brazil");

                }
            }
            else if (DressGender == "girl")
            {
                if (LevelManager.instance.isGirlClothunLock("brazil"))
                {
                    ClearTexure();
                    clothtex = ClothRM.LoadTexture("brazil");
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
                }
                else
                {
                    TTUIPage.ShowPage<UI_unlockclothpage>("girl");
                    // The girl branch records the key through the girl-specific setter, so a
                    // pending boy unlock is kept separate.
                    LevelManager.instance.SetCurrentunlockGirlCloth("brazil");

                }
            }

        });
        // britain is gated for both genders, in the same way as brazil.
        transform.Find("btn_britain").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            if (DressGender == "boy")
            {
                if (LevelManager.instance.isBoyClothunLock("britain"))
                {
                    ClearTexure();
                    clothtex = ClothRM.LoadTexture("britain");
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
                }
                else
                {
                    TTUIPage.ShowPage<UI_unlockclothpage>("boy");
                    LevelManager.instance.SetCurrentunlockBoyCloth("britain");

                }
            }
            else if (DressGender == "girl")
            {
                if (LevelManager.instance.isGirlClothunLock("britain"))
                {
                    ClearTexure();
                    clothtex = ClothRM.LoadTexture("britain");
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
                }
                else
                {
                    TTUIPage.ShowPage<UI_unlockclothpage>("girl");
                    LevelManager.instance.SetCurrentunlockGirlCloth("britain");

                }
            }
        });
        // canada is gated only for boys; for girls the outfit is applied without any unlock check.
        transform.Find("btn_canada").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            if (DressGender == "boy")
            {
                if (LevelManager.instance.isBoyClothunLock("canada"))
                {
                    ClearTexure();
                    clothtex = ClothRM.LoadTexture("canada");
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
                }
                else
                {
                    TTUIPage.ShowPage<UI_unlockclothpage>("boy");
                    LevelManager.instance.SetCurrentunlockBoyCloth("canada");

                }
            }
            else if (DressGender == "girl")
            {
                // The girl branch skips LevelManager completely, so girls get this outfit even
                // without an unlock.
                ClearTexure();
                clothtex = ClothRM.LoadTexture("canada");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
            }

        });
        // china is the reverse of canada: free for boys, gated for girls.
        transform.Find("btn_china").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            // The boy branch applies the outfit directly, with no unlock check.
            if (DressGender == "boy")
            {
                ClearTexure();
                clothtex = ClothRM.LoadTexture("china");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
            }
            else if (DressGender == "girl")
            {
                if (LevelManager.instance.isGirlClothunLock("china"))
                {
                    ClearTexure();
                    clothtex = ClothRM.LoadTexture("china");
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
                }
                else
                {
                    TTUIPage.ShowPage<UI_unlockclothpage>("girl");
                    LevelManager.instance.SetCurrentunlockGirlCloth("china");
                }
            }
        });
        // egypt is free for both genders: ad hook, unload, load, dress, laugh. The other ungated
        // handlers below follow this order.
        transform.Find("btn_egypt").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            ClearTexure();
            clothtex = ClothRM.LoadTexture("egypt");
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
        });
        // france is free for both genders.
        transform.Find("btn_france").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            ClearTexure();
            clothtex = ClothRM.LoadTexture("france");
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
        });
        // germany is free for both genders.
        transform.Find("btn_germany").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            ClearTexure();
            clothtex = ClothRM.LoadTexture("germany");
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
        });
        // greece is free for both genders.
        transform.Find("btn_greece").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            ClearTexure();
            clothtex = ClothRM.LoadTexture("greece");
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
        });
        // india is gated for both genders, each against its own unlock list.
        transform.Find("btn_india").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            if (DressGender == "boy")
            {
                if (LevelManager.instance.isBoyClothunLock("india"))
                {
                    ClearTexure();
                    clothtex = ClothRM.LoadTexture("india");
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
                }
                else
                {
                    // A locked boy click opens the page with "boy" and records "india" as the
                    // pending boy outfit.
                    TTUIPage.ShowPage<UI_unlockclothpage>("boy");
                    LevelManager.instance.SetCurrentunlockBoyCloth("india");

                }
            }
            else if (DressGender == "girl")
            {
                if (LevelManager.instance.isGirlClothunLock("india"))
                {
                    ClearTexure();
                    clothtex = ClothRM.LoadTexture("india");
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
                }
                else
                {
                    TTUIPage.ShowPage<UI_unlockclothpage>("girl");
                    LevelManager.instance.SetCurrentunlockGirlCloth("india");

                }
            }
        });
        // italy is free for both genders.
        transform.Find("btn_italy").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            ClearTexure();
            clothtex = ClothRM.LoadTexture("italy");
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
        });
        // japan is gated for both genders, in the same way as india.
        transform.Find("btn_japan").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            if (DressGender == "boy")
            {
                if (LevelManager.instance.isBoyClothunLock("japan"))
                {
                    ClearTexure();
                    clothtex = ClothRM.LoadTexture("japan");
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
                }
                else
                {
                    TTUIPage.ShowPage<UI_unlockclothpage>("boy");
                    LevelManager.instance.SetCurrentunlockBoyCloth("japan");

                }
            }
            else if (DressGender == "girl")
            {
                if (LevelManager.instance.isGirlClothunLock("japan"))
                {
                    ClearTexure();
                    clothtex = ClothRM.LoadTexture("japan");
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
                }
                else
                {
                    TTUIPage.ShowPage<UI_unlockclothpage>("girl");
                    LevelManager.instance.SetCurrentunlockGirlCloth("japan");

                }
            }
        });
        // kenya is free for both genders.
        transform.Find("btn_kenya").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            ClearTexure();
            clothtex = ClothRM.LoadTexture("kenya");
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
        });
        // mexico is gated only for boys, in the same way as canada.
        transform.Find("btn_mexico").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            if (DressGender == "boy")
            {
                if (LevelManager.instance.isBoyClothunLock("mexico"))
                {
                    ClearTexure();
                    clothtex = ClothRM.LoadTexture("mexico");
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
                }
                else
                {
                    TTUIPage.ShowPage<UI_unlockclothpage>("boy");
                    LevelManager.instance.SetCurrentunlockBoyCloth("mexico");

                }
            }
            else if (DressGender == "girl")
            {
                // The girl branch has no unlock check.
                ClearTexure();
                clothtex = ClothRM.LoadTexture("mexico");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
            }
        });
        // netherlands is free for both genders.
        transform.Find("btn_netherlands").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            ClearTexure();
            clothtex = ClothRM.LoadTexture("netherlands");
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
        });
        // newzealand is free for both genders. Its key matches the button suffix exactly.
        transform.Find("btn_newzealand").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            ClearTexure();
            clothtex = ClothRM.LoadTexture("newzealand");
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
        });
        // peru is free for both genders.
        transform.Find("btn_peru").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            ClearTexure();
            clothtex = ClothRM.LoadTexture("peru");
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
        });
        // russia is free for both genders.
        transform.Find("btn_russia").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            ClearTexure();
            clothtex = ClothRM.LoadTexture("russia");
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
        });
        // southafrica is free for both genders.
        transform.Find("btn_southafrica").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            ClearTexure();
            clothtex = ClothRM.LoadTexture("southafrica");
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
        });
        // spain is gated only for girls, in the same way as china.
        transform.Find("btn_spain").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            if (DressGender == "boy")
            {
                // The boy branch applies the outfit directly.
                ClearTexure();
                clothtex = ClothRM.LoadTexture("spain");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
            }
            else if (DressGender == "girl")
            {
                if (LevelManager.instance.isGirlClothunLock("spain"))
                {
                    ClearTexure();
                    clothtex = ClothRM.LoadTexture("spain");
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
                    transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
                }
                else
                {
                    TTUIPage.ShowPage<UI_unlockclothpage>("girl");
                    LevelManager.instance.SetCurrentunlockGirlCloth("spain");

                }
            }


        });
        // thailand is free for both genders.
        transform.Find("btn_thailand").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            ClearTexure();
            clothtex = ClothRM.LoadTexture("thailand");
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
        });
        // finland is free for both genders.
        transform.Find("btn_finland").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            ClearTexure();
            clothtex = ClothRM.LoadTexture("finland");
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetClothes(clothtex);
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Laugh();
        });
    }
    /// <summary>
    /// Frees the texture held in clothtex with Resources.UnloadAsset. Before the first load the
    /// field is null and nothing happens. The field keeps its reference after the unload, and each
    /// caller overwrites it on the very next line.
    /// </summary>
    private void ClearTexure()
    {
        // Guards the first click, when no texture has been loaded yet.
        if(clothtex != null)
        {
            // Every caller unloads only right before assigning a replacement, so one texture is
            // held at a time through this field.
            Resources.UnloadAsset(clothtex);
        }

    }

    //获得下载贴图的地址
    private string GetDownLoadTexPath(string gender)
    {
        // Maps the label to a folder by exact string match; "boy" gives the boy clothes folder.
        if(gender == "boy")
        {
            return "Texture/DressUp/DressPart/Clothes/boy/";
        }
        else if(gender == "girl")
        {
            // "girl" gives the parallel girl folder, so the same texture key resolves to a
            // different asset.
            return "Texture/DressUp/DressPart/Clothes/girl/";
        }
        // Any other label, including a differently cased one, gives string.Empty. Start passes it
        // to ResourceManager without checking it.
        return string.Empty;
    }
}
