/*
 * Lazily created singleton whose counters decide how often an interstitial ad is requested. Each
 * method counts calls and shows an ad on the call after its counter reaches the limit, then
 * resets: GetShowbackAD, showEnterGameAD and ShowGameAD on every second call, GetShowDressAD on
 * every third (0, 1, 2, then show). Counts live only in memory.
 */
using UnityEngine;

public class GameData {
    static GameData _instance;
    public static GameData Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = new GameData();
            }
            return _instance;
        }
    }

    int backTime = 0;
    int dressTime = 0;
    int enterconTime = 0;
    int entergameTime = 0;
    public void GetShowbackAD()
    {
        if (backTime<1)
        {
            backTime += 1;
        }
        else
        {
            backTime = 0;
            ADManager.instance.ShowInterstitialVideoAd("homepage");
        }
    }
    public void GetShowDressAD()
    {
        if (dressTime < 2)
        {
            dressTime += 1;
        }
        else
        {
            dressTime = 0;
            ADManager.instance.ShowInterstitialVideoAd("main");
        }
    }
    public void showEnterGameAD()
    {
        if (enterconTime < 1)
        {
            enterconTime += 1;
        }
        else
        {
            enterconTime = 0;
            ADManager.instance.ShowInterstitialVideoAd("categorypage");
        }
    }
    public void ShowGameAD()
    {
        if (entergameTime < 1)
        {
            entergameTime += 1;
        }
        else
        {
            entergameTime = 0;
            ADManager.instance.ShowInterstitialVideoAd("categorypage");
        }
    }

}
