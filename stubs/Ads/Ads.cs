// Plain stand-ins for the ad service: they record what was asked (kind and placement) and show nothing.
using UnityEngine;

public class ADManager
{
    public static ADManager instance { get; } = new ADManager();
    public void Showbanner() { Host.Record("ADManager.Showbanner"); }
    public void HideNativeAd() { Host.Record("ADManager.HideNativeAd"); }
    public void HideNativeIconAD() { Host.Record("ADManager.HideNativeIconAD"); }
    public void ShowInterstitialVideoAd(string placement) { Host.Record("ADManager.ShowInterstitialVideoAd(" + placement + ")"); }
    public void ShowNativeAd2(string placement, Rect rect) { Host.Record("ADManager.ShowNativeAd2(" + placement + ")"); }
    public void ShowNativeIconAD(Rect rect) { Host.Record("ADManager.ShowNativeIconAD"); }
}

public class AdmobManager
{
    public static AdmobManager instance { get; } = new AdmobManager();
    public void PlayBannerADs() { Host.Record("AdmobManager.PlayBannerADs"); }
    public void PlayInterstitial() { Host.Record("AdmobManager.PlayInterstitial"); }
    public void RemoveBannerADs() { Host.Record("AdmobManager.RemoveBannerADs"); }
}
