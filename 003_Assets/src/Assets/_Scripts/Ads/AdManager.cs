/*
 * Keeps one ad object that reserves a strip at the top of the screen for a banner and paces
 * interstitials. Its Awake adds an orthographic camera for the AdLayer. onOrientationChanged sizes
 * that camera to the banner and shifts the other cameras out of that space. Banner events drive
 * the banner's visibility. Once GameGlobal.hasAds goes false, Update and onOrientationChanged
 * unhook those events and give the full screen back to every camera.
 */
using UnityEngine;

public class AdManager : MonoBehaviour
{
	private const string _bPath = "/banners/";	
	
	private const string bannerInfoFileName = "bInfo.txt";
	private ADBannerView m_adBannerView;
	private static AdManager m_instance = null;
	private static GameObject m_gameObject = null;
	private static string lastInterstitialTime;

	private bool adsEnabled = false;
	
	public static Transform getTransform()
	{
		return m_gameObject.transform;
	}


	/// <summary>
	/// Must run before any AdManager component exists, because Awake adds its Camera to
	/// m_gameObject, the object set here.
	/// </summary>
	public static void CreateAdManager()
	{
		if(m_instance!=null){
			Debug.Log("AdManager exists!");
			return;
		}
		m_gameObject = new GameObject("_AdManager");
		NGUITools.SetLayer(m_gameObject, LayerMask.NameToLayer("AdLayer"));
		m_gameObject.AddComponent<AdManager>();
		lastInterstitialTime = PBInfo.CurrentFileTimeUTC(-30);
	}

	/// <summary>
	/// An interstitial is shown only if one is ready and more than 90 seconds have passed since
	/// lastInterstitialTime. For example, after one shown at 100 s the next is allowed at 191 s,
	/// and each showing resets the clock.
	/// </summary>
	public static void showInterstitial()
	{
		if(isInterstitialReady())
			if(PBInfo.secondsSinceFileTimeUTC(lastInterstitialTime) > 90)
				{
					ADBannerView.showInterstitial();
					lastInterstitialTime = PBInfo.CurrentFileTimeUTC(0);
				}
	}

	public static bool isInterstitialReady()
	{
		return ADBannerView.isInterstitialReady();
	}

	private void Awake()
	{
		
		if(m_instance!=null){
			Debug.Log("Already have instance - destroying " + this.gameObject.name);
			GameObject.Destroy(this.gameObject);
			return;
		}
		
		adsEnabled = GameGlobal.hasAds;
		if(!adsEnabled)
		{
			Debug.Log("Ads disabled, exiting!");
			return;
		}
		// m_instance is set only after the ads check, so with ads off it stays null and a later
		// CreateAdManager call builds a new object.
		m_instance = this;
		DontDestroyOnLoad(this.gameObject);
		
		m_gameObject.AddComponent<Camera>();


		// With a culling mask of this one layer and a depth of -2, the camera draws only the
		// AdLayer banner and renders before cameras of higher depth.
		camera.cullingMask = 1 << m_gameObject.layer;
		camera.backgroundColor = Color.black;
		camera.clearFlags = CameraClearFlags.Color;
		camera.depth = -2.0f;
		camera.isOrthoGraphic = true;
		camera.orthographicSize = 33;
		PBInfo.onOrientationChanged += onOrientationChanged;

		onOrientationChanged();
				
	}
	
	private void onOrientationChanged()
	{
		if(GameGlobal.hasAds)
		{
			float y = 1;
			// The banner height as a share of the screen. A 100 px banner on a 1000 px screen
			// gives 0.1, so the rect runs from y 0.9 to 1, the top strip.
			y = ADBannerView.adHeight / Screen.height;

			Rect r = this.camera.rect;
			r.height = y;
			r.y = 1f - y;
			this.camera.rect = r;

			Camera[] cameras = FindObjectsOfType(typeof(Camera)) as Camera[];
	       
			foreach (Camera cam in cameras) {    
				PBInfo.adjustCameraForAdSpace(cam, true, LayerMask.NameToLayer("AdLayer")); 
			}
		}
		else if(adsEnabled)
		{
			camera.enabled = false;
			enabled = false;
			adsEnabled = false;
			ADBannerView.onBannerWasLoaded -= onBannerLoaded;
			ADBannerView.onBannerFailedToLoad -= onBannerFailed;
			ADBannerView.onBannerClicked -= onBannerClicked;
			if(m_adBannerView!=null)
			{
				m_adBannerView.visible = false;
				m_adBannerView.RemoveAdBanner();
			}
			m_adBannerView = null;
			Destroy (camera);


			Camera[] cameras = FindObjectsOfType(typeof(Camera)) as Camera[];
	       
			foreach (Camera cam in cameras) {    
				Rect r = cam.rect;
				r.y = 0;
				r.height = 1;
				cam.rect = r;
			}
			PBInfo.onOrientationChanged -= onOrientationChanged;
		}
	}

	
	private void Start()
	{
		if(GameGlobal.hasAds)
		{
			CreateBannerView();
			// Raises the shared event rather than calling the local handler, so every subscriber,
			// this one included, lays itself out again with the banner in place.
			PBInfo.onOrientationChanged();
		}
		else
		{
			if(camera!=null)
			{
				camera.enabled = false;
				this.enabled = false;
				Destroy (camera);
			}
		}


	}
	
	 
	private void Update()
	{
		if(GameGlobal.hasAds){
			if(m_adBannerView.visible && !m_adBannerView.loaded)
				m_adBannerView.visible = false;
		}else if(m_adBannerView!=null)
		{
			ADBannerView.onBannerWasLoaded -= onBannerLoaded;
			ADBannerView.onBannerClicked -= onBannerClicked;
			ADBannerView.onBannerFailedToLoad -= onBannerFailed;
			m_adBannerView.visible = false;
			m_adBannerView = null;
		}
		
	}

	void CreateBannerView()
	{
		if(Screen.autorotateToLandscapeLeft || Screen.autorotateToLandscapeRight || Screen.orientation == ScreenOrientation.Landscape
		   || Screen.orientation == ScreenOrientation.LandscapeRight){
			Debug.Log("Landscape is supported");
			ADBannerView.amazonAdsEnabled = false;
		}else
			ADBannerView.amazonAdsEnabled = true;


		m_adBannerView = new ADBannerView(true);
		ADBannerView.onBannerFailedToLoad += onBannerFailed;
		ADBannerView.onBannerWasLoaded += onBannerLoaded;
		ADBannerView.onBannerClicked += onBannerClicked;
		
	}
	
	private void onBannerLoaded()
	{
		m_adBannerView.visible = true;
	}
	
	private void onBannerClicked()
	{
		 
	}
	
	private void onBannerFailed(string message)
	{
		m_adBannerView.visible = false;
	}	
	
	
	
	public static int appIDFromURL(string appURL)
	{
				int appID = -1;
				
		return(appID);
	}
	
}
