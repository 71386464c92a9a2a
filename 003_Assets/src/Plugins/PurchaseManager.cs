using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;
 
/// <summary>
/// Singleton that wraps the in-app purchase plugin behind static calls. Every static member reads
/// instance or allProducts, so CreatePurchaseManager must run before any of them.
/// </summary>
public class PurchaseManager : MonoBehaviour {
    public static PurchaseManager instance { get; private set;}

    //holder object for singleton pattern
    private static GameObject purchaseManagerGlobal=null;

    //thread control for the singleton
    private bool alreadyInTransaction = false;

    //turned on once the store reports available products
    public bool purchasesEnabled = false;

    /// <summary>
    /// Set only through setRestoreFlag, and cleared whenever PurchaseItem sends a request. It marks
    /// a restore only until the next purchase starts.
    /// </summary>
    public bool isRestoring {get; private set;} 
    private int restoreCount = 0;

    //our complete list of products.
    private static Dictionary<string,PurchaseInfo> allProducts = null;

    //current handler for asynchronous responses
    private PurchaseCompleteHandler currentHandler = null;

    //handler for events of restore transactions
    public static ProcessRestoreTransaction processRestoreTransaction;

    /// <summary>
    /// Always reports true. showAlert has no effect.
    /// </summary>
    public static bool CanMakePurchases(bool showAlert) {
        return true;
    }

    //called once at the very beginning to create the singleton object for the purchase manager
    public static void CreatePurchaseManager() {
        // Only the first call creates the object and the component and subscribes the events.
        // Later calls just reapply DontDestroyOnLoad to the same object.
        if (purchaseManagerGlobal == null) {
            //create a game object to hold the purchase manager
            Debug.Log("Creating purchase object!");
            purchaseManagerGlobal = new GameObject("_purchaseManagerGlobal");
    
            //tie the purchase manager component to it
            instance = purchaseManagerGlobal.AddComponent<PurchaseManager>();
            //initialize the IAP subsystem
            Initialize();
        }

        //we only want one version of the store manager and we don't want it destroyed when a new scene is loaded.
        DontDestroyOnLoad(purchaseManagerGlobal);
    }
	
	/// <summary>
	/// Purchases stay disabled until the next item data response turns them back on, so
	/// PurchaseItem refuses while this request is pending. Initialize also runs this on every
	/// resume after a pause.
	/// </summary>
	public static void reInitialize() {
		instance.purchasesEnabled = false;
		if (Application.platform == RuntimePlatform.Android) {
			AmazonIAP.initiateItemDataRequest( Constants.allPurchaseTokens );
		} else {
	        Debug.Log("Not running on an Android device!");	
		}
	}

    public static void LogTokenInfo() {
    }   
    
    //returns the formatted price for a given product ID
    public static string PriceForToken(string token) {
        // Needs Initialize to have created allProducts. An unknown token gives an empty string,
        // never null.
        PurchaseInfo info;
        if (allProducts.TryGetValue(token,out info)) {    
            return info.price;
        }
        return string.Empty;
    }
        
    //returns the formatted caption for a given product ID    
    public static string CaptionForToken(string token) {    
        PurchaseInfo info;
        if (allProducts.TryGetValue(token,out info) ) {        
            return info.caption;
        }
        return string.Empty;
    }
    
    //will return null if no caption is known    
    public static string GetCaptionForItem(string purchaseID) {
        // Maps the empty "unknown" result from CaptionForToken to null.
        string caption = CaptionForToken(purchaseID);
        if (caption.Length > 0) {
            return caption;
        }
        return null;
    }
    
    //called once on startup by CreatePurchaseManager()
    static void Initialize() {
        // Handlers are subscribed before the _AMZN object exists and before the first request goes
        // out. On other platforms nothing is subscribed and purchasesEnabled stays false, so every
        // PurchaseItem call fails.
        instance.purchasesEnabled = false;
        instance.alreadyInTransaction = false;
        allProducts = new Dictionary<string,PurchaseInfo>();

        if (Application.platform == RuntimePlatform.Android) {
            AmazonIAPManager.itemDataRequestFailedEvent += instance.itemDataRequestFailedEvent;
            AmazonIAPManager.itemDataRequestFinishedEvent += instance.itemDataRequestFinishedEvent;
            AmazonIAPManager.purchaseFailedEvent += instance.purchaseFailedEvent;
            AmazonIAPManager.purchaseSuccessfulEvent += instance.purchaseSuccessfulEvent;
            AmazonIAPManager.purchaseUpdatesRequestFailedEvent += instance.purchaseUpdatesRequestFailedEvent;
            AmazonIAPManager.purchaseUpdatesRequestSuccessfulEvent += instance.purchaseUpdatesRequestSuccessfulEvent;
            AmazonIAPManager.onSdkAvailableEvent += instance.onSdkAvailableEvent;
            AmazonIAPManager.onGetUserIdResponseEvent += instance.onGetUserIdResponseEvent;

            GameObject amzn = new GameObject( "_AMZN" );
            amzn.AddComponent<AmazonIAPManager>();

            reInitialize();
            
            // Subscribed once only, because Initialize runs only inside the guarded branch of
            // CreatePurchaseManager.
            PBInfo.onResumeAfterPause += reInitialize;
        } else {
            Debug.Log("Purchases not available!");
        } 
    }

