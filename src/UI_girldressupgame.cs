/*
 * Dress-up page for a girl character. Active reloads the default clothes, eyes, hair and skin
 * textures, loads a reference costume named by the country in the page data, and puts sprites
 * built from these onto the images. It also reopens the menu and photo controls and shows lock
 * icons for six country outfits as LevelManager reports them. The photo button hides the controls,
 * captures the full screen from the main camera through ScreenShotCon and places the result on the
 * screenshot canvas. It then opens UI_screenshot with "girldress" and saves a copy through
 * ShotCamera. Quit returns to UI_countrymain. Hide sets the canvas scaler to Shrink, calls
 * PlayBG(false) and shows the dress-up button.
 */
using UnityEngine;
using TinyTeam.UI;
using UnityEngine.UI;
using DG.Tweening;


public class UI_girldressupgame : TTUIPage
{

   
    #region ui static define

    #endregion


    //define the datas
    string countryname = string.Empty;
    /// <summary>
    /// Latest capture, read from ScreenShotCon right after CaptureByCamera.
    /// </summary>
    Texture2D shotTex;

    /// <summary>
    /// The four default part textures are loaded by this page and unloaded in loadPic before each
    /// reload.
    /// </summary>
    Texture2D clothTex;
    Texture2D eyeTex;             
    Texture2D hairTex;
    Texture2D skinTex;

    /// <summary>
    /// Reference costume for the current country; it is unloaded and replaced on every Active.
    /// </summary>
    Texture2D referenceTex;


    #region ui event define

    public UI_girldressupgame() : base(UIType.Normal, UIMode.DoNothing, UICollider.None)
    {
        uiPath = "UIprefab/GirlDressUPGame";
    }

    /// <summary>
    /// Unloads any textures held from an earlier showing, then loads fresh defaults, so repeated
    /// Active calls do not keep old copies; on the first call all four are null and nothing is
    /// unloaded.
    /// </summary>
    void loadPic()
    {
        if (clothTex != null)
        {
            Resources.UnloadAsset(clothTex);
        }
        if (hairTex != null)
        {
            Resources.UnloadAsset(hairTex);
        }
        if (skinTex != null)
        {
            Resources.UnloadAsset(skinTex);
        }
        if (eyeTex != null)
        {
            Resources.UnloadAsset(eyeTex);
        }

        //init basic clothes
        clothTex = Resources.Load("Texture/DressUp/DressPart/girl") as Texture2D;
        eyeTex = Resources.Load("Texture/DressUp/DressPart/Eyes/girl/eyes_lightbrown") as Texture2D;
        hairTex = Resources.Load("Texture/DressUp/DressPart/Hair/girl/girlhair_1") as Texture2D;
        skinTex = Resources.Load("Texture/DressUp/DressPart/Skin/girl/yellow") as Texture2D;
    }

