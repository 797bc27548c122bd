/*
 * Runs the coloring screen's UI around its DrawAnimal child. Start wires the photo button, which
 * hides the overlay, captures a preview and saves a second render, and eleven color toggles that
 * each push one fixed color into DrawController. SetDrawAnimalbg loads the three textures for a
 * chosen name, clears the canvas, replays the color bar slide, selects red and resets the shake
 * schedule that Update runs with timer and photoshaketimer.
 */
using DG.Tweening;
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.UI;

public class ColorGameManager : MonoBehaviour {
    /// <summary>
    /// Textures shown for the selected animal; SetDrawAnimalbg unloads the previous ones before
    /// loading replacements, so they stay null until its first call.
    /// </summary>
    Texture2D animalTex;
    Texture2D shotTex;
    Texture2D referenceTex;
    Texture2D bgTex;
    /// <summary>
    /// The same name is appended to each folder path, so every name passed to SetDrawAnimalbg needs
    /// a texture of that name in all three folders.
    /// </summary>
    string AnimalTexPath = "Texture/ColorGame/Animals/";
    string bgTexPath = "Texture/ColorGame/outlineAnimals/";
    string referenceTexPath = "Texture/ColorGame/referenceAnimals/";
    /// <summary>
    /// Seconds counted toward the next shake; photoshaketimer is the wait, 10 before the first
    /// shake and 5 between later ones.
    /// </summary>
    float timer;
    float photoshaketimer = 10;
    void Start()
    {
        transform.Find("otherElement/btn_photo").GetComponent<Button>().onClick.AddListener(()=> {
            AudioManager.instance.PlayPhotoButtonSound();
            // The overlay and back button are switched off before the capture below, and this
            // handler does not switch them back on.
            transform.Find("otherElement").gameObject.SetActive(false);
            BackButtonImageCon.instance.SetbackButtonShowOrHide(false);
            ScreenShotCon.instance.CaptureByCamera(Camera.main, new Rect(0, 0, Screen.width, Screen.height));
            shotTex = ScreenShotCon.instance.GetShotTex();

            GameObject.Find("Canvas/ScreenShot_Save/photo").GetComponent<Image>().sprite = Sprite.Create(shotTex, new Rect(0, 0, shotTex.width, shotTex.height), new Vector2(0.5f, 0.5f));
            string timestr = System.DateTime.Now.ToString("yyyyMMddHHmmsss");

            // This second render, from the camera named ShotCamera, is the one encoded and saved
            // under the timestamp name; it replaces the texture stored in ScreenShotCon, while
            // shotTex here keeps the first capture.
            ScreenShotCon.instance.ShotTexSaveToPhoto(GameObject.Find("ShotCamera").GetComponent<Camera>(), new Rect(0, 0, Screen.width, Screen.height), timestr);
            TTUIPage.ShowPage<UI_screenshot>("coloring");
            
        });

        //选择不同的颜色
        transform.Find("otherElement/ColorSelector/Content/btn_red").GetComponent<Toggle>().onValueChanged.AddListener((bool isTrue)=> {
            // Only the toggle being switched on applies its color, so off events change nothing.
            if (isTrue)
            {
                AudioManager.instance.PlayButtonSound();
                // This red matches the color DrawController starts with, and SetDrawAnimalbg
                // selects this toggle again for each new animal.
                transform.Find("DrawAnimal").GetComponent<DrawController>().SetBrushColor(new Color32(255, 76, 95, 255));
            }
                
        });
        transform.Find("otherElement/ColorSelector/Content/btn_green").GetComponent<Toggle>().onValueChanged.AddListener((bool isTrue)=> {
            if (isTrue)
            {
                AudioManager.instance.PlayButtonSound();
                transform.Find("DrawAnimal").GetComponent<DrawController>().SetBrushColor(new Color32(46, 223, 88, 255));
            }
                
        });
        transform.Find("otherElement/ColorSelector/Content/btn_yellow").GetComponent<Toggle>().onValueChanged.AddListener((bool isTrue)=> {
            if (isTrue)
            {
                AudioManager.instance.PlayButtonSound();
                transform.Find("DrawAnimal").GetComponent<DrawController>().SetBrushColor(new Color32(247, 245, 47, 255));
            }
        });
        transform.Find("otherElement/ColorSelector/Content/btn_blue").GetComponent<Toggle>().onValueChanged.AddListener((bool isTrue)=> {
            if (isTrue)
            {
                AudioManager.instance.PlayButtonSound();
                transform.Find("DrawAnimal").GetComponent<DrawController>().SetBrushColor(new Color32(76, 166, 255, 255));
            }
        });
        transform.Find("otherElement/ColorSelector/Content/btn_purple").GetComponent<Toggle>().onValueChanged.AddListener((bool isTrue)=> {
            if (isTrue)
            {
                AudioManager.instance.PlayButtonSound();
                transform.Find("DrawAnimal").GetComponent<DrawController>().SetBrushColor(new Color32(155, 78, 255, 255));
            }
        });
        transform.Find("otherElement/ColorSelector/Content/btn_pink").GetComponent<Toggle>().onValueChanged.AddListener((bool isTrue)=> {
            if (isTrue)
            {
                AudioManager.instance.PlayButtonSound();
                transform.Find("DrawAnimal").GetComponent<DrawController>().SetBrushColor(new Color32(250, 128, 255, 255));
            }
        });
        transform.Find("otherElement/ColorSelector/Content/btn_blank").GetComponent<Toggle>().onValueChanged.AddListener((bool isTrue)=> {
            if (isTrue)
            {
                AudioManager.instance.PlayButtonSound();
                transform.Find("DrawAnimal").GetComponent<DrawController>().SetBrushColor(new Color32(34, 34, 34, 255));
            }
        });
        transform.Find("otherElement/ColorSelector/Content/btn_white").GetComponent<Toggle>().onValueChanged.AddListener((bool isTrue)=> {
            if (isTrue)
            {
                AudioManager.instance.PlayButtonSound();
                transform.Find("DrawAnimal").GetComponent<DrawController>().SetBrushColor(new Color32(255, 255, 255, 255));
            }
        });
        transform.Find("otherElement/ColorSelector/Content/btn_brown").GetComponent<Toggle>().onValueChanged.AddListener((bool isTrue)=> {
            if (isTrue)
            {
                AudioManager.instance.PlayButtonSound();
                transform.Find("DrawAnimal").GetComponent<DrawController>().SetBrushColor(new Color32(163, 103, 82, 255));
            }
        });
        transform.Find("otherElement/ColorSelector/Content/btn_orange").GetComponent<Toggle>().onValueChanged.AddListener((bool isTrue)=> {
            if (isTrue)
            {
                AudioManager.instance.PlayButtonSound();
                transform.Find("DrawAnimal").GetComponent<DrawController>().SetBrushColor(new Color32(255, 171, 78, 255));
            }
        });
        transform.Find("otherElement/ColorSelector/Content/btn_gray").GetComponent<Toggle>().onValueChanged.AddListener((bool isTrue)=> {
            if (isTrue)
            {
                AudioManager.instance.PlayButtonSound();
                transform.Find("DrawAnimal").GetComponent<DrawController>().SetBrushColor(new Color32(148, 153, 163, 255));
            }
        });
    }
    
