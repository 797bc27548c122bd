using UnityEngine;
using System.Runtime.InteropServices;
using UnityEngine.UI;

public class OpenWebPage
{    
    [DllImport("__Internal")]
    private static extern void _showWebPage(string str);

    [DllImport("__Internal")]
    private static extern void _ViewINS();
    [DllImport("__Internal")]
    private static extern void _ViewTwitter();
    [DllImport("__Internal")]
    private static extern void _ViewYoutube();
    [DllImport("__Internal")]
    private static extern void _ViewFaceBook();
    [DllImport("__Internal")]
    private static extern void _ViewWeibo();
    [DllImport("__Internal")]
    private static extern void _ViewEvaluationAppstore();

    static OpenWebPage _instance; 
    public static OpenWebPage instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new OpenWebPage();
            }
            return _instance;
        }
    }



    public void OpenPage(string url)
    {
        if (url == null) return;
        #if !UNITY_EDITOR && (UNITY_IPHONE || UNITY_IOS)
        _showWebPage(url);
        #else
        #endif
    }
    public void OpenINS() {
        #if !UNITY_EDITOR && (UNITY_IPHONE || UNITY_IOS)
        _ViewINS();
        #else
        #endif

    }
    public void OpenTwitter() {
        #if !UNITY_EDITOR && (UNITY_IPHONE || UNITY_IOS)
        _ViewTwitter();
        #else
        #endif

    }
    public void OpenYoutube() {        
        #if !UNITY_EDITOR && (UNITY_IPHONE || UNITY_IOS)
        _ViewYoutube();
        #else
        #endif

    }
    public void OpenFacebook() {
        #if !UNITY_EDITOR && (UNITY_IPHONE || UNITY_IOS)
        _ViewFaceBook();
        #else
        #endif
    }
    public void OpenWeibo() {
        #if !UNITY_EDITOR && (UNITY_IPHONE || UNITY_IOS)
        _ViewWeibo();
        #else
        #endif

    }
    public void OpenEvaluationAppstore()
    {
        #if !UNITY_EDITOR && (UNITY_IPHONE || UNITY_IOS)
        _ViewEvaluationAppstore();
        #else
        #endif
    }
}
