// Stand-in for the Amazon In-App Purchasing Unity plugin (AmazonIAP, AmazonIAPManager, AmazonItem,
// AmazonReceipt). Like the real plugin, a request goes to the "Java side", which answers later through
// UnitySendMessage to the AmazonIAPManager object (delivered on the next Unity frame), and the manager
// raises the C# events. The store: every requested SKU is available at its price; a purchase is paid
// only when a test marked the SKU paid (AmazonIAP.MarkPaidForTest), otherwise the purchase fails.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using UnityEngine;

/// <summary>An item of the store catalog, as the item-data request reports it.</summary>
public class AmazonItem
{
    public string sku;
    public string type;
    public string price;
    public string title;
    public string description;
    public string smallIconUrl;

    public override string ToString()
    {
        return string.Format("<AmazonItem> type: {0}, sku: {1}, price: {2}, title: {3}, description: {4}", type, sku, price, title, description);
    }
}

/// <summary>The receipt of a purchase.</summary>
public class AmazonReceipt
{
    public string type;
    public string token;
    public string sku;
    public long subscriptionStartDate;
    public long subscriptionEndDate;

    public override string ToString()
    {
        return string.Format("<AmazonReceipt> type: {0}, token: {1}, sku: {2}", type, token, sku);
    }
}

/// <summary>The plugin's calls into the (stand-in) Java side of the Amazon IAP SDK.</summary>
public static class AmazonIAP
{
    /// <summary>Name of the object the Java side sends its answers to (the AmazonIAPManager).</summary>
    public const string ManagerObjectName = "AmazonIAPManager";
    /// <summary>Price of every SKU.</summary>
    public const string DefaultPrice = "$0.99";

    static readonly HashSet<string> s_paid = new HashSet<string>();
    static readonly Dictionary<string, AmazonReceipt> s_receipts = new Dictionary<string, AmazonReceipt>();
    internal static bool s_sdkStarted;
    static int s_nextToken = 1;

    internal static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };

    // ------------------------------------------------------------ test hooks

    /// <summary>Test hook: from now on a purchase of this SKU is paid.</summary>
    public static void MarkPaidForTest(string sku)
    {
        s_paid.Add(sku);
    }

    /// <summary>Back to a fresh store: nothing paid, SDK not started.</summary>
    public static void ResetForTest()
    {
        s_paid.Clear();
        s_receipts.Clear();
        s_sdkStarted = false;
        s_nextToken = 1;
        AmazonIAPManager.ClearEvents();
    }

    // ------------------------------------------------------------ plugin API

    /// <summary>Asks the store for these SKUs; answers with itemDataRequestFinishedEvent.</summary>
    public static void initiateItemDataRequest(string[] items)
    {
        StartSdk();
        var available = new List<AmazonItem>();
        var unavailable = new List<string>();
        if (items != null)
        {
            foreach (string sku in items)
            {
                if (string.IsNullOrEmpty(sku)) continue;
                available.Add(ItemFor(sku));
            }
        }
        Log("AmazonIAP (Java): item data request for " + (items == null ? 0 : items.Length) + " SKU(s)");
        Send("itemDataRequestFinished", JsonSerializer.Serialize(new ItemDataAnswer { unavailableSkus = unavailable, availableItems = available }, Json));
    }

    /// <summary>Starts a purchase; answers with purchaseSuccessfulEvent when the SKU is paid, else purchaseFailedEvent.</summary>
    public static void initiatePurchaseRequest(string sku)
    {
        StartSdk();
        if (sku != null && s_paid.Contains(sku))
        {
            Log("AmazonIAP (Java): purchase of " + sku + " paid");
            Send("purchaseSuccessful", JsonSerializer.Serialize(ReceiptFor(sku), Json));
        }
        else
        {
            Log("AmazonIAP (Java): purchase of " + sku + " not paid");
            Send("purchaseFailed", "FAILED");
        }
    }

    public static void Log(string message)
    {
        Debug.Log(message);
    }

    // ------------------------------------------------------------ Java side

    static void StartSdk()
    {
        if (s_sdkStarted) return;
        s_sdkStarted = true;
        // the SDK reports that it is up; the stand-in store is a sandbox (test mode)
        Send("onSdkAvailable", "true");
    }

    static void Send(string method, string message)
    {
        UnityHost.UnitySendMessage(ManagerObjectName, method, message);
    }

    static AmazonItem ItemFor(string sku)
    {
        string name = sku.Substring(sku.LastIndexOf('.') + 1);
        return new AmazonItem
        {
            sku = sku,
            type = "ENTITLED",
            price = DefaultPrice,
            title = name,
            description = name + " (" + sku + ")",
            smallIconUrl = string.Empty,
        };
    }

    static AmazonReceipt ReceiptFor(string sku)
    {
        AmazonReceipt r;
        if (!s_receipts.TryGetValue(sku, out r))
        {
            r = new AmazonReceipt
            {
                type = "ENTITLED",
                sku = sku,
                token = "standin-receipt-" + (s_nextToken++).ToString(CultureInfo.InvariantCulture),
                subscriptionStartDate = 0,
                subscriptionEndDate = 0,
            };
            s_receipts[sku] = r;
        }
        return r;
    }

    internal class ItemDataAnswer
    {
        public List<string> unavailableSkus;
        public List<AmazonItem> availableItems;
    }

    internal class PurchaseUpdatesAnswer
    {
        public List<string> revokedSkus;
        public List<AmazonReceipt> receipts;
    }
}

