/*
 * Fills the hair panel's buttons with click handlers that dress a character in a chosen hairstyle.
 * Start reads the gender from the text of a sibling named gender and builds a ResourceManager
 * rooted at that gender's hair folder. Each button gets a handler that loads one texture and hands
 * it to the DressUpPerson on dresstarget, three parents up. Before each load, ClearTexure requests
 * an ad and unloads the texture kept in hairtex by the previous click.
 */
using UnityEngine;
using UnityEngine.UI;

public class HairContentBtnBind : MonoBehaviour
{
    /// <summary>
    /// Last hair texture loaded by any button, kept so the next click can unload it; null until the
    /// first click.
    /// </summary>
    Texture2D hairtex;
    // Use this for initialization


    void Start()
    {
        // The gender is read once here; editing the text later does not rewire the buttons or
        // change the folder.
        var gender = transform.parent.transform.Find("gender").GetComponent<Text>().text;
        // Each handler captures this one instance, so every click loads from the same folder
        // prefix.
        ResourceManager HairRM = new ResourceManager(GetDownLoadTexPath(gender));
        // Boys get six buttons, btn_hair1 to btn_hair6, and girls get eleven, btn_hair1 to
        // btn_hair11; any other gender text adds no listeners. Because transform.Find returns null
        // for a missing child, a panel lacking one of these buttons makes Start throw at
        // GetComponent and leaves the later buttons unwired.
        if (gender == "boy")
        {
            // 男生头发
            transform.Find("btn_hair1").GetComponent<Button>().onClick.AddListener(() =>
            {
                // Unloading comes before loading, so the old texture is released while the field
                // still refers to it; the assignment below then overwrites the field.
                ClearTexure();
                // The name is appended to the folder prefix; for example, boyhair_3 becomes
                // Texture/DressUp/DressPart/Hair/boy/boyhair_3 under a Resources folder.
                hairtex = HairRM.LoadTexture("boyhair_1");
                // Going up transform.parent three times reaches the ancestor holding dresstarget,
                // so moving this panel in the hierarchy breaks the lookup.
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Sethair(hairtex);
            });

            transform.Find("btn_hair2").GetComponent<Button>().onClick.AddListener(() =>
            {
                ClearTexure();
                hairtex = HairRM.LoadTexture("boyhair_2");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Sethair(hairtex);
            });


            transform.Find("btn_hair3").GetComponent<Button>().onClick.AddListener(() =>
            {
                ClearTexure();
                hairtex = HairRM.LoadTexture("boyhair_3");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Sethair(hairtex);
            });


            transform.Find("btn_hair4").GetComponent<Button>().onClick.AddListener(() =>
            {
                ClearTexure();
                hairtex = HairRM.LoadTexture("boyhair_4");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Sethair(hairtex);
            });


            transform.Find("btn_hair5").GetComponent<Button>().onClick.AddListener(() =>
            {
                ClearTexure();
                hairtex = HairRM.LoadTexture("boyhair_5");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Sethair(hairtex);
            });

            transform.Find("btn_hair6").GetComponent<Button>().onClick.AddListener(() =>
            {
                ClearTexure();
                hairtex = HairRM.LoadTexture("boyhair_6");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Sethair(hairtex);
            });

        }
        else if (gender == "girl")
        {
            //  女生头发
            transform.Find("btn_hair1").GetComponent<Button>().onClick.AddListener(() =>
            {
                ClearTexure();
                hairtex = HairRM.LoadTexture("girlhair_1");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Sethair(hairtex);
            });



            transform.Find("btn_hair2").GetComponent<Button>().onClick.AddListener(() =>
            {
                ClearTexure();
                hairtex = HairRM.LoadTexture("girlhair_2");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Sethair(hairtex);
            });


            transform.Find("btn_hair3").GetComponent<Button>().onClick.AddListener(() =>
            {
                ClearTexure();
                hairtex = HairRM.LoadTexture("girlhair_3");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Sethair(hairtex);
            });


            transform.Find("btn_hair4").GetComponent<Button>().onClick.AddListener(() =>
            {
                ClearTexure();
                hairtex = HairRM.LoadTexture("girlhair_4");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Sethair(hairtex);
            });


            transform.Find("btn_hair5").GetComponent<Button>().onClick.AddListener(() =>
            {
                ClearTexure();
                hairtex = HairRM.LoadTexture("girlhair_5");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Sethair(hairtex);
            });


            transform.Find("btn_hair6").GetComponent<Button>().onClick.AddListener(() =>
            {
                ClearTexure();
                hairtex = HairRM.LoadTexture("girlhair_6");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Sethair(hairtex);
            });


            transform.Find("btn_hair7").GetComponent<Button>().onClick.AddListener(() =>
            {
                ClearTexure();
                hairtex = HairRM.LoadTexture("girlhair_7");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Sethair(hairtex);
            });

            transform.Find("btn_hair8").GetComponent<Button>().onClick.AddListener(() =>
            {
                ClearTexure();
                hairtex = HairRM.LoadTexture("girlhair_8");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Sethair(hairtex);
            });

            transform.Find("btn_hair9").GetComponent<Button>().onClick.AddListener(() =>
            {
                ClearTexure();
                hairtex = HairRM.LoadTexture("girlhair_9");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Sethair(hairtex);
            });

            transform.Find("btn_hair10").GetComponent<Button>().onClick.AddListener(() =>
            {
                ClearTexure();
                hairtex = HairRM.LoadTexture("girlhair_10");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Sethair(hairtex);
            });

            transform.Find("btn_hair11").GetComponent<Button>().onClick.AddListener(() =>
            {
                ClearTexure();
                hairtex = HairRM.LoadTexture("girlhair_11");
                transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().Sethair(hairtex);
            });
        }

    }


    void ClearTexure()
    {
        // Runs on every hair click, so each choice requests an ad before the texture is swapped.
        GameData.Instance.GetShowDressAD();
        // Skipped on the first click, when nothing has been loaded yet.
        if (hairtex != null)
        {
            Resources.UnloadAsset(hairtex);
        }
    }

    /// <summary>
    /// The returned prefix ends in a slash because ResourceManager joins it to the file name with
    /// no separator.
    /// </summary>
    string GetDownLoadTexPath(string gender)
    {
        if (gender == "boy")
        {
            return "Texture/DressUp/DressPart/Hair/boy/";
        }
        else if (gender == "girl")
        {
            return "Texture/DressUp/DressPart/Hair/girl/";
        }

        // For any other gender the prefix is empty, but Start wires no buttons in that case, so
        // this prefix is never used for loading.
        return string.Empty;
    }
}
