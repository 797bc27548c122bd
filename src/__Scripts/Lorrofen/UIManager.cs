/*
 * Provides one persistent component that opens pop-up prefabs on a given canvas, blocks or
 * restores input, plays particle effects and measures the camera's view in world units. Each Show
 * method loads its prefab from Resources on first use into a static field, instantiates it,
 * parents it to the canvas and zeroes its RectTransform offsets so it fills its anchors. The
 * parental gate and the settings panel each keep one static instance that later calls reactivate,
 * while the other pages create a new instance on every call. Screen locking works by switching off
 * the scene object named EventSystem.
 */
using System.Collections;
using System.Collections.Generic;
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 属于逻辑的UI提示
/// </summary>
public class UIManager : MonoBehaviour
{
    public static readonly float LevelUpTime = 2f;
    public static readonly float PeriodUpTime = 2f;

    private bool isAwakeInit = true;
    private static UIManager _instance;
    /// <summary>
    /// Returns the registered instance, or builds a new GameObject named UIManager carrying this
    /// component when none exists, so no instance has to be placed in the scene.
    /// </summary>
    public static UIManager instance
    {
        get
        {
            if (_instance == null)
            {
                var tmp = new GameObject();
                tmp.name = "UIManager";
                _instance = tmp.AddComponent<UIManager>();
                _instance.isAwakeInit = false;
            }
            return _instance;
        }
    }

    /// <summary>
    /// Registers this component as the instance, and keeps its GameObject across scene loads, only
    /// while isAwakeInit is true.
    /// </summary>
    void Awake()
    {
        if (isAwakeInit)
        {
            DontDestroyOnLoad(gameObject);
            _instance = this;
        }
    }

    private void OpenScene(string sceneName, float delayTime = 0f, bool syncOpen = false)
    {

    }

    /// <summary>
    /// A positive unlockTime re-enables input that many seconds after the lock; the default of -1,
    /// or any value of zero or less, leaves input blocked until UnlockScreen is called.
    /// </summary>
    public void LockScreen(float unlockTime = -1)
    {
        StartCoroutine(LockScreenCoroutine(unlockTime));
    }

    public void UnlockScreen()
    {
        StartCoroutine(UnlockScreenCoroutine(0));
    }
    public IEnumerator LockScreenCoroutine(float unlockTime)
    {
        // The lock takes effect after a 0.01-second wait, not on the calling frame.
        yield return new WaitForSeconds(0.01f);
        // Finds the EventSystem by object name; disabling it stops UI input events from being
        // processed.
        GameObject go = GameObject.Find("EventSystem");
        EventSystem eventSystem = go.GetComponent<EventSystem>();
        eventSystem.enabled = false; ;

        if (unlockTime > 0)
        {
            StartCoroutine(UnlockScreenCoroutine(unlockTime));
        }
    }

    public IEnumerator UnlockScreenCoroutine(float time)
    {
        // Waits the given number of seconds, then always leaves the EventSystem enabled, whatever
        // its state was before.
        yield return new WaitForSeconds(time);
        GameObject go = GameObject.Find("EventSystem");
        EventSystem eventSystem = go.GetComponent<EventSystem>();
        eventSystem.enabled = false; ;
        eventSystem.enabled = true;
    }

