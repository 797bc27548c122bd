/*
 * Runs the start screen. Awake wires each button to play a click sound and then open a page or
 * popup. On a first run it also shows a blinking guide mask over the play button. Each time the
 * page becomes active, it swaps in the logo for the current language and shows a banner ad before
 * calling the base page.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TinyTeam.UI;

public class UI_startscene : TTUIPage
{
    private string logoTexpath = "Texture/StartScene/";

    public UI_startscene() : base(UIType.Normal, UIMode.DoNothing, UICollider.None)
    {
        uiPath = "UIprefab/StartScene";
    }

    /// <summary>
    /// Logo texture from the last Active call, kept so the next call can unload it.
    /// </summary>
    private Texture2D tex;

    public override void Awake(GameObject go)
    {
        IapManager.instance.CheckIAP();
        PluginManager.Instance.ShowNativeIconAd();

        transform.Find("btn_parent").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            TTUIPage.ShowPage<UI_gamesetting>("Score");
        });

        transform.Find("btn_evalute").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            UIManager.instance.ShowEvalute(GameObject.Find("UIRoot/PopupRoot").transform);
        });

        transform.Find("btn_earth").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            TTUIPage.ShowPage<UI_worldmapmain>();
        });
        transform.Find("btn_shop").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            TTUIPage.ShowPage<UI_shoppage>();
        });
        transform.Find("mask/btn_play").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            transform.Find("mask").gameObject.SetActive(false);
            // Stops the endless blink tween started by the guide branch. Deactivating the mask
            // does not end the tween.
            transform.Find("mask/point/Image").GetComponent<Image>().DOKill();
            TTUIPage.ShowPage<UI_worldmapmain>();
        });

        //Guide
        if (PlayerPrefs.GetString("FirstGame") == string.Empty)
        {
            transform.Find("mask").gameObject.SetActive(true);
            // SetLoops(-1, Yoyo) repeats forever, fading alpha to 0 over 0.2 s and back.
            transform.Find("mask/point/Image").GetComponent<Image>().DOFade(0, 0.2f).SetLoops(-1, LoopType.Yoyo);
            BackButtonImageCon.instance.ShowMask(true);
        }
    }

    public override void Active()
    {
        // Releases the previous language's logo before the next one is loaded, so repeated
        // activations don't pile up textures.
        if(tex != null)
        {
            Resources.UnloadAsset(tex);
        }

        tex = Resources.Load(logoTexpath + LanguageManager.instance.GetLanguageName()) as Texture2D;
        // The rect covers the whole texture and the pivot is its centre. SetNativeSize then sizes
        // the Image to the texture's pixels.
        transform.Find("logo").GetComponent<Image>().sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        transform.Find("logo").GetComponent<Image>().SetNativeSize();

        ADManager.instance.Showbanner();

        base.Active();
    }

    public override void Hide()
    {


        base.Hide();
    }
}
