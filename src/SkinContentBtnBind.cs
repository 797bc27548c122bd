/*
 * Wires the skin panel's four colour buttons (black, brown, white and yellow) to recolour the
 * character on dresstarget. As with hair, Start reads the gender from a sibling text and picks
 * that gender's skin folder. Each click unloads the previous skin texture, loads the named one,
 * passes it to DressUpPerson.SetSkinColor and sets the white-skin flag. Unlike the hair panel, no
 * ad is requested here.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinContentBtnBind : MonoBehaviour
{
    Texture2D skintex;

    void Start()
    {
        // Cleared at start so the first click has nothing to unload.
        skintex = null;
        var gender = transform.parent.transform.Find("gender").GetComponent<Text>().text;
        ResourceManager SkinRM = new ResourceManager(GetDownLoadTexPath(gender));
   
        transform.Find("btn_black").GetComponent<Button>().onClick.AddListener(() =>
        {
            ClearTexure();
            skintex = SkinRM.LoadTexture("black");
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetSkinColor(skintex);
            // SetIsWhiteSkin receives false for black and brown and true for white and yellow.
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetIsWhiteSkin(false);
        });

        transform.Find("btn_brown").GetComponent<Button>().onClick.AddListener(() =>
        {
            ClearTexure();
            skintex = SkinRM.LoadTexture("brown");
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetSkinColor(skintex);
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetIsWhiteSkin(false);

        });

        transform.Find("btn_white").GetComponent<Button>().onClick.AddListener(() =>
        {
            ClearTexure();
            skintex = SkinRM.LoadTexture("white");
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetSkinColor(skintex);
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetIsWhiteSkin(true); 
        });

        transform.Find("btn_yellow").GetComponent<Button>().onClick.AddListener(() =>
        {
            ClearTexure();
            skintex = SkinRM.LoadTexture("yellow");
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetSkinColor(skintex);
            transform.parent.transform.parent.transform.parent.transform.Find("dresstarget").GetComponent<DressUpPerson>().SetIsWhiteSkin(true);
        });


    }

    string GetDownLoadTexPath(string gender)
    {
        if (gender == "boy")
        {
            return "Texture/DressUp/DressPart/Skin/boy/";
        }
        else if (gender == "girl")
        {
            return "Texture/DressUp/DressPart/Skin/girl/";
        }

        // With an unknown gender the buttons are still wired, so clicks load a texture named only
        // black, brown, white or yellow from the Resources root.
        return string.Empty;
    }

    void ClearTexure()
    {
        if (skintex != null)
        {
            Resources.UnloadAsset(skintex);
        }
    }

}