    void Update()
    {
        // Example: the first shake starts once timer passes 10 seconds; the else branch sets the
        // wait to 5, so later shakes start about every 5 seconds, counted from the start of the
        // previous shake because timer restarts here, not on completion.
        if (timer < photoshaketimer)
        {
            timer += Time.deltaTime;
        }
        else
        {
            timer = 0;
            photoshaketimer = 5;
            transform.Find("otherElement/btn_photo/btn_partical").gameObject.SetActive(true);
            // Shakes the anchored position for 1 second with strength 5, vibrato 10 and randomness
            // 90, without snapping and with fade-out; the particle child stays on until the shake
            // completes.
            transform.Find("otherElement/btn_photo").GetComponent<RectTransform>().DOShakeAnchorPos(1, 5, 10, 90, false, true).OnComplete(() => {
                transform.Find("otherElement/btn_photo/btn_partical").gameObject.SetActive(false);
            });
        }
    }
    //设置要绘制的动物与其相关参数
    public void SetDrawAnimalbg(string countryname)
    {


        if (animalTex != null)
        {
            Resources.UnloadAsset(animalTex);
        }
        if (bgTex != null)
        {
            Resources.UnloadAsset(bgTex);
        }
        if (referenceTex != null)
        {
            Resources.UnloadAsset(referenceTex);
        }
        // Each texture must exist, since its width and height are read to build the sprites below.
        referenceTex = Resources.Load(referenceTexPath + countryname) as Texture2D;
        bgTex = Resources.Load(bgTexPath + countryname) as Texture2D;
        animalTex = Resources.Load(AnimalTexPath + countryname) as Texture2D;
        // Clears only once DrawController.Start has created its canvas; before that the call does
        // nothing.
        transform.Find("DrawAnimal").GetComponent<DrawController>().ClearDrawCanvas();
        transform.Find("DrawAnimal/Animal").GetComponent<Image>().sprite = Sprite.Create(animalTex, new Rect(0, 0, animalTex.width, animalTex.height), new Vector2(0.5f, 0.5f));
        transform.Find("DrawAnimal/bg").GetComponent<Image>().sprite = Sprite.Create(bgTex, new Rect(0, 0, bgTex.width, bgTex.height), new Vector2(0.5f, 0.5f));
        transform.Find("DrawAnimal/bg_reference").GetComponent<Image>().sprite = Sprite.Create(referenceTex, new Rect(0, 0, referenceTex.width, referenceTex.height), new Vector2(0.5f, 0.5f));
        // The color bar content is snapped back to x = 0 and then slid to x = 825 over 2 seconds,
        // so the slide replays for every new animal.
        transform.Find("otherElement/ColorSelector/Content").GetComponent<RectTransform>().anchoredPosition = new Vector2(0,0);
        transform.Find("otherElement/ColorSelector/Content").GetComponent<RectTransform>().DOAnchorPosX(825, 2);
        // When red was not already on, setting isOn raises its listener from Start, which plays
        // the button sound and sets the red brush.
        transform.Find("otherElement/ColorSelector/Content/btn_red").GetComponent<Toggle>().isOn = true;
        KoalaAnimationMan.instance.SetCurrentShow("animal");
        TTUIPage.ShowPage<UI_koalapage>(countryname);
        // The reference image is shown again; DrawController hides it on the next press.
        transform.Find("DrawAnimal/bg_reference").gameObject.SetActive(true);
        // Restores the 10-second wait before the first shake and hides the particle object in case
        // a shake was running.
        timer = 0;
        photoshaketimer = 10;
        transform.Find("otherElement/btn_photo/btn_partical").gameObject.SetActive(false);
    }
}
