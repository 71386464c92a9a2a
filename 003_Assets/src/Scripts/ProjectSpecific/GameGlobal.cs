using UnityEngine;

// The program's start: put it on its own GameObject in the menu scene ("wordsearch_menu"), ahead of the
// AudioManager, so that the settings exist before anything reads them. It lives across scenes.
public class GameGlobal : MonoBehaviour
{
	private const string kDidPurchaseRemoveAds = "didPurchaseRemoveAds";

	//holder object for the singleton, kept across scenes
	public static GameObject gameObjectGlobal = null;

	//set by PBInfo.Initialize() when no earlier version has run on this device
	public static bool firstRun = false;

	//kept in PlayerPrefs, so the purchase lasts from one start to the next
	public static bool didPurchaseRemoveAds
	{
		get { return PlayerPrefs.GetInt(kDidPurchaseRemoveAds, 0) == 1; }
		set
		{
			PlayerPrefs.SetInt(kDidPurchaseRemoveAds, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	//ads are shown until remove-ads has been bought
	public static bool hasAds
	{
		get { return !didPurchaseRemoveAds; }
	}

	private void Awake()
	{
		if(gameObjectGlobal != null && gameObjectGlobal != gameObject) {
			Debug.Log("GameGlobal exists - destroying " + gameObject.name);
			Destroy(gameObject);
			return;
		}
		gameObjectGlobal = gameObject;
		DontDestroyOnLoad(gameObject);
		Debug.Log("GameGlobal Awake");

		PBInfo pbInfo = gameObject.GetComponent<PBInfo>();
		if(pbInfo == null) {
			pbInfo = gameObject.AddComponent<PBInfo>();
		}
		pbInfo.Initialize();

		//on the first run, or whenever the settings are missing (e.g. their prefs were cleared)
		if(firstRun || !PlayerPrefs.HasKey("settingsSound")) {
			StoreDefaultSettings();
		}

		PurchaseManager.CreatePurchaseManager();
		AdManager.CreateAdManager();
	}

	//the settings the game reads, as the panels spell them; a setting already stored is kept
	private void StoreDefaultSettings()
	{
		Debug.Log("Storing default settings, first run: " + firstRun);
		StoreDefault("settingsSound", "On");
		StoreDefault("settingsMusic", "On");
		StoreDefault("settingsSFX", "On");
		StoreDefault("settingsHangmanDifficulty", "Normal");
		StoreDefault("settingsKeyboardLayout", "ABC");
		StoreDefault("settingsHangmanTutorial", "On");
		StoreDefault("settingsSearchTutorial", "On");
		PlayerPrefs.Save();
	}

	private void StoreDefault(string key, string value)
	{
		if(!PlayerPrefs.HasKey(key)) {
			PlayerPrefs.SetString(key, value);
		}
	}

	public void removeAdTapped()
	{
		if(!hasAds) {
			return;
		}
		LogAction("RemoveAds tapped");
		PBInfo.LogEvent(PBInfo.PURCHASE_ATTEMPT);
		PurchaseManager.PurchaseItem(Constants.removeAdsID, 1, removeAdsPurchaseComplete);
	}

	private void removeAdsPurchaseComplete(string productID, int quantity, object rawTransaction, bool success)
	{
		if(success && productID == Constants.removeAdsID) {
			LogAction("RemoveAds purchased");
			PBInfo.LogEvent(PBInfo.PURCHASE_SUCCESS);
			didPurchaseRemoveAds = true;
			//AdManager takes its banner and camera down on this
			if(PBInfo.onOrientationChanged != null) {
				PBInfo.onOrientationChanged();
			}
		}
		else {
			LogAction("RemoveAds not purchased: " + productID);
			PBInfo.LogEvent(PBInfo.PURCHASE_FAIL);
			//no transaction at all: the store is not available (a failed one has shown its own alert)
			if(rawTransaction == null) {
				AlertBoxDialog.ShowAlertBox(null, Constants.purchaseDisabledTitle, Constants.purchaseDisabledPrompt, Constants.OK, null, true, null, 0);
			}
		}
	}

	public static void LogAction(string action)
	{
		if(PBInfo.Log != null) {
			PBInfo.Log.Write("Action: " + action);
		}
		else {
			Debug.Log("Action: " + action);
		}
	}
}
