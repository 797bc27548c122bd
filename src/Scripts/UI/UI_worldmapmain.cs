/*
 * The world map page, built from the WorldMapMain prefab. Awake wires each continent button to
 * play the click sound, open the country chooser for that continent and hide this page; the return
 * button goes back to the start page the same way. While the FirstGame preference is unset, a
 * guide mask over the map points at oceania with a looping fade and the overlay's own mask is
 * shown too. The guide's button opens oceania like the plain button, but also closes the page's
 * mask and stops the fade.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TinyTeam.UI;

public class UI_worldmapmain : TTUIPage
{
    private readonly string[] continents = { "asia", "africa", "europe", "northamerica", "southamerica", "oceania" };

    public UI_worldmapmain() : base(UIType.Normal, UIMode.DoNothing, UICollider.None)
    {
        uiPath = "UIPrefab/WorldMapMain";
    }

    public override void Awake(GameObject go)
    {
        foreach (string continent in continents)
        {
            string continentname = continent;
            transform.Find("btn_" + continentname).GetComponent<Button>().onClick.AddListener(() =>
            {
                AudioManager.instance.PlayButtonSound();
                TTUIPage.ShowPage<UI_choosecountry>(continentname);
                Hide();
            });
        }

        transform.Find("btn_return").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            TTUIPage.ShowPage<UI_startscene>();
            Hide();
        });

        //Guide: lead on to oceania
        transform.Find("mask/btn_oceania").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            transform.Find("mask").gameObject.SetActive(false);
            // Stops the looping fade started below, so it does not keep running on the hidden
            // pointer.
            transform.Find("mask/point/Image").GetComponent<Image>().DOKill();
            TTUIPage.ShowPage<UI_choosecountry>("oceania");
            Hide();
        });

        if (PlayerPrefs.GetString("FirstGame") == string.Empty)
        {
            transform.Find("mask").gameObject.SetActive(true);
            transform.Find("mask/point/Image").GetComponent<Image>().DOFade(0, 0.2f).SetLoops(-1, LoopType.Yoyo);
            BackButtonImageCon.instance.ShowMask(true);
        }
    }
}
