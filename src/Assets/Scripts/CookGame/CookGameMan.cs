/*
 * Swaps the cooking scene for a given name: the child made for the previous name is destroyed and
 * unused assets unloaded, then that name's prefab is instantiated under this object, named after
 * it so the next call finds it, reset to unit scale at the origin, and the koala page is shown.
 */
using UnityEngine;

public class CookGameMan : MonoBehaviour
{
    private string tcookgameLoadpath = "Texture/CookGame/CookPrefab/";
    private string currentCountry = string.Empty;
    public void GenerateCookGames(string countryname)
    {
        if(currentCountry != string.Empty)
        {
            Destroy(transform.Find(currentCountry).gameObject);
            Resources.UnloadUnusedAssets();
        }
        GameObject cookgamePrefab = Resources.Load(tcookgameLoadpath+countryname) as GameObject;
        cookgamePrefab = Instantiate(cookgamePrefab);
        cookgamePrefab.name = countryname;
        cookgamePrefab.transform.SetParent(transform);
        cookgamePrefab.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
        cookgamePrefab.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0,0,0);
        currentCountry = countryname;
        transform.Find("eat_bg").gameObject.SetActive(false);
        KoalaAnimationMan.instance.SetCurrentShow("food");
        TinyTeam.UI.TTUIPage.ShowPage<UI_koalapage>(countryname);

    }

}
