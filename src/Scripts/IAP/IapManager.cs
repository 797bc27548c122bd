/*
 * Tracks which in-app products the player owns and starts purchases and restores through
 * PluginManager's IAPScript. Ownership is stored in PlayerPrefs under the short product id that
 * GetIAPID maps each IAPID_ key to, so the Buy methods, IsBuy and SetBuy all use the same keys.
 * Awake subscribes handlers to PluginManager's IAP events. Purchase success and a restore query
 * mark products owned and clear the pending goods list. Purchase and restore success turn ads off
 * in GameManager once the no-ads product is owned. The singleton creates its own GameObject on
 * first access if none exists.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

/// <summary>
/// One entry in the list of rights not yet purchased; CheckRights and SetRights match entries by
/// type and by itemIdx.
/// </summary>
public class Goods
{
    public ItemType type;
    public int itemIdx = -1;
    public string iapId = string.Empty;
    public bool isBuy;
    public Goods(ItemType type, int itemIdx, string iapId, bool isBuy)
    {
        this.type = type;
        this.itemIdx = itemIdx;
        this.iapId = iapId;
        this.isBuy = isBuy;
    }
}

public class IapManager : MonoBehaviour
{
    public const string IAPID_AFRICA = "IAPID_AFRICA";
    public const string IAPID_EUROPE = "IAPID_EUROPE";
    public const string IAPID_TRANSPORT = "IAPID_TRANSPORT";
    public const string IAPID_NOADS = "IAPID_NOADS";

    //ItemType,itemIdx
    private List<Goods> allGoods = new List<Goods>();
    /// <summary>
    /// Maps a product id to its price string. OnIAPInfoGeted fills it and Awake creates it, so
    /// GetIAPPrice needs Awake to have run.
    /// </summary>
    private Dictionary<string, string> prices;
    /// <summary>
    /// Invoked by SetBuy each time a product is marked owned, including once per id during a
    /// restore query.
    /// </summary>
    public UnityAction onPurchaseItemsSuccess;

    static private IapManager _inst = null;

    /// <summary>
    /// AddComponent runs the new component's Awake at once, which stores it in _inst, so later
    /// calls return the same object.
    /// </summary>
    static public IapManager instance
    {
        get
        {
            if (_inst == null)
            {
                GameObject tmpGO = new GameObject("[IapManager]");
                return tmpGO.AddComponent<IapManager>();
            }
            else
            {
                return _inst;
            }
        }
        set
        {
            _inst = value;
        }
    }


    public bool CheckADRights()
    {
        string iapId = GetIAPID(IapManager.IAPID_AFRICA);
       
        if (IsBuy(iapId))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns false while an unpurchased goods entry matches. An entry matches when its type
    /// equals type and its itemIdx equals idx + 1, so idx 2 matches itemIdx 3. Once allGoods is
    /// cleared after a purchase or restore query, every check returns true.
    /// </summary>
    public bool CheckRights(ItemType type, int idx = -1)
    {
        foreach (Goods good in allGoods)
        {
            if (good.type == type && good.itemIdx == idx+1)
            {
                return false;
            }
        }
        return true;
    }

    public bool SetRights(ItemType type, int idx = -1)
    {
        foreach(Goods good in allGoods)
        {
            if (good.type == type && good.itemIdx == idx+1)
            {
                // The return follows immediately, so the foreach enumerator never advances over
                // the changed list.
                allGoods.Remove(good);
                // Stores the right under a "type_itemIdx" key, separate from the product-id keys
                // that IsBuy reads.
                PlayerPrefs.SetInt(type.ToString() + "_" + good.itemIdx.ToString(), 1);
                Debug.Log("SetRights for " + type.ToString() + "_" + good.itemIdx.ToString());
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Converts the IAPID_ key to its product id before the lookup; an unknown key or a price not
    /// yet received gives an empty string.
    /// </summary>
    public string GetIAPPrice(string iapKey)
    {
        string iapId = GetIAPID(iapKey);
        if (prices.ContainsKey(iapId))
        {
            return prices[iapId];
        }
        return string.Empty;
    }

    /// <summary>
    /// Unknown keys fall to the default branch and return an empty string. The returned ids are
    /// also the PlayerPrefs keys used by IsBuy and SetBuy.
    /// </summary>
    public string GetIAPID(string key)
    {
        string id = string.Empty;

        switch (key)
        {
            case IAPID_AFRICA:
                id = "2";
                break;
            case IAPID_EUROPE:
                id = "1";
                break;
            case IAPID_TRANSPORT:
                id = "3";
                break;
            case IAPID_NOADS:
                id = "4";
                break;
            default:
                break;
        }

        return id;
    }

    #region Interface of IAP

    public void GetIAPInfo()
    {
        PluginManager.Instance.iapPlugin.GetIAPInfoById(GetIAPID(IAPID_AFRICA));
        PluginManager.Instance.iapPlugin.GetIAPInfoById(GetIAPID(IAPID_NOADS));
        PluginManager.Instance.iapPlugin.GetIAPInfoById(GetIAPID(IAPID_EUROPE));
        PluginManager.Instance.iapPlugin.GetIAPInfoById(GetIAPID(IAPID_TRANSPORT));
    }

    public void CheckIAP()
    {
        PluginManager.Instance.iapPlugin.CheckIAP();
    }

    public void UseRedemptionCode(string code)
    {
        PluginManager.Instance.iapPlugin.UseRedemptionCode(code);
    }


    public void CopyToClip(string msg)
    {
        PluginManager.Instance.iapPlugin.CopyToClip(msg);
    }

    public bool SwitchState(string switchName)
    {
       return PluginManager.Instance.iapPlugin.SwitchState(switchName);
    }


    public bool GoWechat()
    {
        return PluginManager.Instance.iapPlugin.GoWechat();
    }


    /// <summary>
    /// Uses the same product id as BuyAfrica and returns without calling the plugin when that id is
    /// already owned.
    /// </summary>
    public void BuyAll()
    {
        string iapId = GetIAPID(IAPID_AFRICA);
        if(IsBuy(iapId))
        {
            return;
        }

        PluginManager.Instance.iapPlugin.PurchaseById(iapId, SkuType.Managed);
    }

    public void BuyItems()
    {
    }


    public void BuyAfrica()
    {
        string iapId = GetIAPID(IAPID_AFRICA);
        if (IsBuy(iapId))
        {
            return;
        }
        PluginManager.Instance.iapPlugin.PurchaseById(iapId, SkuType.Managed, 6, "解锁非洲", "解锁非洲");
    }

    public bool isBuyAfrica()
    {
        string iapId = GetIAPID(IAPID_AFRICA);
        return IsBuy(iapId);
    }

    public void BuyEurope()
    {
        string iapId = GetIAPID(IAPID_EUROPE);
        if (IsBuy(iapId))
        {
            return;
        }
        PluginManager.Instance.iapPlugin.PurchaseById(iapId, SkuType.Managed, 6, "解锁欧洲", "解锁欧洲");
    }

    public bool isBuyEurope()
    {
        string iapId = GetIAPID(IAPID_EUROPE);
        return IsBuy(iapId);
    }

    public void BuyTransport()
    {
        string iapId = GetIAPID(IAPID_TRANSPORT);
        if (IsBuy(iapId))
        {
            return;
        }
        PluginManager.Instance.iapPlugin.PurchaseById(iapId, SkuType.Managed, 3, "解锁交通工具", "解锁交通工具模块");
    }

    public bool isBuyTransport()
    {
        string iapId = GetIAPID(IAPID_TRANSPORT);
        return IsBuy(iapId);
    }

    public void BuyNoads()
    {
        string iapId = GetIAPID(IAPID_NOADS);
        if (IsBuy(iapId))
        {
            return;
        }
        PluginManager.Instance.iapPlugin.PurchaseById(iapId, SkuType.Managed, 6, "移除强制广告", "付费6元移除强制广告");
    }

    public bool isBuyNoads()
    {
        string iapId = GetIAPID(IAPID_NOADS);
        return IsBuy(iapId);
    }

    public void Restore()
    {
        PluginManager.Instance.iapPlugin.RestoreAllPurchases();
    }

    #endregion

    private void Awake()
    {
        // The first instance becomes _inst and survives scene loads; later instances destroy their
        // GameObject.
        if (_inst != null)
        {
            Destroy(gameObject);
        }
        else
        {
            _inst = this;
            DontDestroyOnLoad(gameObject);
        }

        InitGoods();

        InitIapCallback();

        prices = new Dictionary<string, string>();
    }

    /// <summary>
    /// Puts one eAll entry with itemIdx -1 into allGoods unless the product id for IAPID_AFRICA is
    /// already owned, in which case the list stays empty.
    /// </summary>
    private void InitGoods()
    {
        
            string iapId = GetIAPID(IAPID_AFRICA);
            allGoods.Clear();

            if (IsBuy(iapId))
            {
                return ;
            }
            Goods good = new Goods(ItemType.eAll, -1, GetIAPID(IAPID_AFRICA), false);
            allGoods.Add(good);
    }

    private void InitIapCallback()
    {
        PluginManager.Instance.OnIAPInfoGetedEvent += OnIAPInfoGeted;
        PluginManager.Instance.OnPurchaseSuccessEvent += OnPurchaseSuccess;
        PluginManager.Instance.OnPurchaseFailedEvent += OnPurchaseFailed;
        PluginManager.Instance.OnPurchaseCancelledEvent += OnPurchaseCancelled;
        PluginManager.Instance.OnRestoreFailedEvent += OnRestoreFailed;
        PluginManager.Instance.OnRestoreQuerySuccessEvent += OnRestoreQuerySuccess;
        PluginManager.Instance.OnRestoreSuccessEvent += OnRestoreSuccess;
        PluginManager.Instance.OnRestoreCancelledEvent += OnRestoreCancelled;
        PluginManager.Instance.OnNoRestoreEvent += OnNoRestore;

        PluginManager.Instance.OnStartIapEvent += OnProductRequestBegin;
        PluginManager.Instance.OnEndIapEvent += OnProductRequestEnd;
        PluginManager.Instance.OnProductsNotReadyEvent += OnProductsNotReady;
    }

    /// <summary>
    /// Any nonzero stored value counts as owned; a key never written reads as 0, meaning not owned.
    /// </summary>
    private bool IsBuy(string iapId)
    {
        bool isBuy = false;

        if (PlayerPrefs.GetInt(iapId, 0) == 0)
        {
            isBuy = false;
        }
        else
        {
            isBuy = true;
        }

        return isBuy;
    }

    /// <summary>
    /// Marks iapId owned before notifying onPurchaseItemsSuccess listeners, so listeners already
    /// see IsBuy as true.
    /// </summary>
    private void SetBuy(string iapId)
    {
        PlayerPrefs.SetInt(iapId, 1);
        if (onPurchaseItemsSuccess != null)
            onPurchaseItemsSuccess();
    }


    private void OnIAPInfoGeted(string iapID, string price)
    {
        Debug.Log("unity iap: " + iapID + ", price: " + price);
        // Dictionary.Add throws if the same product id is reported twice, so each id's price is
        // expected only once per run.
        prices.Add(iapID, price);
    }

    void OnPurchaseSuccess(string iapId)
    {
        SetBuy(iapId);
        // Clearing allGoods makes CheckRights return true for every item from now on, whichever
        // product was bought.
        allGoods.Clear();

        // Checks the stored no-ads flag rather than iapId, so any purchase turns ads off once
        // no-ads is owned.
        if (isBuyNoads())
        {            
            GameManager.instance.SetAdisshow(false);
        }
    }

    void OnPurchaseFailed(string iapId)
    {
    }

    void OnPurchaseCancelled(string iapId)
    {
    }

    void OnRestoreFailed(string iapId)
    {
    }

    void OnRestoreQuerySuccess(string[] iapIds)
    {
        Debug.Log("恢复购买成功");
        // A null or empty id array saves nothing, but allGoods is still cleared below.
        if (iapIds != null && iapIds.Length > 0)
        {
            for (int i = 0; i < iapIds.Length; i++)
            {
                string productId = iapIds[i];
                SetBuy(productId);
            }
        }
        allGoods.Clear();
    }

    /// <summary>
    /// Stores no ownership itself; it only reacts to a no-ads purchase already recorded, for
    /// example by OnRestoreQuerySuccess.
    /// </summary>
    void OnRestoreSuccess(string iapId)
    {
        if (isBuyNoads())
        {
            GameManager.instance.SetAdisshow(false);
        }

        Debug.Log("恢复购买成功！");
    }

    void OnRestoreCancelled(string iapId)
    {
    }

    void OnNoRestore()
    {
    }

    void OnProductRequestBegin()
    {
    }

    void OnProductRequestEnd()
    {
    }

    void OnProductsNotReady()
    {
    }
}
