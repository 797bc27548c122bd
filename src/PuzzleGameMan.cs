/*
 * Chooses the picture the jigsaw uses for a country and opens the koala page for it. Repeated
 * calls for the same country cycle through its loaded textures; a new country unloads the old set
 * and loads every texture in its folder.
 */
using System.Collections.Generic;
using UnityEngine;

public class PuzzleGameMan : MonoBehaviour
{
    private int currentNum;
    private string texLoadpath = "Texture/PuzzleGame/Attractions/";
    private List<Texture2D> texs = new List<Texture2D>();
    private string currentCountry = string.Empty;
    public void GenerateImageShapes(string countryname)
    {
        if (currentCountry == countryname)
        {
            // Wraps around: with 3 textures, index 2 goes back to 0.
            currentNum = (currentNum + 1) % texs.Count;
            transform.Find("PuzzleGame").GetComponent<PuzzleGameCon>().GenerateShapeObj(texs[currentNum]);
        }
        else
        {
            if (texs.Count != 0)
            {
                for (int i = 0; i < texs.Count; i++)
                {
                    Resources.UnloadAsset(texs[i]);
                }
                texs.Clear();
            }
            currentCountry = countryname;
            currentNum = 0;
            // The folder needs at least one texture, since index 0 is read right after loading.
            Object[] objs = Resources.LoadAll(texLoadpath + countryname, typeof(Texture2D));
            for (int i = 0; i < objs.Length; i++)
            {
                texs.Add(objs[i] as Texture2D);
            }
            transform.Find("PuzzleGame").GetComponent<PuzzleGameCon>().GenerateShapeObj(texs[currentNum]);
        }
        // The page argument is the country name plus the index; "abc" with index 1 gives "abc1".
        string countryresult = countryname + currentNum;

        KoalaAnimationMan.instance.SetCurrentShow("attractions");
        TinyTeam.UI.TTUIPage.ShowPage<UI_koalapage>(countryresult);
    }
}
