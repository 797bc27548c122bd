/*
 * Central MonoBehaviour singleton that owns the native plugin wrappers for IAP, sharing and
 * runtime permissions, and turns native callbacks into C# events. Each wrapper is created lazily
 * and given this GameObject's name. The private handlers that take a string message have no C#
 * callers here; they are reached by name on that GameObject. IAP handlers parse the message with
 * SimpleJSON, pull out the product id or price, and raise the matching event for subscribers such
 * as IapManager. The class also persists an ad-removed flag, tracks whether a product request is
 * in progress, and schedules the native icon ad.
 */
using UnityEngine;
using System;
using System.Collections;
using SimpleJSON;
using UnityEngine.UI;
using UnityEngine.Events;



public class PluginManager : MonoBehaviour
{
    #region AD

    bool m_isAdRemovedByIAP;
    /// <summary>
    /// PlayerPrefs key that holds 1 once ads were removed by a purchase.
    /// </summary>
    string keyForAdRemovedByIAP = "IsAdRemovedByIAP";

    #endregion

    #region Share
    ShareControllerScript m_sharePlugin;
    #endregion

    #region Permissiom
    public System.Action<bool> OnPermissionAction;
    RuntimePermissionScript m_permissiom;
    #endregion

    #region IAP
    /// <summary>
    /// True from the start of a product request until one second after it ends; read through isIap.
    /// </summary>
    bool m_isIap;
    IAPScript m_iapPlugin;


    public event System.Action<string, string> OnIAPInfoGetedEvent;

    public event System.Action<string[]> OnRestoreQuerySuccessEvent;
    public event System.Action<string> OnRestoreSuccessEvent;
    public event System.Action<string> OnRestoreCancelledEvent;
    public event System.Action<string> OnRestoreFailedEvent;

    public event System.Action<string> OnPurchaseCancelledEvent;
    public event System.Action<string> OnPurchaseSuccessEvent;
    public event System.Action<string> OnPurchaseFailedEvent;
    public event System.Action OnNoRestoreEvent;

    public event System.Action OnStartIapEvent;
    public event System.Action OnEndIapEvent;

    public event System.Action OnProductsNotReadyEvent;

    void OnIAPInfoGeted(string message)
    {
        Debug.Log("OnIAPInfoGeted.message: " + message);
        // Expects a JSON object carrying product_id and product_price fields.
        JSONObject json = JSON.Parse(message).AsObject;
        string iapID = json["product_id"].ToString();
        string price = json["product_price"].ToString();
        if (null != OnIAPInfoGetedEvent)
            OnIAPInfoGetedEvent(iapID, price);
    }


    void OnPurchaseSuccess(string message)
    {
        JSONObject json = JSON.Parse(message).AsObject;
        string productId = json["product_id"].ToString();
        Debug.Log("OnPurchaseSuccess: " + productId);
        Debug.Log("OnPurchaseSuccessEvent: " + OnPurchaseSuccessEvent);
        if (null != OnPurchaseSuccessEvent)
            OnPurchaseSuccessEvent(productId);
    }

    void OnPurchaseFailed(string message)
    {
        JSONObject json = JSON.Parse(message).AsObject;
        string productId = json["product_id"].ToString();

        if (null != OnPurchaseFailedEvent)
            OnPurchaseFailedEvent(productId);
    }

    void OnPurchaseCancelled(string message)
    {
        JSONObject json = JSON.Parse(message).AsObject;
        string productId = json["product_id"].ToString();

        if (null != OnPurchaseCancelledEvent)
            OnPurchaseCancelledEvent(productId);
    }

    void OnRestoreFailed(string message)
    {
        JSONObject json = JSON.Parse(message).AsObject;
        string productId = json["product_id"].ToString();

        if (null != OnRestoreFailedEvent)
            OnRestoreFailedEvent(productId);
    }

