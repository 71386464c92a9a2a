using UnityEngine;
using System;

// -------------------------------------- Android ONLY Amazon Ad code


public class AmazonAdPlugin : MonoBehaviour {
	
	#if UNITY_ANDROID
	
	public const string pluginName = "com.valranix.unity.AmazonAdPlugin";
	public const string utilPluginName = "com.valranix.unity.PBAndroidUtils";
	public static Vector2 adSize;

	public class AdSize
	{
	}



	float elapsedTime = 0;
	float lastTime = 0; // time of last update
	public static bool adsEnabled = false;
	private ScreenOrientation lastOrientation;
	private static bool wasTesting = false;
	public static float refreshRate{get; private set;}
	
	private static bool adVisible = false;

	
	#region Events...
	public static event Action ReceivedAd = delegate {} ;
	public static event Action<string> FailedToReceiveAd = delegate {};
	public static event Action ShowingOverlay = delegate {};
	public static event Action DismissedOverlay = delegate {};
	public static event Action LeavingApplication = delegate {};
	#endregion
	
	
	#region Capsulated MonoBehavior Methods
	void Awake()
	{
		print ("Awake called on AmazonAdPlugin");
		// set our name on our gameObject to match our type name
		gameObject.name = "_" + GetType().ToString();

		// set the name of the gameObject that we want notification messages sent to
		SetCallbackHandlerName( gameObject.name );
		DontDestroyOnLoad(this);
		lastTime = Time.realtimeSinceStartup;
        wasTesting = true;
		lastOrientation = Screen.orientation;
	}

	void Update()
	{
		if (adsEnabled)
		{
		bool changedOrientation = false;
		if (Screen.orientation != lastOrientation)
		{
			lastOrientation = Screen.orientation;
			changedOrientation = true;
		}
		if (refreshRate != 0 || changedOrientation)
			{
			float timeslice = Time.realtimeSinceStartup - lastTime;
			lastTime = Time.realtimeSinceStartup;;
			elapsedTime = elapsedTime + timeslice;
			if (elapsedTime > refreshRate || changedOrientation)
			{
				RequestBannerAd(wasTesting);
				elapsedTime = 0;
			}
		}
		else
			lastTime = Time.realtimeSinceStartup;
		}
	}
	#endregion
	
	public static string GetPackageName()
	{
		if(Application.platform != RuntimePlatform.Android) {
			return(null);
		}
		AndroidJavaClass pluginClass = new AndroidJavaClass (utilPluginName);
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

		if (!installMethodDidInit)
		{
			// Call the entry point and pass the current Activity
			pluginClass.CallStatic ("PBInitAndroidUtils", 
				new object[] { jo });
			installMethodDidInit = true;
		}
		
		string packageName = pluginClass.CallStatic<string>("PBgetPackageName", jo);
		Debug.Log("packageName = " + packageName);
		
		return(packageName);
	}


	static bool installMethodDidInit = false;
	public static string GetInstallerString(string bundleID)
	{
		if(Application.platform != RuntimePlatform.Android) {
			return(null);
		}
		AndroidJavaClass pluginClass = new AndroidJavaClass (utilPluginName);
		if (!installMethodDidInit)
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			// Call the entry point and pass the current Activity
			pluginClass.CallStatic ("PBInitAndroidUtils", 
				new object[] { jo });
			installMethodDidInit = true;
		}