/// <summary>
/// Receives the Java side's answers (UnitySendMessage to the object named "AmazonIAPManager") and
/// raises the plugin's events. Add it to any object: it renames that object and keeps it across scenes.
/// </summary>
public class AmazonIAPManager : MonoBehaviour
{
    public static event Action itemDataRequestFailedEvent;
    public static event Action<List<string>, List<AmazonItem>> itemDataRequestFinishedEvent;
    public static event Action<string> purchaseFailedEvent;
    public static event Action<AmazonReceipt> purchaseSuccessfulEvent;
    public static event Action purchaseUpdatesRequestFailedEvent;
    public static event Action<List<string>, List<AmazonReceipt>> purchaseUpdatesRequestSuccessfulEvent;
    public static event Action<bool> onSdkAvailableEvent;
    public static event Action<string> onGetUserIdResponseEvent;

    internal static void ClearEvents()
    {
        itemDataRequestFailedEvent = null;
        itemDataRequestFinishedEvent = null;
        purchaseFailedEvent = null;
        purchaseSuccessfulEvent = null;
        purchaseUpdatesRequestFailedEvent = null;
        purchaseUpdatesRequestSuccessfulEvent = null;
        onSdkAvailableEvent = null;
        onGetUserIdResponseEvent = null;
    }

    void Awake()
    {
        // the Java side sends its messages to this name
        gameObject.name = AmazonIAP.ManagerObjectName;
        DontDestroyOnLoad(gameObject);
        AmazonIAP.s_sdkStarted = false;   // a new listener: the SDK reports itself again on the next request
    }

    public void itemDataRequestFailed(string empty)
    {
        if (itemDataRequestFailedEvent != null) itemDataRequestFailedEvent();
    }

    public void itemDataRequestFinished(string json)
    {
        var answer = JsonSerializer.Deserialize<AmazonIAP.ItemDataAnswer>(json, AmazonIAP.Json);
        if (itemDataRequestFinishedEvent != null)
            itemDataRequestFinishedEvent(answer.unavailableSkus ?? new List<string>(), answer.availableItems ?? new List<AmazonItem>());
    }

    public void purchaseFailed(string reason)
    {
        if (purchaseFailedEvent != null) purchaseFailedEvent(reason);
    }

    public void purchaseSuccessful(string json)
    {
        var receipt = JsonSerializer.Deserialize<AmazonReceipt>(json, AmazonIAP.Json);
        if (purchaseSuccessfulEvent != null) purchaseSuccessfulEvent(receipt);
    }

    public void purchaseUpdatesRequestFailed(string empty)
    {
        if (purchaseUpdatesRequestFailedEvent != null) purchaseUpdatesRequestFailedEvent();
    }

    public void purchaseUpdatesRequestSuccessful(string json)
    {
        var answer = JsonSerializer.Deserialize<AmazonIAP.PurchaseUpdatesAnswer>(json, AmazonIAP.Json);
        if (purchaseUpdatesRequestSuccessfulEvent != null)
            purchaseUpdatesRequestSuccessfulEvent(answer.revokedSkus ?? new List<string>(), answer.receipts ?? new List<AmazonReceipt>());
    }

    public void onSdkAvailable(string isTestModeString)
    {
        if (onSdkAvailableEvent != null) onSdkAvailableEvent(isTestModeString == "true" || isTestModeString == "True");
    }

    public void onGetUserIdResponse(string userId)
    {
        if (onGetUserIdResponseEvent != null) onGetUserIdResponseEvent(userId);
    }
}