    void OnRestoreQuerySuccess(string message)
    {
        // A null or empty message still raises the event, with null instead of an array, which
        // IapManager treats as nothing to restore.
        if (string.IsNullOrEmpty(message))
        {
            if (OnRestoreQuerySuccessEvent != null)
                OnRestoreQuerySuccessEvent(null);
        }
        else
        {
            JSONObject json = JSON.Parse(message).AsObject;
            JSONArray productIds = json["product_ids"].AsArray;
            // The array has one slot per entry in product_ids, in the same order.
            string[] _PIds = new string[productIds.Count];
            for (int i = 0; i < productIds.Count; i++)
            {
                _PIds[i] = (string)productIds[i];
            }

            if (OnRestoreQuerySuccessEvent != null)
                OnRestoreQuerySuccessEvent(_PIds);
        }
    }

    void OnRestoreSuccess(string message)
    {
        JSONObject json = JSON.Parse(message).AsObject;
        string productId = json["product_id"].ToString();

        if (null != OnRestoreSuccessEvent)
            OnRestoreSuccessEvent(productId);
    }

    void OnRestoreCancelled(string message)
    {
        JSONObject json = JSON.Parse(message).AsObject;
        string productId = json["product_id"].ToString();

        if (null != OnRestoreCancelledEvent)
            OnRestoreCancelledEvent(productId);
    }

    void OnNoRestore(string message)
    {
        if (null != OnNoRestoreEvent)
            OnNoRestoreEvent();
    }

    void OnProductRequestBegin(string message)
    {
        if (null != OnStartIapEvent)
            OnStartIapEvent();
        // Cancels a StopIap still pending from an earlier request end, so a request starting
        // within that one-second window keeps isIap true.
        CancelInvoke("StopIap");
        m_isIap = true;
    }

    void OnProductRequestEnd(string message)
    {
        if (null != OnEndIapEvent)
            OnEndIapEvent();

        // Resets isIap one second later rather than now. Invoke finds StopIap by name, so renaming
        // that method breaks the reset.
        Invoke("StopIap", 1f);
    }

    void StopIap()
    {
        m_isIap = false;
    }

    void OnProductsNotReady(string message)
    {
        if (null != OnProductsNotReadyEvent)
            OnProductsNotReadyEvent();
    }

    #endregion


    #region UnityMethods

    static PluginManager m_instance;
    /// <summary>
    /// Screen rectangle shared by every native icon ad call in this class.
    /// </summary>
    private Rect rect = new Rect(30, 800, 150, 150);
    private bool showIconAd = true;