    public override void Awake(GameObject go)
    {
        //绑定按钮
        //返回进入选择界面
        transform.Find("btn_quit").GetComponent<Button>().onClick.AddListener(() =>
        {
            //处理全局广告
            GameData.Instance.GetShowbackAD();

            //play audio
            AudioManager.instance.PlayButtonSound();
            //Show main menu
            TTUIPage.ShowPage<UI_countrymain>();
            //hide current page
            Hide();
        });

        //截图，直接截图键
        transform.Find("btn_photo").GetComponent<Button>().onClick.AddListener(() =>
        {
            //play audio
            AudioManager.instance.PlayPhotoButtonSound();
            //handle back button
            //set back button hide
            BackButtonImageCon.instance.SetbackButtonShowOrHide(false);
            //close menu
            transform.Find("MenuCon").gameObject.SetActive(false);
            // The quit and photo buttons and the reference panel are hidden so they are not in the
            // captured frame; Active turns them back on.
            transform.Find("btn_quit").gameObject.SetActive(false);
            transform.Find("btn_photo").gameObject.SetActive(false);
            transform.Find("reference_bg").gameObject.SetActive(false);
            // Stops the character animation during the capture; Active restarts it.
            transform.Find("dresstarget").GetComponent<DressUpPerson>().SetBeginPlayAnimation(false);
            //截图
            ScreenShotCon.instance.CaptureByCamera(Camera.main, new Rect(0.0f, 0.0f, 1.0f * Screen.width, 1.0f * Screen.height));
            shotTex = ScreenShotCon.instance.GetShotTex();
            // The sprite covers the whole capture with a centre pivot.
            GameObject.Find("Canvas/ScreenShot_Save/photo").GetComponent<Image>().sprite = Sprite.Create(shotTex, new Rect(0.0f, 0.0f, shotTex.width, shotTex.height), new Vector2(0.5f, 0.5f));
            //设置ScreenShot中的入口值
            TTUIPage.ShowPage<UI_screenshot>("girldress");

            //截图后处理ShotCamera
            string ImageName = System.DateTime.Now.ToString("yyyyMMddHHmmsss");
            // The file name comes from the current time, and the copy is saved through the
            // ShotCamera object.
            ScreenShotCon.instance.ShotTexSaveToPhoto(GameObject.Find("ShotCamera").GetComponent<Camera>(), new Rect(0.0f, 0.0f, 1.0f * Screen.width, 1.0f * Screen.height), ImageName);

        });
    }
    //Active的时候改变参数即可
    public override void Active()
    {

        // Runs before the sprites are built, because the sprite code below reads these textures'
        // sizes.
        loadPic();

        if (data != null)
        {
            // Without data, the previous country is kept.
            countryname = data.ToString();
        }

          //removie reference bg image
        if (referenceTex != null)
        {
            Resources.UnloadAsset(referenceTex);
        }
        
        // Path such as "Texture/DressUp/ReferenceCloth/girl/japan"; a texture must exist for every
        // country name passed in, since the next line reads its width and height.
        referenceTex = Resources.Load("Texture/DressUp/ReferenceCloth/girl/" + countryname) as Texture2D;

        //改变参考背景
        transform.Find("reference_bg/reference").GetComponent<Image>().sprite = Sprite.Create(referenceTex, new Rect(0, 0, referenceTex.width, referenceTex.height), new Vector2(0.5f, 0.5f));
        //改变图片
        transform.Find("dresstarget/clothes").GetComponent<Image>().sprite = Sprite.Create(clothTex, new Rect(0, 0, clothTex.width, clothTex.height), new Vector2(0.5f, 0.5f));
        transform.Find("dresstarget/eyebg/eyecenter").GetComponent<Image>().sprite = Sprite.Create(eyeTex, new Rect(0, 0, eyeTex.width, eyeTex.height), new Vector2(0.5f, 0.5f));
        transform.Find("dresstarget/hair").GetComponent<Image>().sprite = Sprite.Create(hairTex, new Rect(0, 0, hairTex.width, hairTex.height), new Vector2(0.5f, 0.5f));
        // The skin texture goes on the dresstarget root image; the other parts go on its children.
        transform.Find("dresstarget").GetComponent<Image>().sprite = Sprite.Create(skinTex, new Rect(0, 0, skinTex.width, skinTex.height), new Vector2(0.5f, 0.5f));

        //恢复截图按钮抖动
        transform.Find("dresstarget").GetComponent<DressUpPerson>().SetPhotoButtonShakeTime();

        //重新打开Menu
        transform.Find("MenuCon").gameObject.SetActive(true);
        // Undoes the hiding done by the photo button.
        transform.Find("btn_quit").gameObject.SetActive(true);
        transform.Find("btn_photo").gameObject.SetActive(true);
        transform.Find("reference_bg").gameObject.SetActive(true);
        // Restarts the animation that the photo button stopped.
        transform.Find("dresstarget").GetComponent<DressUpPerson>().SetBeginPlayAnimation(true);
        //打开主菜单
        transform.Find("MenuCon/Menu").GetComponent<DressUpMenuCon>().ShowMainContent();

        // A lock icon shows when LevelManager reports that outfit as not unlocked; only these six
        // countries are checked.
        transform.Find("MenuCon/Menu/ClothesContent/btn_brazil/lock").gameObject.SetActive(!(LevelManager.instance.isGirlClothunLock("brazil")));
        transform.Find("MenuCon/Menu/ClothesContent/btn_britain/lock").gameObject.SetActive(!(LevelManager.instance.isGirlClothunLock("britain")));
        transform.Find("MenuCon/Menu/ClothesContent/btn_china/lock").gameObject.SetActive(!(LevelManager.instance.isGirlClothunLock("china")));
        transform.Find("MenuCon/Menu/ClothesContent/btn_india/lock").gameObject.SetActive(!(LevelManager.instance.isGirlClothunLock("india")));
        transform.Find("MenuCon/Menu/ClothesContent/btn_japan/lock").gameObject.SetActive(!(LevelManager.instance.isGirlClothunLock("japan")));
        transform.Find("MenuCon/Menu/ClothesContent/btn_spain/lock").gameObject.SetActive(!(LevelManager.instance.isGirlClothunLock("spain")));


        base.Active();

        // The dress-up button is hidden after base.Active; Hide shows it again.
        BackButtonImageCon.instance.SetDressUpButtonShowOrHide(false);
    }
    //光是隐藏确实比较单薄了
    public override void Hide()
    {
        base.Hide();
        //change screen matching
        GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;

        AudioManager.instance.PlayBG(false);

        BackButtonImageCon.instance.SetDressUpButtonShowOrHide(true);
    }
    #endregion
}