		string installerName = pluginClass.CallStatic<string>("PBgetInstallerString", bundleID);
		Debug.Log("installer name = " + installerName);
		return(installerName);
	}

	public static void ShareScreenShot(string path, string extraText, string emailSubject)
	{
		if(Application.platform != RuntimePlatform.Android) {
			return;
		}
		AndroidJavaClass pluginClass = new AndroidJavaClass (utilPluginName);
		if (!installMethodDidInit)
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			// Call the entry point and pass the current Activity
			pluginClass.CallStatic ("PBInitAndroidUtils", 
				new object[] { jo });
			installMethodDidInit = true;
		}
		pluginClass.CallStatic("PBshareScreenShot",
			new object[] { path, extraText, emailSubject });
		
	}
	
	public static void CreateBannerView( string publisherId,
	                                    AdSize adSize,
	                                    bool positionAtTop,
										float refreshRate = 0)
	{
		adsEnabled = false;
		if(Application.platform == RuntimePlatform.Android) {
			if(refreshRate != 0 && refreshRate <15)
				refreshRate = 15;
			AmazonAdPlugin.refreshRate = refreshRate;
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			
			AndroidJavaClass pluginClass = new AndroidJavaClass (pluginName);
			pluginClass.CallStatic ("createBannerView",
				new object[] { jo, publisherId, positionAtTop });
			adsEnabled = true;
            adVisible = false;
		}
	}


	public static void ReCreateBannerView()
	{
		if(Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass pluginClass = new AndroidJavaClass (pluginName);
			pluginClass.CallStatic ("reCreateBannerView");
			adsEnabled = true;
		}
	}

	public static string getAdSize()
	{
		string adSize = null;
		if(Application.platform == RuntimePlatform.Android) {

			AndroidJavaClass pluginClass = new AndroidJavaClass (pluginName);
			adSize = pluginClass.CallStatic<string> ("getAdSize");
		}
		return adSize;
	}

	public static void RequestBannerAd (bool isTesting)
	{
		if (Application.platform == RuntimePlatform.Android && adsEnabled) {
						AndroidJavaClass pluginClass = new AndroidJavaClass (pluginName);
						pluginClass.CallStatic ("requestBannerAd", new object[]{isTesting});
				}
        wasTesting = isTesting;
	}

	public static void RequestBannerAd (bool isTesting, string extras)
	{
		if (Application.platform == RuntimePlatform.Android && adsEnabled) {
			AndroidJavaClass pluginClass = new AndroidJavaClass (pluginName);
			pluginClass.CallStatic ("requestBannerAd",
				new object[] { isTesting});
		}
        wasTesting = isTesting;
	}
	
	public static void SetCallbackHandlerName(string callbackHandlerName)
	{
		if(Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass pluginClass = new AndroidJavaClass (pluginName);
			pluginClass.CallStatic ("setCallbackHandlerName",
				new object[] { callbackHandlerName});
		}
	}
	
	
	public static void HideBannerView()
	{
		if(Application.platform == RuntimePlatform.Android) {
			if(!adVisible)
				return;
			
			Debug.Log("Trying to hide AMZN ad");
			AndroidJavaClass pluginClass = new AndroidJavaClass (pluginName);
			pluginClass.CallStatic ("hideBannerView");
		    adVisible = false;
		}
	}
	
	public static void ShowBannerView()
	{
		if(adsEnabled)
		if(Application.platform == RuntimePlatform.Android) {
            if(adVisible)
                return;
			Debug.Log("Trying to show AMZN ad");
			AndroidJavaClass pluginClass = new AndroidJavaClass (pluginName);
			pluginClass.CallStatic ("showBannerView");

			ReCreateBannerView();

            adVisible = true;
		}
	}
	
	#region Ad Callbacks
	public void OnReceiveAd(string unusedMessage)
	{
		if(!adsEnabled)
			return;


		Debug.Log("AMZN Ad recieved");
		string sizeString = getAdSize();

		if(sizeString.StartsWith("SIZE: ") && sizeString.Length > 9)
		{
			sizeString = sizeString.Substring(6);


			string[] dimensions = sizeString.Split(new char[]{','});

			if(dimensions.Length == 2)
			{
				try{
					adSize.x = Convert.ToInt32(dimensions[0]);
					adSize.y = Convert.ToInt32(dimensions[1]);
				}catch{
					Debug.Log("Error with conversion:" + sizeString);
				}
			}
		}

		
		ReceivedAd.Invoke();
	}
	
	
	public void OnFailedToReceiveAd(string message)
	{
		if(!adsEnabled)
			return;

		Debug.Log("Got failed to recieve ad - AMZN: " + message);
		if(message.StartsWith("REQUEST_ERROR:"))
		{
		   ReCreateBannerView();

		}
		
		FailedToReceiveAd.Invoke(message);
		
	}
	
	
	public void OnPresentScreen(string unusedMessage)
	{
		ShowingOverlay.Invoke();
	}
	
	
	public void OnDismissScreen(string unusedMessage)
	{
		DismissedOverlay.Invoke();
	}
	
	
	public void OnLeaveApplication(string unusedMessage)
	{
		LeavingApplication.Invoke();
	}
	#endregion
	
	#endif
}
