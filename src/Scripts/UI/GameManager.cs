/*
 * Holds global game settings and runs an eye-rest timer. After GameTime seconds of play it shows
 * the relax page for RelaxTime seconds, then closes it and starts counting again. It also stores
 * ad and snow flags for other scripts, which reach it through the static instance set by the most
 * recent Awake.
 */
using TinyTeam.UI;
using UnityEngine;

public class GameManager : MonoBehaviour {

    public static GameManager instance;

    private float gametimer;
    private float GameTime = 60 * 60;

    private float relaxtimer;
    private float RelaxTime = 120;

    private bool isKeepEyeMode = true;

    public bool isDebug;

    private float adtimer;

    private bool isshowAd = true;

    private bool ischoosesnow = true;

    // Use this for initialization
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Fixes the width at 1136 and scales the height by the screen's aspect using integer
        // arithmetic, so a 1920x1080 screen gives 1080 * 1136 / 1920 = 639.
        GameObject.Find("ScreenShot_Save/bg_white").GetComponent<RectTransform>().sizeDelta = new Vector2(1136, Screen.height * 1136 / Screen.width);
        GameObject.Find("ScreenShot_Save/photo").GetComponent<RectTransform>().sizeDelta = new Vector2(1136, Screen.height * 1136 / Screen.width);
        TTUIPage.ShowPage<UI_NuLLPage>();
    }

    // Update is called once per frame
    void Update ()
    {
        if (isKeepEyeMode)
        {
            if (gametimer < GameTime)
            {
                gametimer += Time.deltaTime;
            }
            else
            {
                if (relaxtimer < RelaxTime)
                {
                    // Shown every frame of the rest period with the seconds left, starting at 120
                    // by default.
                    TTUIPage.ShowPage<UI_relaxpage>(RelaxTime - relaxtimer);

                    relaxtimer += Time.deltaTime;
                }
                else
                {
                    TTUIPage.ClosePage<UI_relaxpage>();

                    gametimer = 0;
                    relaxtimer = 0;
                }
            }
        }        
    }

    public void SetGameTime(int time)
    {
        GameTime = time;
        gametimer = 0;
    }

    public void SetRelaxTime(int time)
    {
        RelaxTime = time;
        relaxtimer = 0;
    }

    public void OpenKeepEyeModel(bool isopen)
    {
        isKeepEyeMode = isopen;
        gametimer = 0;
        relaxtimer = 0;
    }

    //设置是否显示广告
    public void SetAdisshow(bool showad)
    {
        isshowAd = showad;
    }

    public void SetisSnow(bool issnow)
    {
        ischoosesnow = issnow;
    }

    public bool GetisshowSnow()
    {
        return ischoosesnow;
    }

    private int gameTime = 1;

    /// <summary>
    /// Alternates results: starting from 1, the first call moves to 2 and returns false, and the
    /// next resets to 1 and returns true.
    /// </summary>
    public bool GetIsShowAd()
    {
        if (gameTime < 2)
        {
            gameTime += 1;
            return false;
        }

        gameTime = 1;
        return true;
    }
}
