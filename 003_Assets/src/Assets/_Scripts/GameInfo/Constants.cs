/// <summary>
/// Holds compile-time app settings: identifiers, ad keys, achievement and leaderboard ids, dialog
/// strings and in-app purchase ids.
/// </summary>
public static class Constants
{
	public const string AppID = "13";
	public const string AppTitle = "Word Search";
	public const string AppBundleID = "com.valranix.wordgames1.wordsearch";
	
	public const string amazonAppID = "YOUR_AMAZON_APP_KEY";
		
	public const string adMobID = "YOUR_ADMOB_BANNER_UNIT_ID" ;
	public const string adMobID_Interstitial = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID" ;
	
	public const int begDelay = 900; //15min
	
	
	public const string gameCircleIconName = "GameCircle";
	
	
	public static readonly string[] achievementIDs = new string[]
	{
		"WordSearchEagleEyes",
		"WordSearchFantastic",
	};

	public static readonly string[] leaderboardIDs = new string[]
	{
		"SprinkledButton","JellyBean",
		"CandiedOrange","MintySwirl",
		"BananaTreat","CandyCorn",
	};
	
	public const string purchaseDisabledTitle = "Unable to make Purchase";
	public const string purchaseDisabledPrompt = "It seems that in-app purchases are un-available. Please check your device and/or account and try again later.";
	public const string OK = "OK";

	public const string reviewTitle = "Enjoy this App?";
	public const string reviewCaption = "If so, please take the time to review it on the store";
	public const string reviewLater = "Maybe Later";
	public const string reviewNow = "Review It";
	
	//---------------------------------------- IN-APP BILLING ------------------------------------
	private const string rootID = "com.valranix.wordgames1.wordsearch."; 
	
	/// <summary>
	/// The purchase id list can name removeAdsID before its declaration because consts are fixed at
	/// compile time.
	/// </summary>
	public static readonly string[] allPurchaseTokens = new string[]
	{
			removeAdsID,
	};

	/// <summary>
	/// Built at compile time from rootID, which repeats AppBundleID with a trailing dot, so this id
	/// is AppBundleID followed by .removeAds.
	/// </summary>
	public const string removeAdsID = rootID + "removeAds"; 
	
}