    private void Awake()
    {
        // Only the first instance initializes and survives scene loads; any later PluginManager
        // destroys its own GameObject.
        if (!m_instance)
        {
            m_instance = this;
            DontDestroyOnLoad(gameObject);

            // Any stored value above 0 means ads were removed.
            m_isAdRemovedByIAP = PlayerPrefs.GetInt(keyForAdRemovedByIAP, 0) > 0;
            if (!IsAdRemovedByIAP)
            {
                // Started by method name, so the coroutine's name must match this string.
                StartCoroutine("CheckIfBannerCanShow");
            }

            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {
                AnalyAdapter.getInstance().setGameObjectName(gameObject.name);
            }
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Waits in one-second steps while the scene with build index 0 is active.
    /// </summary>
    IEnumerator CheckIfBannerCanShow()
    {
        if (IsAdRemovedByIAP)
            yield return null;

        while (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 0)
        {
            yield return new WaitForSeconds(1f);
        }

        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex > 0)
        {

        }
    }

    #endregion    

    #region Properties

    public static bool netAvailable
    {
        get { return (Application.internetReachability != NetworkReachability.NotReachable); }
    }

    public static bool isWifi
    {
        // Unity reports ReachableViaLocalAreaNetwork for Wi-Fi or cable, so this is false on
        // mobile data.
        get { return (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork); }
    }

    public bool IsAdRemovedByIAP
    {
        get { return m_isAdRemovedByIAP; }
        // Only true is stored, both in memory and to PlayerPrefs with an immediate Save. Assigning
        // false is ignored, so the flag cannot be cleared here.
        set
        {
            if (value)
            {
                m_isAdRemovedByIAP = value;

                PlayerPrefs.SetInt(keyForAdRemovedByIAP, 1);
                PlayerPrefs.Save();
            }
        }
    }

    public ShareControllerScript sharePlugin
    {
        get
        {
            if (m_sharePlugin == null)
            {
                m_sharePlugin = new ShareControllerScript();
                m_sharePlugin.SetGameObjectNameForShare(gameObject.name);
            }

            return m_sharePlugin;
        }
    }

    /// <summary>
    /// If no instance exists, adds a PluginManager to a new "[PluginManager]" GameObject. Its Awake
    /// runs during AddComponent and stores it in m_instance, so that name becomes the one passed to
    /// the wrappers.
    /// </summary>
    public static PluginManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                GameObject tmpGO = new GameObject("[PluginManager]");
                return tmpGO.AddComponent<PluginManager>();
            }
            else
            {
                return m_instance;
            }
        }
    }

    public bool isIap
    {
        get
        {
            return m_isIap;
        }
    }

    /// <summary>
    /// The wrapper is built once and told this GameObject's name at that moment; a later rename is
    /// not passed on.
    /// </summary>
    public IAPScript iapPlugin
    {
        get
        {
            if (m_iapPlugin == null)
            {
                m_iapPlugin = new IAPScript();
                m_iapPlugin.SetGameObjectNameForIAP(gameObject.name);
            }

            return m_iapPlugin;
        }
    }
    #endregion

    #region Permissiom

    public RuntimePermissionScript permissiom
    {
        get
        {
            if (m_permissiom == null)
            {
                m_permissiom = new RuntimePermissionScript();
                Debug.Log("permissiom: " + gameObject.name);
                m_permissiom.setGameObjectName(gameObject.name);
            }
            return m_permissiom;
        }
    }

    /// <summary>
    /// The request code and flags are passed through unchanged; the granted and denied handlers
    /// ignore the code they get back.
    /// </summary>
    public void RequestPermission()
    {
        permissiom.requestRuntimePermissions(100, 8388608L);
    }

    /// <summary>
    /// Listeners get true here and false from onPermissionDenied; with no listener, the result is
    /// dropped.
    /// </summary>
    void onPermissionGranted(string requestCode)
    {
        if (null != OnPermissionAction)
            OnPermissionAction(true);
    }

    void onPermissionDenied(string requestCode)
    {
        if (null != OnPermissionAction)

            OnPermissionAction(false);
    }
    #endregion

    #region AndroidHelper
    public void QuitGame()
    {
        // Calls the Java method quitGame on the object from AndroidHelper, so it only works in
        // Android builds.
        AndroidHelper.getObj().Call("quitGame");
    }

    public event System.Action OnRateusSuccedEvent;
    public void OnRateusSucced()
    {
        if (null != OnRateusSuccedEvent)
        {
            OnRateusSuccedEvent();
        }
    }

    public void ShowHint(string msg)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            InternalAdapter.getInstance().makeToast(msg);
        }
    }
    #endregion

    #region NICON AD
    public void ShowNativeIconAd()
    {
        // The scheduled callback reads showIconAd when it runs, not when scheduled, so a later
        // ShowNativeIconAd(false) keeps it from showing the ad.
        ScheduleManager.Schedule(() =>
        {
            if (showIconAd)
            {
                ADManager.instance.ShowNativeIconAD(rect);
            }
        }, 0, true, 30);
    }

    public void ShowNativeIconAd(bool show)
    {
        if (show)
        {
            showIconAd = true;
            ADManager.instance.ShowNativeIconAD(rect);
        }
        else
        {
            showIconAd = false;
            ADManager.instance.HideNativeIconAD();
        }
    }
    #endregion
}
