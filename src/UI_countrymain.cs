using UnityEngine;
using TinyTeam.UI;
using DG.Tweening;
using UnityEngine.UI;
using LitJson;
using System.Text;

/// <summary>
/// Page for one country, named by the string passed as page data. Its menu buttons start the shared
/// CountryGame with mode index 0 (flag), 1 (color), 2 (cook) or 3 (puzzle).
/// </summary>
public class UI_countrymain : TTUIPage {

    string countryname = string.Empty;
    Texture2D bgtex;
    /// <summary>
    /// Ensures CountryGame is started at most once per visit. Active resets it, so re-entering the
    /// page allows a new game.
    /// </summary>
    bool isChooseGame = false;

    string texpath = "Texture/FlagGame/bgCountry/";
    public UI_countrymain() : base(UIType.Normal, UIMode.DoNothing, UICollider.None) {
        uiPath = "UIPrefab/CountryMain";
    }
    public override void Awake(GameObject go) {
        //打开BackButtonShow
        BackButtonImageCon.instance.SetDressUpButtonShowOrHide(true);


        //按下隐藏页面
        transform.Find("Main/btn_return").GetComponent<Button>().onClick.AddListener(() =>
        {
            //处理全局广告
            GameData.Instance.GetShowbackAD();

            AudioManager.instance.PlayButtonSound();

            LevelManager.instance.SetAllClothLock();
            //show back scene
            TTUIPage.ShowPage<UI_choosecountry>();
            //Hide current scene
            Hide();
        });


        //new design part

        //find the button by path
        transform.Find("Main/Menu/btn_flag").GetComponent<Button>().onClick.AddListener(() => {
            //play audio
            AudioManager.instance.PlayButtonSound();
            //广告
            GameData.Instance.ShowGameAD();

            // After a game has been chosen, further clicks skip the ShowGame call and only hide
            // the buttons and start the background music.
            if (!isChooseGame)
            {
                //set country game active
                transform.Find("CountryGame").gameObject.SetActive(true);
                //initialize the game
                transform.Find("CountryGame").GetComponent<CountryGameMan>().ShowGame(0, countryname);
                isChooseGame = true;
            }
            //set back button and dress up button all hide
            BackButtonImageCon.instance.SetDressUpButtonShowOrHide(false);
            //play bg
            AudioManager.instance.PlayBG(true);

        });

        transform.Find("Main/Menu/btn_color").GetComponent<Button>().onClick.AddListener(() => {
            //play audio
            AudioManager.instance.PlayButtonSound();
            //广告
            GameData.Instance.ShowGameAD();

            if (!isChooseGame)
            {
                // Only the color game turns on otherElement, and it does so before ShowGame runs.
                transform.Find("CountryGame/colorgame/ColorGameMan/otherElement").gameObject.SetActive(true);
                //set country game active
                transform.Find("CountryGame").gameObject.SetActive(true);
                //initialize the game
                transform.Find("CountryGame").GetComponent<CountryGameMan>().ShowGame(1, countryname);
                //change screen match mode
                GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;

                isChooseGame = true;
            }

            //set back button and dress up button all hide
            BackButtonImageCon.instance.SetDressUpButtonShowOrHide(false);
            //play bg
            AudioManager.instance.PlayBG(true);

        });

        transform.Find("Main/Menu/btn_cook").GetComponent<Button>().onClick.AddListener(() => {
            //play audio
            AudioManager.instance.PlayButtonSound();
            //广告
            GameData.Instance.ShowGameAD();

            if (!isChooseGame)
            {
                //set country game active
                transform.Find("CountryGame").gameObject.SetActive(true);
                //initialize the game
                transform.Find("CountryGame").GetComponent<CountryGameMan>().ShowGame(2, countryname);
                //change screen match mode
                GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
                isChooseGame = true;
            }
            //set back button and dress up button all hide
            BackButtonImageCon.instance.SetDressUpButtonShowOrHide(false);
            //play bg
            AudioManager.instance.PlayBG(true);

        });

        transform.Find("Main/Menu/btn_puzzle").GetComponent<Button>().onClick.AddListener(() => {
            //play audio
            AudioManager.instance.PlayButtonSound();
            //广告
            GameData.Instance.ShowGameAD();

            if (!isChooseGame)
            {
                //set country game active
                transform.Find("CountryGame").gameObject.SetActive(true);
                //initialize the game
                transform.Find("CountryGame").GetComponent<CountryGameMan>().ShowGame(3, countryname);
                //change screen match mode
                GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
                isChooseGame = true;
            }
            
            //set back button and dress up button all hide
            BackButtonImageCon.instance.SetDressUpButtonShowOrHide(false);
            //play bg
            AudioManager.instance.PlayBG(true);

        });
        
        transform.Find("Main/btn_boydress").GetComponent<Button>().onClick.AddListener(() => {
            //处理全局广告
            GameData.Instance.ShowGameAD();

            //play audio
            AudioManager.instance.PlayButtonSound();
            //change screen match mode
            GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
            //show SimpleDress Up game
            TTUIPage.ShowPage<UI_boydressupgame>(countryname);
            //play bg
            AudioManager.instance.PlayBG(true);

        });

        transform.Find("Main/btn_girldress").GetComponent<Button>().onClick.AddListener(() => {
            //处理全局广告
            GameData.Instance.ShowGameAD();

            //play audio
            AudioManager.instance.PlayButtonSound();
            //change screen match mode
            GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
            //show SimpleDress Up game
            TTUIPage.ShowPage<UI_girldressupgame>(countryname);
            //play bg
            AudioManager.instance.PlayBG(true);

        });

        transform.Find("Main/btn_info").GetComponent<Button>().onClick.AddListener(() => {

            //play audio
            AudioManager.instance.PlayButtonSound();
            //广告
            GameData.Instance.ShowGameAD();

            //show country info
            TTUIPage.ShowPage<UI_countryinfo>(countryname);

        });

       //---------the mask------------
        transform.Find("Main/mask/btn_flag").GetComponent<Button>().onClick.AddListener(() => {
            //set mask fasle
            transform.Find("Main/mask").gameObject.SetActive(false);
            //dotween kill
            transform.Find("Main/mask/point/Image").GetComponent<Image>().DOKill(false);
            //play audio
            AudioManager.instance.PlayButtonSound();

            // Same start path as the menu flag button, but without the game ad. It also removes
            // the first-run mask and stops its blinking tween.
            if (!isChooseGame)
            {
                //set country game active
                transform.Find("CountryGame").gameObject.SetActive(true);
                //initialize the game
                transform.Find("CountryGame").GetComponent<CountryGameMan>().ShowGame(0, countryname);
                isChooseGame = true;
            }
            //set back button and dress up button all hide
            BackButtonImageCon.instance.SetDressUpButtonShowOrHide(false);
            //play bg
            AudioManager.instance.PlayBG(true);

        });

        // The first-run mask is shown only while the "FirstGame" pref is missing or empty. This
        // page never writes that key.
        if (PlayerPrefs.GetString("FirstGame") == string.Empty)
        {
            transform.Find("Main/mask").gameObject.SetActive(true);

            // Loops forever, fading over 0.2s each way. Only the DOKill in the mask button stops
            // it, so keep the two in step.
            transform.Find("Main/mask/point/Image").GetComponent<Image>().DOFade(0f, 0.2f).SetLoops(-1, LoopType.Yoyo);
            //打开遮罩
            BackButtonImageCon.instance.ShowMask(true);
        }
   
        
    }
    /// <summary>
    /// Runs on every visit. It reloads the background and the koala only when a country name was
    /// passed in.
    /// </summary>
    public override void Active() {
        BackButtonImageCon.instance.SetDressUpButtonShowOrHide(true);
        BackButtonImageCon.instance.SetbackButtonShowOrHide(true);

        // Cleared here so the game buttons can start a game again after leaving and coming back.
        isChooseGame = false;

        // With no data, the previous countryname and background stay in place. On the first visit
        // the name is still empty.
        if (data != null)
        {
            countryname = data.ToString();

            // Unloads the previous country's texture first, so repeated visits do not keep every
            // background in memory.
            ClearTexture(bgtex);
            bgtex = Resources.Load(texpath + countryname) as Texture2D;
            // Resources.Load returns null for a missing name, and then bgtex.width throws. A
            // background must exist for every country name passed in.
            transform.Find("Main/bg").GetComponent<Image>().sprite = Sprite.Create(bgtex, new Rect(0.0f, 0.0f, bgtex.width, bgtex.height), new Vector2(0.5f, 0.5f));

            if(KoalaAnimationMan.instance!=null)
            {
                KoalaAnimationMan.instance.SetCurrentShow("countryname");
            }
            
            // The koala page receives the country name as its data, and that page shows it as
            // text.
            TTUIPage.ShowPage<UI_koalapage>(countryname);


        }


        //reset screen math mode
        GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;

        base.Active();
    }
    /// <summary>
    /// The dress-up button is hidden whenever this page closes. Awake and Active show it again.
    /// </summary>
    public override void Hide() {
        base.Hide();
        BackButtonImageCon.instance.SetDressUpButtonShowOrHide(false);

    }

    /// <summary>
    /// Accepts null, so the first visit, when no texture is loaded yet, is handled.
    /// </summary>
    void ClearTexture(Texture2D tex)
    {
        if (tex != null)
            Resources.UnloadAsset(tex);
    }
}
