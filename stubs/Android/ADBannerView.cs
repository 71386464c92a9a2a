// Stand-in for the ad plugin's ADBannerView (banner and interstitial ads of an ad network).
// A plain ad network that fills every request: a banner, once created, requests an ad that loads on the
// next Unity frame (onBannerWasLoaded);
// it has a height (adHeight), is shown or hidden by 'visible' and removed by RemoveAdBanner.
// An interstitial is loaded in the background, is ready once loaded, and showInterstitial prints that it showed.
// Like a real plugin, answers come back through UnitySendMessage to a hidden callback object.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class ADBannerView
{
    public static event Action onBannerWasLoaded;
    public static event Action<string> onBannerFailedToLoad;
    public static event Action onBannerClicked;

    /// <summary>Which network serves the banners: Amazon (true) or AdMob (false). Only reported.</summary>
    public static bool amazonAdsEnabled = false;

    static readonly List<ADBannerView> s_banners = new List<ADBannerView>();
    static int s_nextId = 1;
    static bool s_interstitialReady;
    static bool s_interstitialLoading;
    static int s_interstitialsShown;

    readonly int m_id;
    readonly bool m_atTop;
    bool m_visible;
    bool m_removed;

    /// <summary>Creates a banner (at the top of the screen or the bottom) and requests an ad for it.</summary>
    public ADBannerView(bool positionAtTop)
    {
        m_id = s_nextId++;
        m_atTop = positionAtTop;
        s_banners.Add(this);
        Debug.Log("[AdNetwork] banner " + m_id + " created (" + (amazonAdsEnabled ? "Amazon" : "AdMob") + ", "
            + (positionAtTop ? "top" : "bottom") + "), requesting an ad");
        Request();
        LoadInterstitial();
    }

    /// <summary>Whether the banner has an ad to show.</summary>
    public bool loaded { get; private set; }

    /// <summary>Whether the banner is on screen.</summary>
    public bool visible
    {
        get { return m_visible; }
        set
        {
            if (m_removed) value = false;
            if (m_visible == value) return;
            m_visible = value;
            Debug.Log("[AdNetwork] banner " + m_id + (value ? " shown" : " hidden"));
        }
    }

    public bool positionAtTop { get { return m_atTop; } }

    /// <summary>Height of a banner in screen pixels (smart banner: 32, 50 or 90 by screen height); 0 without a banner.</summary>
    public static float adHeight
    {
        get
        {
            foreach (ADBannerView b in s_banners) if (!b.m_removed) return BannerHeightFor(Screen.height);
            return 0f;
        }
    }

    public static float BannerHeightFor(int screenHeight)
    {
        if (screenHeight <= 400) return 32f;
        if (screenHeight <= 720) return 50f;
        return 90f;
    }

    /// <summary>Takes the banner off the screen for good; no more events come for it.</summary>
    public void RemoveAdBanner()
    {
        if (m_removed) return;
        visible = false;
        m_removed = true;
        loaded = false;
        s_banners.Remove(this);
        Debug.Log("[AdNetwork] banner " + m_id + " removed");
    }

    public static bool isInterstitialReady()
    {
        LoadInterstitial();
        return s_interstitialReady;
    }

    public static void showInterstitial()
    {
        if (!s_interstitialReady)
        {
            Debug.Log("[AdNetwork] interstitial not ready, not shown");
            return;
        }
        s_interstitialReady = false;
        s_interstitialsShown++;
        Debug.Log("[AdNetwork] interstitial shown");
        LoadInterstitial();
    }

    /// <summary>How many interstitials were shown.</summary>
    public static int interstitialsShown { get { return s_interstitialsShown; } }

    // ------------------------------------------------------------ test hooks

    /// <summary>Back to a fresh ad network: no banners, no interstitial.</summary>
    public static void ResetForTest()
    {
        s_banners.Clear();
        s_interstitialReady = false;
        s_interstitialLoading = false;
        s_interstitialsShown = 0;
        amazonAdsEnabled = false;
        onBannerWasLoaded = null;
        onBannerFailedToLoad = null;
        onBannerClicked = null;
    }

    // ------------------------------------------------------------ network side

    void Request()
    {
        ADBannerViewCallbacks.Ensure();
        ADBannerViewCallbacks.Send("bannerLoaded", m_id.ToString(CultureInfo.InvariantCulture));
    }

    static void LoadInterstitial()
    {
        ADBannerViewCallbacks.Ensure();
        if (s_interstitialReady || s_interstitialLoading) return;
        s_interstitialLoading = true;
        ADBannerViewCallbacks.Send("interstitialLoaded", string.Empty);
    }

    internal static void CallbacksLost()
    {
        s_interstitialLoading = false;
    }

    static ADBannerView Find(int id)
    {
        foreach (ADBannerView b in s_banners) if (b.m_id == id) return b;
        return null;
    }

    internal static void DeliverLoaded(string message)
    {
        int id;
        if (!int.TryParse(message, NumberStyles.Integer, CultureInfo.InvariantCulture, out id)) return;
        ADBannerView b = Find(id);
        if (b == null || b.m_removed) return;
        b.loaded = true;
        Debug.Log("[AdNetwork] banner " + id + " loaded an ad");
        if (onBannerWasLoaded != null) onBannerWasLoaded();
    }

    internal static void DeliverInterstitialLoaded()
    {
        if (!s_interstitialLoading) return;
        s_interstitialLoading = false;
        s_interstitialReady = true;
        Debug.Log("[AdNetwork] interstitial loaded");
    }
}

/// <summary>The hidden object the ad network's answers are sent to (created when needed, kept across scenes).</summary>
public class ADBannerViewCallbacks : MonoBehaviour
{
    public const string ObjectName = "_ADBannerViewCallbacks";
    static ADBannerViewCallbacks s_instance;

    /// <summary>Makes sure the callback object is there; when the host destroyed it, the answers on their way were lost.</summary>
    internal static void Ensure()
    {
        if (s_instance != null) return;
        bool lost = !ReferenceEquals(s_instance, null);
        var go = new GameObject(ObjectName);
        s_instance = go.AddComponent<ADBannerViewCallbacks>();
        DontDestroyOnLoad(go);
        if (lost) ADBannerView.CallbacksLost();
    }

    internal static void Send(string method, string message)
    {
        Ensure();
        UnityHost.UnitySendMessage(ObjectName, method, message);
    }

    public void bannerLoaded(string message) { ADBannerView.DeliverLoaded(message); }
    public void interstitialLoaded(string message) { ADBannerView.DeliverInterstitialLoaded(); }
}
