// Stand-ins for the Java classes the game reaches through AndroidJavaClass, registered with the Unity
// stand-in under their Java names by AndroidDevice.Register():
//   com.unity3d.player.UnityPlayer      (currentActivity)
//   com.valranix.unity.PBAndroidUtils   (package name, installer, screenshot sharing)
//   com.valranix.unity.AmazonAdPlugin   (the Amazon banner ad view; answers through UnitySendMessage)
using System.Globalization;
using UnityEngine;

namespace AndroidJava
{
    /// <summary>The Android activity the Unity player runs in.</summary>
    public sealed class Activity
    {
        public string packageName;
        public override string ToString() { return "Activity(" + packageName + ")"; }
    }

    /// <summary>com.unity3d.player.UnityPlayer</summary>
    public static class UnityPlayer
    {
        static Activity s_activity;

        /// <summary>The game's activity (of the device's installed package).</summary>
        public static Activity currentActivity
        {
            get
            {
                if (s_activity == null || s_activity.packageName != AndroidDevice.PackageName)
                    s_activity = new Activity { packageName = AndroidDevice.PackageName };
                return s_activity;
            }
        }
    }

    /// <summary>com.valranix.unity.PBAndroidUtils</summary>
    public static class PBAndroidUtils
    {
        static object s_activity;

        public static bool initialized { get { return s_activity != null; } }

        public static void PBInitAndroidUtils(object activity)
        {
            s_activity = activity;
            Debug.Log("[Android] PBAndroidUtils initialized with " + activity);
        }

        /// <summary>The package name the game is installed under.</summary>
        public static string PBgetPackageName(object activity)
        {
            return AndroidDevice.PackageName;
        }

        /// <summary>The package name of the store that installed the package, or null if it is not installed.</summary>
        public static string PBgetInstallerString(string packageName)
        {
            return AndroidDevice.InstallerOf(packageName);
        }

        public static void PBshareScreenShot(string path, string extraText, string emailSubject)
        {
            Debug.Log("[Android] share screenshot " + path + " with text \"" + extraText + "\", subject \"" + emailSubject + "\"");
        }

        internal static void Reset() { s_activity = null; }
    }

    /// <summary>com.valranix.unity.AmazonAdPlugin: an Amazon banner view that answers the handler object.</summary>
    public static class AmazonAdPlugin
    {
        static string s_handler;
        static bool s_created;
        static bool s_shown;
        static string s_publisherId;
        static bool s_atTop;
        static int s_requests;

        /// <summary>The object the callbacks (OnReceiveAd, OnFailedToReceiveAd) are sent to.</summary>
        public static string callbackHandlerName { get { return s_handler; } }
        public static string publisherId { get { return s_publisherId; } }
        public static int requestCount { get { return s_requests; } }

        public static void setCallbackHandlerName(string callbackHandlerName)
        {
            s_handler = callbackHandlerName;
        }

        public static void createBannerView(object activity, string publisherId, bool positionAtTop)
        {
            s_created = true;
            s_publisherId = publisherId;
            s_atTop = positionAtTop;
            Debug.Log("[Android] Amazon banner view created for " + publisherId + (positionAtTop ? " at the top" : " at the bottom"));
        }

        public static void reCreateBannerView()
        {
            s_created = true;
            Debug.Log("[Android] Amazon banner view re-created");
        }

        /// <summary>Requests an ad: OnReceiveAd, or OnFailedToReceiveAd without a banner view.</summary>
        public static void requestBannerAd(bool isTesting)
        {
            s_requests++;
            if (string.IsNullOrEmpty(s_handler)) return;
            if (!s_created)
                UnityHost.UnitySendMessage(s_handler, "OnFailedToReceiveAd", "REQUEST_ERROR: no banner view");
            else
                UnityHost.UnitySendMessage(s_handler, "OnReceiveAd", isTesting ? "test ad" : "ad");
        }

        /// <summary>"SIZE: w,h" of the banner in pixels (Amazon's sizes by screen width).</summary>
        public static string getAdSize()
        {
            int w = Screen.width, aw, ah;
            if (w >= 1024) { aw = 1024; ah = 50; }
            else if (w >= 728) { aw = 728; ah = 90; }
            else if (w >= 600) { aw = 600; ah = 90; }
            else { aw = 320; ah = 50; }
            return "SIZE: " + aw.ToString(CultureInfo.InvariantCulture) + "," + ah.ToString(CultureInfo.InvariantCulture);
        }

        public static void showBannerView()
        {
            if (!s_shown) Debug.Log("[Android] Amazon banner view shown");
            s_shown = true;
        }

        public static void hideBannerView()
        {
            if (s_shown) Debug.Log("[Android] Amazon banner view hidden");
            s_shown = false;
        }

        internal static void Reset()
        {
            s_handler = null;
            s_created = false;
            s_shown = false;
            s_publisherId = null;
            s_atTop = false;
            s_requests = 0;
        }
    }
}
