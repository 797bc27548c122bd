// Plain stand-in for the phone's billing plug-in. It answers like the store, by SendMessage to the object named
// in setGameObjectName: by default nothing is paid. Only a test's own call (MarkPaid) marks products paid.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum SkuType { Managed }

public class IapAdapter
{
    private static IapAdapter instance;
    private static readonly HashSet<string> paid = new HashSet<string>();
    private string receiver;

    static IapAdapter() { Host.OnReset += () => paid.Clear(); }

    public static IapAdapter getInstance() { return instance ?? (instance = new IapAdapter()); }

    /// <summary>For tests only: the store answers these products as paid.</summary>
    public static void MarkPaid(params string[] productIds) { paid.UnionWith(productIds); }

    private void Answer(string method, string message)
    {
        GameObject go = GameObject.Find(receiver);
        if (go != null) go.SendMessage(method, message);
    }

    public void setGameObjectName(string gameObjectName) { receiver = gameObjectName; }
    public void checkIAP() { Host.Record("IapAdapter.checkIAP"); }
    public void query() { Host.Record("IapAdapter.query"); }
    public void CopyToClip(string msg) { Host.Record("IapAdapter.CopyToClip(" + msg + ")"); }
    public void UseRedemptionCode(string code) { Host.Record("IapAdapter.UseRedemptionCode(" + code + ")"); }
    public bool SwitchState(string switchName) { return false; }
    public bool GoWechat() { return false; }

    public void purchase(string productId, string style, int price, string productName, string productDesc)
    {
        Host.Record("IapAdapter.purchase(" + productId + ")");
        string json = "{\"product_id\":\"" + productId + "\"}";
        Answer("OnProductRequestBegin", "");
        Answer(paid.Contains(productId) ? "OnPurchaseSuccess" : "OnPurchaseFailed", json);
        Answer("OnProductRequestEnd", "");
    }

    public void restore()
    {
        Host.Record("IapAdapter.restore");
        if (paid.Count == 0) Answer("OnNoRestore", "");
        else Answer("OnRestoreQuerySuccess", "{\"product_ids\":[" + string.Join(",", paid.Select(p => "\"" + p + "\"")) + "]}");
    }
}
