/*
 * Runs the boy dress-up screen. On each activation it reloads the default cloth, eye, hair and
 * skin textures, loads a reference outfit image named by the country passed in as page data, and
 * rebuilds the sprites on the dressing figure. The quit button goes back to the country main page.
 * The photo button hides the controls, captures the main camera into a texture, shows that texture
 * on the screenshot page and saves a second shot from another camera under a timestamp. Hiding the
 * page switches the canvas scaler to Shrink, plays background audio and shows the dress-up button
 * again.
 */
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.UI;

public class UI_boydressupgame : TTUIPage
{
    /// <summary>
    /// Keeps the last country received, so an activation with null data reloads the previous
    /// country's reference image.
    /// </summary>
    private string countryname = string.Empty;

    private Texture2D shotTex;
    private Texture2D clothTex;
    private Texture2D eyeTex;
    private Texture2D hairTex;
    private Texture2D skinTex;
    private Texture2D referenceTex;
      
    public UI_boydressupgame() : base(UIType.Normal, UIMode.DoNothing, UICollider.None)
    {
        uiPath = "UIprefab/BoyDressUPGame";
    }


    /// <summary>
    /// Unloads the previous default textures before loading new ones, so repeated activations do
    /// not pile up copies. The null checks cover the first activation, when nothing is loaded yet.
    /// </summary>
    private void loadPic()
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
        if(eyeTex != null)
        {
            Resources.UnloadAsset(eyeTex);
        }

