/*
 * Wires the eye-colour buttons under this object. Each click calls
 * GameData.Instance.GetShowDressAD and unloads the eye texture loaded by the previous click. It
 * then loads a new texture by name through a ResourceManager built with the gender folder and
 * hands it to the DressUpPerson on the dresstarget object three levels up.
 */
using UnityEngine;

public class EyeContentBtnBind : MonoBehaviour
{
    /// <summary>
    /// Last texture loaded by a button, kept so the next click can unload it.
    /// </summary>
    Texture2D Eyestex;
    // Use this for initialization
    void Start()
    {
        string gender = transform.parent.transform.Find("gender").GetComponent<UnityEngine.UI.Text>().text;
        // The folder is fixed when Start runs, so changing the gender label later does not change
        // where these buttons load from.
        ResourceManager EyesRM = new ResourceManager(GetDownLoadTexPath(gender));

        transform.Find("btn_blue").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=>
        {
            GameData.Instance.GetShowDressAD();
            ClearTexure();
            Eyestex = EyesRM.LoadTexture("eyes_blue");
            transform.parent.parent.parent.Find("dresstarget").GetComponent<DressUpPerson>().SetEyesColor(Eyestex);
        }
        );

        transform.Find("btn_brown").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            ClearTexure();
            Eyestex = EyesRM.LoadTexture("eyes_brown");
            transform.parent.parent.parent.Find("dresstarget").GetComponent<DressUpPerson>().SetEyesColor(Eyestex);
        }
        );

        transform.Find("btn_green").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            ClearTexure();
            Eyestex = EyesRM.LoadTexture("eyes_green");
            transform.parent.parent.parent.Find("dresstarget").GetComponent<DressUpPerson>().SetEyesColor(Eyestex);
        }
        );

        transform.Find("btn_gray").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            ClearTexure();
            // The resource name is spelled eyes_grey even though the button is btn_gray; it must
            // match the asset's file name.
            Eyestex = EyesRM.LoadTexture("eyes_grey");
            transform.parent.parent.parent.Find("dresstarget").GetComponent<DressUpPerson>().SetEyesColor(Eyestex);
        }
        );

        transform.Find("btn_lightbrown").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            ClearTexure();
            Eyestex = EyesRM.LoadTexture("eyes_lightbrown");
            transform.parent.parent.parent.Find("dresstarget").GetComponent<DressUpPerson>().SetEyesColor(Eyestex);
        }
        );

        transform.Find("btn_yellow").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowDressAD();
            ClearTexure();
            Eyestex = EyesRM.LoadTexture("eyes_yellow");
            transform.parent.parent.parent.Find("dresstarget").GetComponent<DressUpPerson>().SetEyesColor(Eyestex);
        }
        );
    }
    void ClearTexure()
    {
        if (Eyestex != null)
        {
            Resources.UnloadAsset(Eyestex);
        }
    }
    /// <summary>
    /// Only the exact labels boy and girl map to a folder; anything else, including a different
    /// letter case, returns an empty string.
    /// </summary>
    private string GetDownLoadTexPath(string gender)
    {
        if (gender == "boy")
        {
            return "Texture/DressUp/DressPart/Eyes/boy/";
        }
        else if (gender == "girl")
        {
            return "Texture/DressUp/DressPart/Eyes/girl/";
        }
        return string.Empty;
    }
}
