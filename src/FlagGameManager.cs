/*
 * Runs a country puzzle in which the player drags a capital piece and a person piece onto outlines
 * inside the current country prefab. GenerateCountry swaps in the prefab and, on a first play,
 * starts a looping pointer hint. Update drags any object tagged Capital that is under the mouse
 * and clears the hint on the first hold. On every release it asks the prefab's CountryShapeCon
 * whether each piece lies within distance. A capital match fades its outline and attaches a
 * DragonBones armature to the flagpole; a person match fades and refills its image. Both paths
 * share the two success flags, and whichever completion callback sees both set opens the ending
 * page.
 */
using DG.Tweening;
using DragonBones;
using TinyTeam.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlagGameManager : MonoBehaviour
{
    private Texture2D tex;
    private bool movecapitalSucceed;
    private bool movepersonSucceed;
    /// <summary>
    /// Name of the instantiated prefab, which GenerateCountry also gives the object, so
    /// transform.Find(currentCountry) reaches it; empty until the first GenerateCountry call.
    /// </summary>
    private string currentCountry = string.Empty;
    private string countryPrefabpath = "Texture/FlagGame/CountryPrefab/";
    /// <summary>
    /// Tolerance passed to both CheckCapitalSucceed and CheckPersonSucceed on each release.
    /// </summary>
    private int distance = 40;
    private string CountryFlagPath = "Texture/FlagGame/flag/";
    /// <summary>
    /// Rebuilt from the factory's freshly loaded data on each capital success.
    /// </summary>
    private UnityArmatureComponent _mechaArmatureComp;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A press only plays the click sound; the held branch below does the moving.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);//鼠标射线检测，移动物体
            if (hit.collider != null)
            {
                switch (hit.collider.gameObject.tag)
                {
                    case "Capital":
                        {
                            AudioManager.instance.PlayButtonSound();
                            break;
                        }
                }

            }
        }
        if (Input.GetMouseButton(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);//鼠标射线检测，移动物体
            if (hit.collider != null)
            {
                switch (hit.collider.gameObject.tag)
                {
                    case "Capital":
                        {
                            Vector2 pos = Vector2.zero;
                            // Converts the mouse into the local space of the piece's parent rect,
                            // so assigning anchoredPosition keeps the piece under the cursor.
                            RectTransformUtility.ScreenPointToLocalPointInRectangle(hit.collider.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out pos);
                            hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = pos;
                            break;
                        }
                }
            }
            // An empty FirstGame key marks a first play. The first hold writes the key, stops the
            // pointer tween and hides the hint and both BackButtonImageCon masks, so this runs
            // only while the key is unset.
            if (PlayerPrefs.GetString("FirstGame") == string.Empty)
            {
                PlayerPrefs.SetString("FirstGame", "False");
                transform.Find("point").GetComponent<RectTransform>().DOKill();
                transform.Find("point").gameObject.SetActive(false);
                BackButtonImageCon.instance.ShowDressButtonMask(false);
                BackButtonImageCon.instance.ShowMask(false);
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            // Both checks run on every release, not only after a drag, and each success path is
            // taken whenever its check reports true.
            if (transform.Find(currentCountry).GetComponent<CountryShapeCon>().CheckCapitalSucceed(distance))
            {
                movecapitalSucceed = true;
                // The return button is hidden as soon as the second of the two pieces succeeds,
                // whichever piece that is.
                if (movepersonSucceed)
                {
                    transform.parent.transform.Find("btn_return").gameObject.SetActive(false);
                }
                AudioManager.instance.PlayOtherSound("rightpuzzle");
                // Clears the factory's cached data, then loads the armature data and texture atlas
                // again before building.
                UnityFactory.factory.Clear(true);
                transform.Find(currentCountry + "/capital_partical").gameObject.SetActive(true);
                UnityFactory.factory.LoadDragonBonesData("DragonBones/FlagAnimation/germany/NewProject_2_ske");
                UnityFactory.factory.LoadTextureAtlasData("DragonBones/FlagAnimation/germany/NewProject_2_tex");
                _mechaArmatureComp = UnityFactory.factory.BuildArmatureComponent("Armature");
                // Untagging takes this piece out of the drag switch above, which only moves
                // objects tagged Capital.
                transform.Find(currentCountry + "/fill_capital_bg").tag = "Untagged";
                // With the Mask off, the fill image is no longer clipped to the mask shape while
                // it fades.
                transform.Find(currentCountry + "/fill_capital_bg/fill_mask").GetComponent<UnityEngine.UI.Mask>().enabled = false;
                transform.Find(currentCountry + "/bg_capital").GetComponent<UnityEngine.UI.Image>().DOFade(0.01f, 2);
                transform.Find(currentCountry + "/fill_capital_bg").GetComponent<UnityEngine.UI.Image>().DOFade(0.01f, 2);
                transform.Find(currentCountry + "/fill_capital_bg/fill_mask").GetComponent<UnityEngine.UI.Image>().DOFade(0.01f, 2);
                // Only this one-second fade has a callback, so the flag is set up before the
                // two-second fades end.
                transform.Find(currentCountry + "/fill_capital_bg/fill_mask/fill_capital").GetComponent<UnityEngine.UI.Image>().DOFade(0.01f, 1).OnComplete(() =>
                {
                    transform.Find(currentCountry + "/capital_partical").gameObject.SetActive(false);
                    _mechaArmatureComp.transform.SetParent(transform.Find(currentCountry).transform.Find("flagpole"));
                    // Unloads the previous flag texture before loading the one named after the
                    // current country.
                    if (tex != null)
                    {
                        Resources.UnloadAsset(tex);
                    }
                    tex = Resources.Load(CountryFlagPath + currentCountry) as Texture2D;
                    _mechaArmatureComp.transform.Find("Germany").GetComponent<MeshRenderer>().material.mainTexture = tex;
                    _mechaArmatureComp.transform.localPosition=new Vector3(58,24,-2);
                    // Layer 5 is Unity's built-in UI layer; it is set on both the armature and its
                    // Germany child.
                    _mechaArmatureComp.gameObject.layer = 5;
                    _mechaArmatureComp.transform.Find("Germany").gameObject.layer = 5;
                    _mechaArmatureComp.animation.Play();
                    transform.Find(currentCountry).transform.Find("flagpole").gameObject.SetActive(true);
                    _mechaArmatureComp.transform.localScale = new Vector3(75, 75, 75);
                    // Both completion callbacks test both flags. Resetting them here means only
                    // the first callback to see both true starts the ending coroutine.
                    if (movecapitalSucceed && movepersonSucceed)
                    {
                        movecapitalSucceed = false;
                        movepersonSucceed = false;
                        StartCoroutine(ShowKolaPageAfterTime(1));
                    }
                });
            }
            if (transform.Find(currentCountry).GetComponent<CountryShapeCon>().CheckPersonSucceed(distance))
            {
                movepersonSucceed = true;
                if (movecapitalSucceed)
                {
                    transform.parent.transform.Find("btn_return").gameObject.SetActive(false);
                }
                AudioManager.instance.PlayOtherSound("rightpuzzle");
                transform.Find(currentCountry + "/person_partical").gameObject.SetActive(true);
                transform.Find(currentCountry + "/fill_people_bg").tag = "Untagged";
                transform.Find(currentCountry + "/fill_people_bg/fill_people_mask").GetComponent<UnityEngine.UI.Mask>().enabled = false;
                transform.Find(currentCountry + "/bg_people").GetComponent<UnityEngine.UI.Image>().DOFade(0.01f, 1.5f);
                transform.Find(currentCountry + "/fill_people_bg").GetComponent<UnityEngine.UI.Image>().DOFade(0.01f, 1.5f);
                transform.Find(currentCountry + "/fill_people_bg/fill_people_mask").GetComponent<UnityEngine.UI.Image>().DOFade(0.01f, 1.5f);
                // After this fade, the fill image fades back to full opacity over two seconds, and
                // only then is the win tested.
                transform.Find(currentCountry + "/fill_people_bg/fill_people_mask/fill_people").GetComponent<UnityEngine.UI.Image>().DOFade(0.01f, 1).OnComplete(() =>
                {
                    transform.Find(currentCountry + "/person_partical").gameObject.SetActive(false);
                    transform.Find(currentCountry + "/fill_people_bg/fill_people_mask/fill_people").GetComponent<UnityEngine.UI.Image>().DOFade(1, 2.0f).OnComplete(() =>
                     {
                         if (movecapitalSucceed && movepersonSucceed)
                         {
                             movecapitalSucceed = false;
                             movepersonSucceed = false;
                             StartCoroutine(ShowKolaPageAfterTime(1));
                         }
                     });
                });
            }

        }
    }
    /// <summary>
    /// Replaces the current country. It destroys the previous instance by name, loads and
    /// instantiates the new prefab under this transform, resets its scale and position, and has
    /// CountryShapeCon rebuild its shapes.
    /// </summary>
    public void GenerateCountry(string countryname)
    {
        if (currentCountry != string.Empty)
        {
            GameObject currentgo = transform.Find(currentCountry).gameObject;
            Destroy(currentgo);
            Resources.UnloadUnusedAssets();
        }
        GameObject go = Resources.Load(countryPrefabpath + countryname) as GameObject;
        go = Instantiate(go);
        // Naming the clone after the country lets Update and the fade callbacks find it through
        // transform.Find(currentCountry).
        go.name = countryname;
        go.transform.SetParent(transform);
        go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        go.GetComponent<CountryShapeCon>().ChangeShape();
        go.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
        currentCountry = countryname;
        // On a first play the hint pointer moves from the parent into this transform, which is
        // where Update later looks for it. It then loops from the person fill to its outline every
        // two seconds until the first hold kills the tween.
        if (PlayerPrefs.GetString("FirstGame") == string.Empty) 
        {
            transform.parent.transform.Find("point").gameObject.SetActive(true);
            transform.parent.transform.Find("point").transform.SetParent(transform);
            transform.Find("point").GetComponent<RectTransform>().anchoredPosition = transform.Find(countryname + "/fill_people_bg").GetComponent<RectTransform>().anchoredPosition;
            transform.Find("point").GetComponent<RectTransform>().DOAnchorPos(transform.Find(countryname + "/bg_people").GetComponent<RectTransform>().anchoredPosition, 2).SetEase(Ease.InSine).SetLoops(-1); 
        }
    }
    /// <summary>
    /// Waits the given seconds, then opens the ending page with the CountryGame argument.
    /// </summary>
    IEnumerator ShowKolaPageAfterTime(float time)
    {
        yield return new WaitForSeconds(time);
        TTUIPage.ShowPage<UI_cookgameending>("CountryGame");
    }
}