    #region Events

        private void itemDataRequestFailedEvent() {
            AmazonIAP.Log( "itemDataRequestFailedEvent" );
        	purchasesEnabled = false;
        }
        
        /// <summary>
        /// Only this sets purchasesEnabled to true. reInitialize cleared it before the request, so
        /// an empty item list leaves purchases disabled. availableItems is replaced on every
        /// response, and a repeated sku keeps its last item.
        /// </summary>
        private void itemDataRequestFinishedEvent( List<string> unavailableSkus, List<AmazonItem> availableItems ) {
			PurchaseManager.unavailableSkus = unavailableSkus;
 			
 			if (availableItems != null && availableItems.Count > 0) {
 				purchasesEnabled = true;       
			}
			
            Debug.Log("itemDataRequestFinishedEvent. unavailable skus: " + unavailableSkus.Count + ", avaiable items: " + availableItems.Count ); 
            PurchaseManager.availableItems = new Dictionary<string, AmazonItem>();
			
            foreach (AmazonItem i in availableItems) {
                Debug.Log("Available Item: " + i.sku);
                PurchaseManager.availableItems[ i.sku ] = i;
            }
        }
        
        /// <summary>
        /// The pending handler hears of the failure, and the busy flag clears, before the alert
        /// appears.
        /// </summary>
        private void purchaseFailedEvent( string reason ) {
            AmazonIAP.Log( "purchaseFailedEvent: " + reason );
            GameGlobal.LogAction("TransactionFailed: " + reason);
            
            ProcessTransaction("FAILED", 1, reason, false);
            AlertBoxDialog.ShowAlertBox(null, "Purchase Failed", "Unable to complete purchase at this time. Please try again later.\n" + reason, "OK", null, true, null, 0);
        }
        
        private void purchaseSuccessfulEvent( AmazonReceipt receipt ) {
            AmazonIAP.Log( "purchaseSuccessfulEvent: " + receipt );
            GameGlobal.LogAction("Purchase Event:" + receipt.sku + ";ID =  " + receipt.token +  "; " + receipt.subscriptionStartDate);
                       
                       
            // The sku becomes the productID, and the whole receipt is passed on as the raw
            // transaction.
            ProcessTransaction(receipt.sku, 1, receipt, true);
            AlertBoxDialog.ShowAlertBox(null, "Purchase Completed", "Thank you for your purchase.", "OK", null, true, null, 0);
        }
        
        private void purchaseUpdatesRequestFailedEvent() {
            AmazonIAP.Log( "purchaseUpdatesRequestFailedEvent" );
        }
        
        private void purchaseUpdatesRequestSuccessfulEvent( List<string> revokedSkus, List<AmazonReceipt> receipts ) {
            AmazonIAP.Log( "purchaseUpdatesRequestSuccessfulEvent. revoked skus: " + revokedSkus.Count + ", purchased SKUs: " + receipts.Count );
            
            foreach (string s in revokedSkus) {
            	Debug.Log("Revoked: " + s);
            }
            
            // Revoked skus are only logged. This loop can turn didPurchaseRemoveAds on but never
            // off.
            foreach (AmazonReceipt r in receipts) {
                if (r.sku == "com.valranix.wordgames1.wordsearch.removeAds") {
                    GameGlobal.didPurchaseRemoveAds = true;
                    PBInfo.onOrientationChanged();
                }            
                AmazonIAP.Log( r.ToString() );
            }
        }
        
        private void onSdkAvailableEvent( bool isTestMode ) {
            AmazonIAP.Log( "onSdkAvailableEvent. isTestMode: " + isTestMode );
        }
        
        private void onGetUserIdResponseEvent( string userId) {
            PurchaseManager.userId = userId;
            
            AmazonIAP.Log( "onGetUserIdResponseEvent: " + userId );
        }

    #endregion    
    
    
    public static void RestorePurchases() {

    }
    
