/*
 * Supplies sprites for the country puzzle's two pieces by picking random indices 0 to 4 and
 * loading the matching background, shape and mask textures from three folders. GetCapitalbgShape
 * and GetPersonbgShape choose the indices. They must run before the shape, mask and bounds
 * getters, which reuse CapitalNum and PersonNum. Each getter unloads the texture it loaded last
 * time before loading the next, and Awake publishes the instance.
 */
using UnityEngine;

public class GenerateShapes : MonoBehaviour
{
    public static GenerateShapes instance;
    private string shapepath = "Texture/FlagGame/shape/";
    private string bgshapepath = "Texture/FlagGame/bgshape/";
    private string maskshapepath = "Texture/FlagGame/mask/";
    int CapitalNum, PersonNum;
    Texture2D capitalTex;
    Texture2D personTex;
    Texture2D capitalshapeTex;
    Texture2D personshapeTex;
    Texture2D capitalMaskTex;
    Texture2D personMaskTex;
    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Picks a capital index different from the previous one; because CapitalNum starts at 0, the
    /// first call never picks 0. Example: with a previous index of 3, rolls of 3 then 1 give 1.
    /// </summary>
    public Sprite GetCapitalbgShape()
    {
        int lastCapitalNum = CapitalNum;
        CapitalNum = Random.Range(0, 5);
        while (lastCapitalNum == CapitalNum)
        {
            CapitalNum = Random.Range(0, 5);
        }
        ClearTexture(capitalTex);
        capitalTex = Resources.Load(bgshapepath + CapitalNum) as Texture2D;
        return Sprite.Create(capitalTex, new Rect(0, 0, capitalTex.width, capitalTex.height), new Vector2(0.5f, 0.5f));
    }
    public Sprite GetPersonbgShape()
    {
        int lastPersonNum = PersonNum;
        PersonNum = Random.Range(0, 5);
        // The person index must differ from the current capital index and from the previous person
        // index. This excludes one or two of the five values, so the loop always ends.
        while (CapitalNum == PersonNum || lastPersonNum == PersonNum)
        {
            PersonNum = Random.Range(0, 5);
        }
        ClearTexture(personTex);
        personTex = Resources.Load(bgshapepath + PersonNum) as Texture2D;
        return Sprite.Create(personTex, new Rect(0, 0, personTex.width, personTex.height), new Vector2(0.5f, 0.5f));
    }

    public Sprite GetCapitalShape()
    {
        ClearTexture(capitalshapeTex);
        capitalshapeTex = Resources.Load(shapepath + CapitalNum) as Texture2D;
        return Sprite.Create(capitalshapeTex, new Rect(0, 0, capitalshapeTex.width, capitalshapeTex.height), new Vector2(0.5f, 0.5f));

    }
    public Sprite GetPersonShape()
    {
        ClearTexture(personshapeTex);
        personshapeTex = Resources.Load(shapepath + PersonNum) as Texture2D;
        return Sprite.Create(personshapeTex, new Rect(0, 0, personshapeTex.width, personshapeTex.height), new Vector2(0.5f, 0.5f));
    }

    public Sprite GetCapitalmaskShape()
    {
        ClearTexture(capitalMaskTex);
        capitalMaskTex = Resources.Load(maskshapepath + CapitalNum) as Texture2D;
        return Sprite.Create(capitalMaskTex, new Rect(0, 0, capitalMaskTex.width, capitalMaskTex.height), new Vector2(0.5f, 0.5f));
    }
    public Sprite GetPersonmaskShape()
    {
        ClearTexture(personMaskTex);
        personMaskTex = Resources.Load(maskshapepath + PersonNum) as Texture2D;
        return Sprite.Create(personMaskTex, new Rect(0, 0, personMaskTex.width, personMaskTex.height), new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// Reads the texture loaded by GetCapitalShape; capitalshapeTex is null until that has run.
    /// </summary>
    public Vector2 GetCapitalBounds()
    {
        return new Vector2(capitalshapeTex.width, capitalshapeTex.height);
    }
    public Vector2 GetPersonBounds()
    {
        return new Vector2(personshapeTex.width, personshapeTex.height);
    }

    void ClearTexture(Texture2D tex)
    {
        if (tex != null)
        {
            Resources.UnloadAsset(tex);
        }
    }
}
