/*
 * Keeps app-wide runtime state for a Unity app. Initialize runs once behind a static guard: it
 * loads identifiers, version and review state from PlayerPrefs, counts a run, sends a usage
 * report, and picks the store review URL from the installer string. Unity callbacks drive the
 * rest: Update saves run time every 300 seconds, raises orientation changes and may show a review
 * prompt, while OnApplicationPause and OnApplicationQuit store the current wall-clock second,
 * which checkClock later compares against. Reports and events are ';'-joined, XORed with a key,
 * hex-encoded and sent by coroutines. Static helpers convert, split, shuffle, handle files and fit
 * cameras around a banner.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class PBInfo : MonoBehaviour {
	public static string PBID;
	static public string       AppVersion = "1.0.0";
	static public string       AppReviewURL = "http://www.app-studio.example";

	public const string GAME_START = "GameStart";
	public const string GAME_OVER = "LevelOver";
	public const string LEVEL_START = "LevelStart";
	public const string LEVEL_SUCCESS = "LevelSuccess";
	public const string LEVEL_FAIL = "LevelFail";
	public const string SHARE_SUCCESS = "ShareSuccess";
	public const string PURCHASE_ATTEMPT = "PurchaseAttempt";
	public const string PURCHASE_FAIL = "PurchaseFail";
	public const string PURCHASE_SUCCESS = "PurchaseSuccess";
	public const string MORE_APPS = "MoreAppsTapped";
	public const string CLOCK_ERROR = "ClockError";

	static public string platformString;
	static public string platformID = "and";

	static public PBInfo Instance {get; private set;}
	public int runCount {get; private set;}
	public string pbUserID {get; private set;}
	public string pbAppID{get; private set;}

	/// <summary>
	/// Times are in Time.realtimeSinceStartup seconds; appRunTime adds up the spans from each
	/// resume to the next save or sleep.
	/// </summary>
	float lastResumeTime = 0;
	float appRunTime = 0;
	float lastSleepTime = 0;
	bool alreadyLogged = false;

	public const string SCREENSHOT_DIRECTORY = "f:\\Unity\\Projects\\";
	private const string kLastRunTime = "PBTimeOnQuit";
	private const string kAppRunCount = "PBAppRunCount";
	public static string pbUniqueID;
	private const string kPBUniqueID = "PBuniqueID";
	private const string kPBUserID = "PBuserID";
	private const string kPBAppID = "kPBAppID";
	public const string kAppReviewURL = "PBappReviewURL";
	private const string kLastAppVersion = "PBlastAppVersion";
	private const string kDidReviewApp = "PBdidReviewApp";
	private const string kReviewAskCount = "CFreviewAskCount";
	private const string kLastNow = "PBlastNow";

	private const string kPromotedAppID = "PBPromotedAppID";
	private const string kLastCheckedOtherApps = "PBLastCheckOA";
	public const string kLastCheckedBanners = "PBLCB";

	string osVersion;
	float lastRunTime;
	
	float timeTillTick;
	float timeTickValue;
	static bool didReviewApp = false;
	int reviewAskCount = 0;
	bool alreadyAskedForReview = false;
	public static string appVersion;
	public static string appReviewURL;

	public static bool isiPhone = false;
	public static bool isiPad = false;
	public static bool isRetina = false;
	public static bool isRetina4 = false;
	public static bool isiOS = false;
	public static bool reviewAppOk;
	public static int promotedAppID = 0;
	public static bool isNewVersion = false;

	public static float timeShift = 0f;

	public string _appVersion;
	public string _appReviewURL;
	public static bool allowsViewRotation = false;
	public static bool isLandscaped;

	public static string bundleID;
	public static PBLog Log;
	public static string appInfoPath;
	public static List<string> appList;
	const string AppInfoFileName = "/appInfoList.txt";
	public static GameObject otherAppPanelPrefab { get; private set; }
	public GameObject otherAppPanel { get; private set;}
	public static OnOrientationChanged onOrientationChanged;
	public static OnResumeAfterPause onResumeAfterPause;

	public static int awayTime = 0;

	/// <summary>
	/// Calls after the first return at once. Order matters here: Instance must be set before
	/// checkClock, which may call LogEvent through Instance. The strings are passed through
	/// SafeString before UpdateRunCount, whose SendLogInfo joins them.
	/// </summary>
	public void Initialize() {
		if (isInitialized)
			return;
		else
			isInitialized = true;

		PBInfo.Instance = this;
		Log = new PBLog(Debug.Log);
		allowsViewRotation = false;
		bundleID = AmazonAdPlugin.GetPackageName();
		Debug.Log("BundleID: " + bundleID);

		appVersion = AppVersion;
		appReviewURL = PlayerPrefs.GetString(kAppReviewURL, AppReviewURL);
		appRunTime = 0;
		lastResumeTime = 0;
		lastRunTime = PlayerPrefs.GetFloat(kLastRunTime, 0);
		timeTickValue = 300;
		timeTillTick = timeTickValue;
		if (appVersion == string.Empty)
			appVersion = "0.0.0";
		// The generated ID is created on the first launch only and reused from PlayerPrefs after
		// that.
		pbUniqueID = PlayerPrefs.GetString(kPBUniqueID, string.Empty);
		if (pbUniqueID == string.Empty) {
			pbUniqueID = SafeString(GetMacAddress());
			PlayerPrefs.SetString(kPBUniqueID, pbUniqueID);
		}
		pbUserID = PlayerPrefs.GetString(kPBUserID, "0");
		PBID = pbUserID;
		pbAppID = PlayerPrefs.GetString(kPBAppID, "0");
		timeShift = 0;
		appInfoPath = Application.persistentDataPath + "/appInfo";
		
		osVersion = GetOSVersion();
		platformString = SystemInfo.deviceModel;

		
		didReviewApp = PlayerPrefs.GetInt(kDidReviewApp, 0) == 1 ? true : false;
		reviewAskCount = PlayerPrefs.GetInt(kReviewAskCount, 0);

		reviewAppOk = true;

		// An empty stored version marks a first install, which stores the version and sets
		// GameGlobal.firstRun. A different non-empty version marks an update and clears the review
		// state, so the prompt can show again.
		string lastVersion = PlayerPrefs.GetString(kLastAppVersion, string.Empty);
		if (lastVersion != PBInfo.appVersion && lastVersion != string.Empty) {
			PlayerPrefs.SetString(kLastAppVersion, PBInfo.appVersion);
			isNewVersion = true;
			didReviewApp = false;
			reviewAskCount = 0;
			PlayerPrefs.SetInt(kReviewAskCount, 0);
			PlayerPrefs.SetInt(kDidReviewApp, 0);
		} 
		if(lastVersion.Length == 0) {
			PlayerPrefs.SetString(kLastAppVersion, PBInfo.appVersion);
			GameGlobal.firstRun = true;
		}
		
		// Sanitising comes after the version comparison, so the stored version is the unsanitised
		// one.
		appVersion = SafeString(appVersion);
		platformString = SafeString(platformString);
		osVersion = SafeString(osVersion);
		
		UpdateRunCount();
		checkClock();
		string installer = AmazonAdPlugin.GetInstallerString("com.valranix.wordgames1.wordsearch");
		if(installer != null && installer.Contains("android")) {
			UseGooglePlay = true;
			appReviewURL = "market://details?id=com.valranix.wordgames1.wordsearch";
		} else {
			UseGooglePlay = false;
			appReviewURL = "amzn://apps/android?p=com.valranix.wordgames1.wordsearch";
		}
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Compares the current UTC second count with the one saved at the last pause or quit. For
	/// example, now 1000 and then 1300 gives timeShift 300 and logs CLOCK_ERROR. Now 1300 and then
	/// 1000 gives awayTime 300. With nothing saved, the empty string fails to convert and the catch
	/// leaves both at zero.
	/// </summary>
	void checkClock() {
		string thenTimeStr = PlayerPrefs.GetString(kLastNow, string.Empty);
		timeShift = 0;
		awayTime = 0;
		try {
			// ToFileTimeUtc counts 100-nanosecond ticks since 1601, so dividing by 10,000,000
			// gives whole seconds.
			long nowTime = DateTime.Now.ToFileTimeUtc()/10000000;
			long thenTimeUTC = System.Convert.ToInt64(thenTimeStr);
			Debug.Log("Now: " + nowTime);
			Debug.Log("Then: " + thenTimeUTC);
			if(nowTime < thenTimeUTC) {
				timeShift = (int)(thenTimeUTC - nowTime);
			} else {
				awayTime = (int)(nowTime - thenTimeUTC);
				Debug.Log("Been away for " + awayTime + " seconds...");
			}
		} catch (Exception e) {
			Debug.Log("Unable to convert Then time: " + e.Message);
		}
		

		if(timeShift > 0) {
			Debug.Log("Clock error!!!");
			LogEvent(CLOCK_ERROR);
		}
	}
	
	/// <summary>
	/// On resume, a gap of more than 900 seconds since the last sleep counts as a new run. It
	/// clears alreadyLogged so UpdateRunCount sends another report, then raises onResumeAfterPause.
	/// On pause, it adds the elapsed run time and saves it with the wall-clock second for
	/// checkClock.
	/// </summary>
	void OnApplicationPause(bool paused) {
		if (!paused) {
			lastResumeTime = Time.realtimeSinceStartup;
			Debug.Log("last time since startup: " + lastResumeTime);
			Debug.Log("last sleep time: " + lastSleepTime);
			float awayDelta = lastResumeTime - lastSleepTime;
			checkClock();
			if(onOrientationChanged != null)
				onOrientationChanged();

			if (awayDelta > 900) {
				alreadyLogged = false;
				UpdateRunCount();
				PlayerPrefs.Save();
				if(onResumeAfterPause != null)
					onResumeAfterPause();
			}
		} else {
			Debug.Log("Sleeping...");
			appRunTime += Time.realtimeSinceStartup - lastResumeTime;
			string thenStr = (DateTime.Now.ToFileTimeUtc()/10000000).ToString();
			PlayerPrefs.SetFloat(kLastRunTime, appRunTime);
			PlayerPrefs.SetString(kLastNow, thenStr);
			PlayerPrefs.Save();
			lastSleepTime = Time.realtimeSinceStartup;
		}
	}
	public static string CurrentFileTimeUTC(int offset = 0) {
		return ((DateTime.Now.ToFileTimeUtc()/10000000) + offset).ToString();
	}
	/// <summary>
	/// Returns 0 for a null or empty string, -1 when the string is not a number, and otherwise the
	/// seconds from that stamp to now, which is negative if the stamp lies in the future.
	/// </summary>
	public static int secondsSinceFileTimeUTC(string thenStr) {
		try {
			DateTime now = DateTime.Now;
			long nowTime = now.ToFileTimeUtc()/10000000;
			if(thenStr != null && thenStr.Length > 0) {
				long then = Convert.ToInt64(thenStr);
				return (int)(nowTime - then);
			}
			else 
				return 0;
		} catch (Exception e) {
			Debug.Log("unable to convert time: " + thenStr + e.Message);
		}
		return -1;
	}
	
	/// <summary>
	/// Increments the persisted count under "appRunCount". The report goes out only when
	/// alreadyLogged is false, so it is sent once per launch or long resume.
	/// </summary>
	void UpdateRunCount() {
		runCount = PlayerPrefs.GetInt("appRunCount", 0);
		runCount += 1;
		PlayerPrefs.SetInt("appRunCount", runCount);
		if(!alreadyLogged) {
			alreadyLogged = true;
			SendLogInfo();
		}

	}
	
	void Update() {
		// Every 300 seconds of frame time, the run time accrued since lastResumeTime is saved.
		// lastResumeTime is then moved forward so the same span is not counted twice.
		timeTillTick -= Time.deltaTime;
		if (timeTillTick <= 0) {
			timeTillTick = timeTickValue;
			appRunTime += Time.realtimeSinceStartup - lastResumeTime;
				PlayerPrefs.SetFloat(kLastRunTime, appRunTime);
				PlayerPrefs.Save();
				lastResumeTime = Time.realtimeSinceStartup;
		
		}

		// Raises onOrientationChanged whenever width-greater-than-height flips, including on the
		// first frame if isLandscaped starts out different.
		if (isLandscaped != Screen.width > Screen.height) {
			isLandscaped = Screen.width > Screen.height;
			if(onOrientationChanged != null)
				onOrientationChanged();
		}

		// The prompt shows at most once per session and at most four times in all, only on runs
		// that are multiples of 3 above 4, so runs 6, 9, 12 and 15 when the user never reviews.
		if (!didReviewApp && !alreadyAskedForReview && reviewAppOk && (reviewAskCount < 4) && (runCount > 4) && (runCount%3 == 0)) {
			reviewAskCount++;
			ShowAppReviewDialog();
			alreadyAskedForReview = true;
		}
	}
	
	void ShowAppReviewDialog() {
		// do review dialog
		Debug.Log("Show app review");
		GUIAlertDialog.ShowAlertDialog(
			"Enjoy this App?",
			"If so, please take the time to review it on the store",
			"Maybe Later",
			"Review It",
		(result) => { handleReviewDialog(result); }
		);
		// The count is only set here; it is written to disk by the next PlayerPrefs.Save
		// elsewhere.
		PlayerPrefs.SetInt(kReviewAskCount, reviewAskCount);
	}
	
	private void handleReviewDialog(int result) {

		Debug.Log("Review result:" + result);
		// Any result other than 0 is treated as "Review It"; it opens the store page and marks the
		// app as reviewed so the prompt stops.
		if (result != 0) {
			if(UseGooglePlay) {
				appReviewURL = "market://details?id=com.valranix.wordgames1.wordsearch";
			} else {
				appReviewURL = "amzn://apps/android?p=com.valranix.wordgames1.wordsearch";
			}
			Application.OpenURL(appReviewURL);
			ShowedReview();
		}
	}

	public static void ShowedReview() {
		didReviewApp = true;
		PlayerPrefs.SetInt(kDidReviewApp, 1);
	}

	/// <summary>
	/// Sends the user, device and app fields joined by ';'. The bundle ID and app name are appended
	/// only while no app ID has been assigned. The reply is handled by WWWLogResult.
	/// </summary>
	private void SendLogInfo() {
		string fullAppVersion = "a" + appVersion;
		string logString = pbUserID + ";" + pbUniqueID + ";YOUR_APP_KEY;" + platformString + ";" + osVersion + ";" + pbAppID + ";" + SafeString(fullAppVersion) + ";" + ((int)lastRunTime);
		
		if(pbAppID == "0") {
			logString += ";;" + bundleID + ";Word Search";
		}
		string encryptedStr = BytesToHexString(XorStringWithKey(logString, "YOUR_XOR_KEY"));
		string fullURL = "http://stats.app-studio.example/pb_listener2.php?a=" + encryptedStr;
		
		StartCoroutine(FetchFromURL(fullURL, WWWLogResult));

	}

	/// <summary>
	/// Needs Initialize to have set Instance. The result is hex text, twice as long as the joined
	/// string.
	/// </summary>
	public static string accessString(string platform = "ios") {
		string str = Instance.pbUserID + ";" + Instance.pbAppID + ";" + platform + ";YOUR_APP_KEY";
		return Instance.BytesToHexString(Instance.XorStringWithKey(str, "YOUR_XOR_KEY"));
	}

	/// <summary>
	/// Callable from anywhere once Initialize has set Instance. The event name goes through
	/// SafeString so it cannot add extra ';' fields.
	/// </summary>
	public static void LogEvent(string eventName) {
		string str = Instance.pbAppID + ";" + platformID + ";YOUR_APP_KEY;" + SafeString(eventName);
		str = Instance.BytesToHexString(Instance.XorStringWithKey(str, "YOUR_XOR_KEY"));
		string URL = "http://stats.app-studio.example/app_event_listener.php?a=" + str;
		Instance.StartCoroutine(Instance.FetchStringFromURL(URL, Instance.LogEventResult));
	}

	void LogEventResult(string result) {
		Debug.Log("Got LogEvent result: " + result);
	}

	public void WWWLogResult(WWW result) {

		LogResult(result.text);
	}

	/// <summary>
	/// Expects a comma-separated reply whose first field is "1". For example, "1,42,x,y,7" sets the
	/// user ID to 42 and, if the app ID is still "0", the app ID to 7. Any other reply changes
	/// nothing.
	/// </summary>
	private void LogResult(string result) {

		string[] strings = result.Split(',');

		if(strings.Length > 1) {
			if(strings[0] != "1")
				return;
			pbUserID = strings[1];
			PlayerPrefs.SetString(kPBUserID, pbUserID);
			PBID = pbUserID;

			if(pbAppID == "0" && strings.Length > 4) {
				pbAppID = strings[4];
				PlayerPrefs.SetString(kPBAppID, pbAppID);
			}

			PlayerPrefs.Save();
		}
	}

	
	/// <summary>
	/// A non-empty afterDate adds an If-Modified-Since header. On a request error, the callback
	/// gets an empty string rather than nothing.
	/// </summary>
	IEnumerator FetchStringFromURL(string url, Action<string> parseResult, string afterDate = "") {

		WWW www;
		if(afterDate != null && afterDate.Length > 0) {
			Debug.Log("Fetching only if newer than " + afterDate);
			Hashtable ht = new Hashtable();
			ht["If-Modified-Since"] = afterDate;
			www = new WWW(url, null, ht);
		} else {
			www = new WWW(url);
		}

		yield return www;
		if(www.error != null) {
			Debug.Log("Error trying to fetch from " + url);
			Debug.Log(""+www.error);
			if(parseResult != null)
				parseResult(string.Empty);
		} else if(parseResult != null) {
			parseResult(www.text);
		}
	}
	
	IEnumerator FetchFromURL(string url, Action<WWW> parseResult) {
		WWW www = new WWW(url);

		yield return www;
		
		parseResult(www);
	}

	/// <summary>
	/// System.Version needs at least major.minor, so "7" becomes "7.0". The result is negative,
	/// zero or positive as the device OS is older, equal or newer.
	/// </summary>
	public static int CompareOSVersion(string version) {
		if(!version.Contains(".")) {
			version += ".0";
		}
		Version osVer = new Version(GetOSVersion());
		Version compVer = new Version(version);
		return osVer.CompareTo(compVer);
	}

	/// <summary>
	/// Cuts the OS string down to the first token that starts with a digit. For example, "Android
	/// OS 4.4.2 / API-19" gives "4.4.2".
	/// </summary>
	public static string GetOSVersion() {
		String input = UnityEngine.SystemInfo.operatingSystem;
		Debug.Log("version = " + input);

		//remove everything before the first number
		int startVersion = input.IndexOfAny("0123456789".ToCharArray());
		if (startVersion != -1) {
		    input = input.Substring(startVersion);
		}

		//remove space and anything after
		int endVersion = input.IndexOf(' ');
		if (endVersion != -1) {
		    input = input.Substring(0, endVersion);
		}
		return input;
	}

	/// <summary>
	/// Builds an ID from the current tick count in uppercase hex with a dash after eight digits,
	/// then a dash and a random hex number. Random.Range on ints excludes its maximum, so that
	/// number runs from 111111 up to FFFFFE.
	/// </summary>
	string GetMacAddress() {
		string macaddress = string.Empty;
		macaddress = DateTime.Now.ToFileTimeUtc().ToString("X");
		if(macaddress.Length > 8) {
			macaddress = macaddress.Insert(8, "-");
		}
		macaddress = macaddress + "-" + UnityEngine.Random.Range(0x111111,0xffffff).ToString("X");
		return macaddress;
	}
	
	void OnApplicationQuit() {
		string thenStr = (DateTime.Now.ToFileTimeUtc()/10000000).ToString();
		appRunTime += Time.realtimeSinceStartup - lastResumeTime;
		PlayerPrefs.SetFloat(kLastRunTime, appRunTime);
		PlayerPrefs.SetString(kLastNow, thenStr);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// A string that cannot be parsed falls back to DateTime.MinValue, so it reads as a very long
	/// time ago.
	/// </summary>
	public static double minutesSinceDateString(string lastCheckDate) {
		DateTime lastCheck;
		if(!DateTime.TryParse(lastCheckDate, out lastCheck)) {
			Debug.Log("Can't parse date, defaulting to min");
			lastCheck = DateTime.MinValue;
		}
		return DateTime.UtcNow.Subtract(lastCheck.ToUniversalTime()).TotalMinutes;
	}
	
	/// <summary>
	/// Writes two uppercase hex digits per byte, so 10 becomes "0A".
	/// </summary>
	string BytesToHexString(byte[] strIn) {
		string ret = String.Empty;
		int len = strIn.Length;
		for(int i = 0; i < len; i++) {
			byte b = strIn[i];
			ret += string.Format("{0:X2}", b);
		}
		
		return ret;
	}
	
	/// <summary>
	/// XORs each character with the key, restarting the key when it runs out, and keeps the low 8
	/// bits. For example, 'A' (0x41) XOR 0x20 gives 0x61.
	/// </summary>
	byte[] XorStringWithKey(String strIn, String strKey) {
		byte[] outBytes = new byte[strIn.Length];
		int jPtr = 0;
		int kLen = strKey.Length;
		int mLen = strIn.Length;
		for(int i = 0; i < mLen; i++) {
			char c1 = strIn[i];
			char c2 = strKey[jPtr];
			outBytes[i] = (byte)(c1 ^ c2);
			jPtr++;
			if(jPtr >= kLen) {
				jPtr = 0;
			}
				
		}
		return outBytes;
	}
	
	public static string AlphaNumericOnly(string inStr) {
		string result = String.Empty;
		if (inStr.Length > 0) {
	        for(int i = 0; i < inStr.Length; i++) {
				char c = inStr[i];
				if( (c >= '0' && c <= '9') || (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
					result += c;
					
			}
		}
	    return result;
	}
	/// <summary>
	/// Replaces ';' with '_' and drops spaces so a value cannot break the ';'-separated fields of
	/// the reports.
	/// </summary>
	static string SafeString(string inStr) {
		if (inStr.Length > 0) {
			return inStr.Replace(";","_").Replace(" ", String.Empty);
		}
		return String.Empty;
	}
	public static void FixNGUITouch() {
	}

	
	/// <summary>
	/// Creates the parent directory if it is missing. Returns true only when the write itself
	/// succeeds.
	/// </summary>
	public static bool WriteAllLines(string filePath, string[] strings) {
		bool ret = false;
		if (string.IsNullOrEmpty(filePath)) {
			return ret;
		}
		
		string directory = Path.GetDirectoryName(filePath);
		if (!Directory.Exists(directory)) {
			Directory.CreateDirectory(directory);
		}
		
		try {
			File.WriteAllLines(filePath, strings);
			ret = true;
		} catch (Exception e) {
			Debug.Log("Unable to write file to : " + filePath);
			Debug.Log("Error: " + e.Message);
		}
		
		return ret;
	}
	
	public static string[] ReadAllLines(string filePath) {
		string[] ret = null;
		// Returns null, not an empty array, for an empty path or a missing file.
		if (filePath == null || filePath.Length == 0 || !System.IO.File.Exists(filePath)) {
			return ret;
		}
		
		ret = System.IO.File.ReadAllLines(filePath);
		return ret;
	}

	/// <summary>
	/// Shrinks the camera viewport by the banner height, using 50 pixels when none is reported. On
	/// an 800-pixel screen that gives a height of 0.9375. With spaceOnTop the rect keeps its y;
	/// otherwise y becomes 0.0625, leaving the gap at the bottom.
	/// </summary>
	public static void adjustCameraForAdSpace(Camera camera, bool spaceOnTop, int skipLayer = -1) {
		if(skipLayer != -1 && camera.gameObject.layer == skipLayer) {
			return;
		}

		float ratio =  1;
		float bannerHeight = ADBannerView.adHeight;
		if(bannerHeight <= 0)
			bannerHeight = 50;
		ratio = 1-(bannerHeight/(float)Screen.height);
		Rect r = camera.rect;
		r.height = ratio;
		if(!spaceOnTop) {
			r.y = 1 - ratio;
		} 
		camera.rect = r;
	}

	/// <summary>
	/// Empty segments become 0, so "3,,5" gives [3,0,5]. The appended space is allowed as trailing
	/// whitespace by the number parse.
	/// </summary>
	public static int[] IntsFromString(string data, char seperator) {
		string[] strings = data.Split(seperator);
		int[] ints = new int[strings.Length];
		for(int i = 0; i < strings.Length; i++) {
			if(strings[i].Length > 0) {
				ints[i] = Convert.ToInt32(strings[i] + " ");
			} else {
				ints[i] = 0;
			}
		}
		return ints;
	}
	
	/// <summary>
	/// Adds the separator after each value and then removes the last one, so [3,0,5] gives "3,0,5"
	/// and an empty array gives "".
	/// </summary>
	public static string StringFromInts(int[] data, char seperator) {
		StringBuilder sBuilder = new StringBuilder();
		foreach(int i in data) {
			sBuilder.Append(i + string.Empty + seperator);
		}
		if(sBuilder.Length > 0)
			sBuilder.Remove(sBuilder.Length - 1, 1);
		return sBuilder.ToString();
	}

	/// <summary>
	/// Always returns limit values: extra input is ignored and missing slots get fillValue. For
	/// example, "1.5,2" with limit 4 and fill -1 gives [1.5,2,-1,-1].
	/// </summary>
	public static float[] FloatsFromString(string data, char seperator, int limit, float fillValue) {
		string[] strings = data.Split(seperator);
		float[] floats = new float[limit];
		int n = Mathf.Min(limit,strings.Length);
		for(int i = 0; i < n; i++) {
			if(strings[i].Length > 0) {
				floats[i] = Convert.ToSingle(strings[i] + " ");
			} else {
				floats[i] = 0;
			}
		}		
		for(int i = n; i < limit; i++) {
			floats[i] = fillValue;
		}
		return floats;
	}
	
	public static string StringFromFloats(float[] data, char seperator) {
		StringBuilder sBuilder = new StringBuilder();
		foreach(float i in data) {
			sBuilder.Append(i + string.Empty + seperator);
		}
		if(sBuilder.Length > 0)
			sBuilder.Remove(sBuilder.Length - 1, 1);
		return sBuilder.ToString();
	}

	//splits a string by splitChar, but does not break up parts that are in between quotes
	public static string[] splitQuotedString(string source, char splitChar) {
		// After splitting on '"', even indices lie outside quotes and odd ones inside. For
		// example, a,"b,c",d with ',' gives "a,", "b,c" and ",d", which become a, b,c and d.
		string[] splitQuotes = source.Split('"');
		List<string> parts = new List<string>();
		int index = -1;
		
		foreach (string line in splitQuotes) {
			index += 1;
			if(index % 2 == 0) {
				// outside quotes, split by splitChar
				if(line.Length == 0)
					continue;
				string str = line;
				// A separator next to a quote is dropped once on each side, so it does not produce
				// an empty part. An empty outer piece is still split when it is the last piece.
				if(line.EndsWith(splitChar.ToString()) && index != splitQuotes.Length - 1) {
					if(line.Length > 1) {
						str = line.Substring(0, line.Length - 1);
					} else {
						continue;
					}
				}
				if(str.StartsWith(splitChar.ToString())) {
					if(str.Length > 1) {
						str = str.Substring(1);
					} else {
						if(index != splitQuotes.Length - 1)
							continue;
						else
							str = string.Empty;
					}
				}
				if(str.Length > 0 || index == splitQuotes.Length - 1) {
					string[] splitParts = str.Split(splitChar);
					if(splitParts.Length > 0) {
						foreach(string s in splitParts)
							parts.Add(s);
					}
				}
			} else {
				// inside quotes, do not break up
				parts.Add(line);
			}
		}
		return parts.ToArray();
	}

	/// <summary>
	/// Wraps by whole steps into the range 0 to 1, so -0.25 gives 0.75 and 2.5 gives 0.5. Exactly 1
	/// stays 1.
	/// </summary>
	public static float ClampOffset(float offset) {
		while(offset < 0)
			offset ++;
		
		while(offset > 1)
			offset --;
		return offset;
	}

	/// <summary>
	/// Fisher–Yates shuffle in place. Random.Range on ints excludes its maximum, so j runs from 0
	/// to i.
	/// </summary>
	public static void Shuffle<T> (List<T> list) {
		for (int i=list.Count-1; i>0; --i) {
			int j = UnityEngine.Random.Range(0, i+1);
			T t = list[j];
			list[j] = list[i];
			list[i] = t;
		}
	}

	static bool isInitialized = false;

	public static bool UseGooglePlay = false;
}
/// <summary>
/// Holds three display strings for a purchase. ToString prints them one per line inside braces.
/// </summary>
public struct PurchaseInfo {
	public string price, description, caption;
	public PurchaseInfo(string p, string d, string c) {
		price = p;
		description = d;
		caption = c;
	}
	public override string ToString() {
		return "{\n\tprice => " + price + "\n\tdescription => " + description + "\n\tcaption => " + caption + "\n}";
	}
}