        // These paths must resolve to Texture2D assets. The as cast turns anything else into null,
        // and Active then reads width from these fields.
        clothTex = Resources.Load("Texture/DressUp/DressPart/boy") as Texture2D;
        eyeTex = Resources.Load("Texture/DressUp/DressPart/Eyes/boy/eyes_blue") as Texture2D;
        hairTex = Resources.Load("Texture/DressUp/DressPart/Hair/boy/boyhair_1") as Texture2D;
        skinTex = Resources.Load("Texture/DressUp/DressPart/Skin/boy/yellow") as Texture2D;
       
    }


    public override void Awake(GameObject go)
    {
        transform.Find("btn_quit").GetComponent<Button>().onClick.
           AddListener(() =>
           {
               AudioManager.instance.PlayButtonSound();

               TTUIPage.ShowPage<UI_countrymain>();
               Hide();
           });
        transform.Find("btn_photo").GetComponent<Button>().onClick.
          AddListener(() =>
          {
              AudioManager.instance.PlayPhotoButtonSound();

              // The menu, buttons and reference panel are hidden and the figure's animation is
              // stopped before the capture, so the shot shows the dressed figure alone.
              BackButtonImageCon.instance.SetbackButtonShowOrHide(false);
              transform.Find("MenuCon").gameObject.SetActive(false);
              transform.Find("btn_quit").gameObject.SetActive(false);
              transform.Find("btn_photo").gameObject.SetActive(false);
              transform.Find("reference_bg").gameObject.SetActive(false);
              transform.Find("dresstarget").GetComponent<DressUpPerson>().SetBeginPlayAnimation(false);

              // Captures the full screen from the main camera. The resulting texture becomes the
              // preview sprite on the save panel before the screenshot page opens with the
              // boydress tag.
              ScreenShotCon.instance.CaptureByCamera(Camera.main, new Rect(0, 0, Screen.width, Screen.height));
              shotTex = ScreenShotCon.instance.GetShotTex();
              GameObject.Find("Canvas/ScreenShot_Save/photo").GetComponent<Image>().sprite = Sprite.Create(shotTex, new Rect(0, 0, shotTex.width, shotTex.height), new Vector2(0.5f, 0.5f));
              TTUIPage.ShowPage<UI_screenshot>("boydress");
              string time = System.DateTime.Now.ToString("yyyyMMddHHmmsss");
              // A second save goes through the camera named ShotCamera and is given the timestamp
              // string built above.
              ScreenShotCon.instance.ShotTexSaveToPhoto(GameObject.Find("ShotCamera").GetComponent<Camera>(), new Rect(0, 0, Screen.width, Screen.height), time);

          });


    }

    public override void Active()
    {
        loadPic();
        // Page data carries the country name. For example, japan loads
        // Texture/DressUp/ReferenceCloth/boy/japan.
        if (data != null) 
        {
            countryname = data.ToString();
        }
            
        if (referenceTex != null)
        {
            Resources.UnloadAsset(referenceTex);
        }
        referenceTex = Resources.Load("Texture/DressUp/ReferenceCloth/boy/" + countryname) as Texture2D;

        // Each sprite covers its whole texture with a centred pivot of (0.5, 0.5).
        transform.Find("reference_bg/reference").GetComponent<Image>().sprite = Sprite.Create(referenceTex, new Rect(0, 0, referenceTex.width, referenceTex.height), new Vector2(0.5f, 0.5f));
        transform.Find("dresstarget/clothes").GetComponent<Image>().sprite = Sprite.Create(clothTex, new Rect(0, 0, clothTex.width, clothTex.height), new Vector2(0.5f, 0.5f));
        transform.Find("dresstarget/eyebg/eyecenter").GetComponent<Image>().sprite = Sprite.Create(eyeTex, new Rect(0, 0, eyeTex.width, eyeTex.height), new Vector2(0.5f, 0.5f));
        transform.Find("dresstarget/hair").GetComponent<Image>().sprite = Sprite.Create(hairTex, new Rect(0, 0, hairTex.width, hairTex.height), new Vector2(0.5f, 0.5f));
        transform.Find("dresstarget").GetComponent<Image>().sprite = Sprite.Create(skinTex, new Rect(0, 0, skinTex.width, skinTex.height), new Vector2(0.5f, 0.5f));

        transform.Find("dresstarget").GetComponent<DressUpPerson>().SetPhotoButtonShakeTime();

        // Turns back on the controls that the photo button hid, since the page can come back after
        // a capture.
        transform.Find("MenuCon").gameObject.SetActive(true);
        transform.Find("btn_quit").gameObject.SetActive(true);
        transform.Find("btn_photo").gameObject.SetActive(true);
        transform.Find("reference_bg").gameObject.SetActive(true);

        transform.Find("dresstarget").GetComponent<DressUpPerson>().SetBeginPlayAnimation(true);

        transform.Find("MenuCon/Menu").GetComponent<DressUpMenuCon>().ShowMainContent();
        // Each lock overlay stays visible while LevelManager reports that country's boy outfit as
        // locked. Only these six countries have overlays here.
        transform.Find("MenuCon/Menu/ClothesContent/btn_brazil/lock").gameObject.SetActive(!LevelManager.instance.isBoyClothunLock("brazil"));
        transform.Find("MenuCon/Menu/ClothesContent/btn_britain/lock").gameObject.SetActive(!LevelManager.instance.isBoyClothunLock("britain"));
        transform.Find("MenuCon/Menu/ClothesContent/btn_canada/lock").gameObject.SetActive(!LevelManager.instance.isBoyClothunLock("canada"));
        transform.Find("MenuCon/Menu/ClothesContent/btn_india/lock").gameObject.SetActive(!LevelManager.instance.isBoyClothunLock("india"));
        transform.Find("MenuCon/Menu/ClothesContent/btn_japan/lock").gameObject.SetActive(!LevelManager.instance.isBoyClothunLock("japan"));
        transform.Find("MenuCon/Menu/ClothesContent/btn_mexico/lock").gameObject.SetActive(!LevelManager.instance.isBoyClothunLock("mexico"));

        base.Active();
        BackButtonImageCon.instance.SetDressUpButtonShowOrHide(false);
    }

    public override void Hide()
    {
        base.Hide();
        // Restores Shrink matching, which undoes the Expand mode that UI_choosecountry sets when
        // it activates.
        GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Shrink;
        AudioManager.instance.PlayBG(false);
        BackButtonImageCon.instance.SetDressUpButtonShowOrHide(true);

    }







}