    //sets a flag that we can check to see if the purchase is due to a restoration or not
    public static void setRestoreFlag(bool val) {
        instance.isRestoring = val;
    }

    //here we verify that we can still use the ad upgrade power
    public static bool validateAdUpgrade() {
        if (GameGlobal.hasAds) {
            return true;
        }
        
        return false;
    }

    //take the ios locale (extremely platform specific) and return a culture info if valid    
    private static System.Globalization.CultureInfo cultureInfoFromIOSLocale(string iosLocale) {
        // Expects a "ll_CC@..." shape: an '@', at least 5 characters and '_' at index 2. For
        // example "en_US@currency=USD" becomes "en-US". Returns null for any other shape or a name
        // CultureInfo rejects.
        System.Globalization.CultureInfo info = null;
        
        //minimum required to parse!        
        if (!iosLocale.Contains("@") || iosLocale.Length < 5 || iosLocale[2] != '_') {
            return info;
        }
        
        //this is what we need for .NET type of support
        string newLocale = iosLocale.Substring(0,2)+"-"+iosLocale.Substring(3,2);
        Debug.Log("new locale: " + newLocale);
        
        try {
            info = new System.Globalization.CultureInfo(newLocale);
        } catch (System.Exception e) {
            Debug.Log("error => " + e.Message);
            info = null;
        }
        
        return info;
    }

    //shared transaction handler
    static private void ProcessTransaction(string productID, int quantity, object rawTransaction, bool success) {

        //cleanup 
        instance.alreadyInTransaction = false;

        // alreadyInTransaction is cleared even when no handler is set, so any result unblocks
        // PurchaseItem again. The handler gets one result and is then dropped.
        if (instance.currentHandler != null) {
            instance.currentHandler(productID, quantity, rawTransaction, success);
            instance.currentHandler = null;
        } else {
            Debug.Log("Current Handler is not set!");
        }
    }

    //try to buy a product with the purchase manager
    //calls the handler on success/fail/abort
    static public void PurchaseItem( string purchaseID, int quantity, PurchaseCompleteHandler handler) {
        // Only one purchase may be pending at a time. A refused call gets its own handler called
        // at once with a null transaction, before PurchaseItem returns, and a pending handler is
        // left in place.
        if (instance.purchasesEnabled && !instance.alreadyInTransaction) {
            instance.alreadyInTransaction = true;
            instance.currentHandler = handler;
            
            Debug.Log("Attempting to buy " + quantity + " of "+purchaseID);

            //disables the restore flag - in case it was set.
            instance.isRestoring = false;
            
            // The request carries no quantity, and both result events report a quantity of 1.
            AmazonIAP.initiatePurchaseRequest( purchaseID );
        }
        else {
            if (instance.alreadyInTransaction) {
                Debug.Log("Already waiting on transaction to complete!");
                handler(purchaseID, quantity, null, false);                    
            } else {
                instance.currentHandler = null;
                Debug.Log("Purchases disabled");
                handler(purchaseID, quantity, null, false);                    
            }
        }
    }
    
    //main unity thread function
    void Start () {

    }
    
    //main unity thread function
    //no need for fixedupdate
    void Update () {
    }   
    
    //called as our singleton is being destroyed - unsubscribe from our native event handlers
    void OnDestroy () {
        // Same platform test as Initialize, so subscribe and unsubscribe stay paired.
        if ( Application.platform == RuntimePlatform.Android ) {       
            AmazonIAPManager.itemDataRequestFailedEvent -= itemDataRequestFailedEvent;
            AmazonIAPManager.itemDataRequestFinishedEvent -= itemDataRequestFinishedEvent;
            AmazonIAPManager.purchaseFailedEvent -= purchaseFailedEvent;
            AmazonIAPManager.purchaseSuccessfulEvent -= purchaseSuccessfulEvent;
            AmazonIAPManager.purchaseUpdatesRequestFailedEvent -= purchaseUpdatesRequestFailedEvent;
            AmazonIAPManager.purchaseUpdatesRequestSuccessfulEvent -= purchaseUpdatesRequestSuccessfulEvent;
            AmazonIAPManager.onSdkAvailableEvent -= onSdkAvailableEvent;
            AmazonIAPManager.onGetUserIdResponseEvent -= onGetUserIdResponseEvent;
        }
    }
    
    /// <summary>
    /// userId is null until the user id response arrives. availableItems and unavailableSkus are
    /// null until the first item data response.
    /// </summary>
    public static string userId{ get; private set;}
    public static Dictionary<string,AmazonItem> availableItems{ get; private set;}
    public static List<string> unavailableSkus{ get; private set;}
}