    public static void DestroyChildren(Transform transform)
    {
        if (transform == null)
        {
            return;
        }

        // Destroy takes effect only at the end of the frame, so the children stay in place while
        // they are enumerated and none is skipped.
        foreach (Transform child in transform)
        {
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Instantiates the prefab at the Resources path under parent at local position pos, then
    /// starts each particle system that would not start by itself, so every system in the effect
    /// plays; the instance is not tracked here.
    /// </summary>
    public void ShowParticle3D(Transform parent, Vector3 pos, string path)
    {
        Transform par = GameObject.Instantiate(Resources.Load<GameObject>(path)).transform;
        par.parent = parent;
        par.localPosition = pos;
        ParticleSystem[] pars = par.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < pars.Length; i++)
        {
            if (!pars[i].playOnAwake)
            {
                pars[i].Play();
            }
        }


    }

    private static GameObject parentalGatePrefab;
    private static GameObject parentalGate;
    /// <summary>
    /// Returns the single gate component so the caller can set onParentAgree and onParentNotAgree
    /// before the player answers; both the prefab and the instance are kept in static fields and
    /// reused.
    /// </summary>
    public ParentalGate ShowParentalGate(Transform canvas)
    {
        if (canvas != null)
        {
            if (parentalGatePrefab == null)
            {
                parentalGatePrefab = Resources.Load<GameObject>("Lorrofen/ParentalGate");
            }
            if (parentalGate == null)
            {
                parentalGate = GameObject.Instantiate(parentalGatePrefab);
            }
            parentalGate.SetActive(true);
            // RefreshText clears any digits left from an earlier showing and reapplies the
            // localized texts before the gate is placed.
            parentalGate.GetComponent<ParentalGate>().RefreshText();
            parentalGate.transform.SetParent(canvas);
            parentalGate.transform.localScale = Vector3.one;
            // Zero offsetMax and offsetMin make the rect's edges coincide with its anchors, so
            // with stretch anchors the gate covers the whole canvas.
            parentalGate.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            parentalGate.GetComponent<RectTransform>().offsetMin = Vector2.zero;

        }
        // With a null canvas nothing is changed, and the gate from an earlier call is returned.
        return parentalGate.GetComponent<ParentalGate>();
    }

    private static GameObject settingPrefab;
    private static GameObject settingInst;
    /// <summary>
    /// Reuses one static instance in the same way as the parental gate; SetAsLastSibling moves it
    /// to the end of the canvas children so it draws above the other UI.
    /// </summary>
    public void ShowGameSetting(Transform canvas, bool normalSetting = true)
    {
        if (canvas != null)
        {
            if (settingPrefab == null)
            {
                settingPrefab = Resources.Load<GameObject>("Prefabs/GameSetting/GameSetting");
            }
            if (settingInst == null)
            {
                settingInst = GameObject.Instantiate(settingPrefab);
            }
            settingInst.SetActive(true);
            settingInst.transform.SetParent(canvas);
            settingInst.transform.localScale = Vector3.one;
            settingInst.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            settingInst.GetComponent<RectTransform>().offsetMin = Vector2.zero;
            settingInst.transform.SetAsLastSibling();
        }
    }

    private static GameObject releaxPrefab;
    /// <summary>
    /// Unlike the gate and the settings panel, each call creates a fresh instance and returns it,
    /// or null when canvas is null; the returned object is not tracked here.
    /// </summary>
    public GameObject ShowReleax(Transform canvas)
    {
        if (canvas != null)
        {
            if (releaxPrefab == null)
            {
                releaxPrefab = Resources.Load<GameObject>("Prefabs/Releax/Releax");
            }

            GameObject releaxInst = GameObject.Instantiate(releaxPrefab);
            releaxInst.SetActive(true);
            releaxInst.transform.SetParent(canvas);
            releaxInst.transform.localScale = Vector3.one;
            releaxInst.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            releaxInst.GetComponent<RectTransform>().offsetMin = Vector2.zero;

            return releaxInst;
        }
        return null;
    }


    /// <summary>
    /// Cached view size in world units; -1 marks it as not yet measured.
    /// </summary>
    private float screenWidth = -1, screenHeight = -1;
    /// <summary>
    /// Returns the width and height of the main camera's view in world units, at a distance equal
    /// to the camera's absolute z position; the first result is reused for every later call.
    /// </summary>
    public Vector2 GetScreenSize()
    {
        if (screenWidth >= 0 && screenHeight >= 0)
        {
            return new Vector2(screenWidth, screenHeight);
        }

        float leftUp_x, rightDown_x, rightDown_y, leftUp_y;
        // Viewport (1,1) gives the top-right corner, and the opposite corner is found by mirroring
        // it through the camera position: a camera at (0,0,-10) with its corner at (5,3) yields a
        // width of 10 and a height of 6.
        Vector3 vec = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, Mathf.Abs(Camera.main.transform.position.z)));
        leftUp_x = Camera.main.transform.position.x - (vec.x - Camera.main.transform.position.x);
        rightDown_x = vec.x;
        rightDown_y = vec.y;
        leftUp_y = Camera.main.transform.position.y - (vec.y - Camera.main.transform.position.y);
        screenWidth = rightDown_x - leftUp_x;
        screenHeight = rightDown_y - leftUp_y;
        return new Vector2(screenWidth, screenHeight); ;
    }

    private static GameObject africashopPrefab;
    /// <summary>
    /// Same pattern as ShowReleax: a new instance per call, returned to the caller, or null for a
    /// null canvas.
    /// </summary>
    public GameObject ShowAfricaShop(Transform canvas)
    {
        if (canvas != null)
        {
            if (africashopPrefab == null)
            {
                africashopPrefab = Resources.Load<GameObject>("Lorrofen/UI_shopafrica");
            }

            GameObject africashopInst = GameObject.Instantiate(africashopPrefab);
            africashopInst.SetActive(true);
            africashopInst.transform.SetParent(canvas);
            africashopInst.transform.localScale = Vector3.one;
            africashopInst.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            africashopInst.GetComponent<RectTransform>().offsetMin = Vector2.zero;

            return africashopInst;
        }
        return null;
    }

    private static GameObject europeshopPrefab;
    /// <summary>
    /// Same as ShowAfricaShop, using the Europe shop prefab.
    /// </summary>
    public GameObject ShowEuropeShop(Transform canvas)
    {
        if (canvas != null)
        {
            if (europeshopPrefab == null)
            {
                europeshopPrefab = Resources.Load<GameObject>("Lorrofen/UI_shopeurope");
            }

            GameObject europeshopInst = GameObject.Instantiate(europeshopPrefab);
            europeshopInst.SetActive(true);
            europeshopInst.transform.SetParent(canvas);
            europeshopInst.transform.localScale = Vector3.one;
            europeshopInst.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            europeshopInst.GetComponent<RectTransform>().offsetMin = Vector2.zero;

            return europeshopInst;
        }
        return null;
    }

    private static GameObject EvalutePrefab;
    /// <summary>
    /// Creates a new page on each call and gives it a fixed name, so other code can find it by that
    /// name; anchoredPosition3D is zeroed as well as the offsets, and the caller gets no reference
    /// back.
    /// </summary>
    public void ShowEvalute(Transform canvas)
    {
        if (canvas != null)
        {
            if (EvalutePrefab == null)
            {
                EvalutePrefab = Resources.Load<GameObject>("Lorrofen/UI_EvalutePage");
            }

            GameObject EvaluteInst = GameObject.Instantiate(EvalutePrefab);
            EvaluteInst.name = "Evalute";
            EvaluteInst.SetActive(true);
            EvaluteInst.transform.SetParent(canvas);
            EvaluteInst.transform.localScale = Vector3.one;
            EvaluteInst.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            EvaluteInst.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            EvaluteInst.GetComponent<RectTransform>().offsetMin = Vector2.zero;

        }
    }

    private static GameObject ExchangePrefab;
    /// <summary>
    /// Same instantiation as ShowEvalute, naming the instance UI_Exchange.
    /// </summary>
    public void ShowExchangePage(Transform canvas)
    {
        if (canvas != null)
        {
            if (ExchangePrefab == null)
            {
                ExchangePrefab = Resources.Load<GameObject>("Lorrofen/UI_Exchange");
            }

            GameObject ExchangeInst = GameObject.Instantiate(ExchangePrefab);
            ExchangeInst.name = "UI_Exchange";
            ExchangeInst.SetActive(true);
            ExchangeInst.transform.SetParent(canvas);
            ExchangeInst.transform.localScale = Vector3.one;
            ExchangeInst.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            ExchangeInst.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            ExchangeInst.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        }
    }

    private static GameObject AboutPagePrefab;
    /// <summary>
    /// Same as ShowEvalute, naming the instance AboutUs.
    /// </summary>
    public void ShowAboutPage(Transform canvas)
    {
        if (canvas != null)
        {
            if (AboutPagePrefab == null)
            {
                AboutPagePrefab = Resources.Load<GameObject>("Lorrofen/UI_AboutUs");
            }

            GameObject AboutUsInst = GameObject.Instantiate(AboutPagePrefab);
            AboutUsInst.name = "AboutUs";
            AboutUsInst.SetActive(true);
            AboutUsInst.transform.SetParent(canvas);
            AboutUsInst.transform.localScale = Vector3.one;
            AboutUsInst.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            AboutUsInst.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            AboutUsInst.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        }
    }

    private static GameObject ADshowPrefab;
    /// <summary>
    /// Same as ShowEvalute, naming the instance ADTip.
    /// </summary>
    public void ShowADPage(Transform canvas)
    {
        if (canvas != null)
        {
            if (ADshowPrefab == null)
            {
                ADshowPrefab = Resources.Load<GameObject>("Lorrofen/UI_ADtip");
            }

            GameObject ADshowInst = GameObject.Instantiate(ADshowPrefab);
            ADshowInst.name = "ADTip";
            ADshowInst.SetActive(true);
            ADshowInst.transform.SetParent(canvas);
            ADshowInst.transform.localScale = Vector3.one;
            ADshowInst.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            ADshowInst.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            ADshowInst.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        }
    }

    private static GameObject unlockPrefab;
    /// <summary>
    /// Same as ShowEvalute, naming the instance evaluteUnlock; a repeat call adds a second copy
    /// with the same name.
    /// </summary>
    public void ShowUnlockPage(Transform canvas)
    {
        if (canvas != null)
        {
            if (unlockPrefab == null)
            {
                unlockPrefab = Resources.Load<GameObject>("Lorrofen/evaluteUnlock");
            }

            GameObject unlockInst = GameObject.Instantiate(unlockPrefab);
            unlockInst.name = "evaluteUnlock";
            unlockInst.SetActive(true);
            unlockInst.transform.SetParent(canvas);
            unlockInst.transform.localScale = Vector3.one;
            unlockInst.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            unlockInst.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            unlockInst.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        }
    }
}
