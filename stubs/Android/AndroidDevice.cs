// Stand-in for the Android device the game runs on: registers the Java class stand-ins with the Unity
// stand-in (AndroidDevice.Register) and holds the device's settings (the installed package name and
// the store that installed it), plus Reset for tests.
using UnityEngine;

public static class AndroidDevice
{
    public const string UnityPlayerClass = "com.unity3d.player.UnityPlayer";
    public const string PBAndroidUtilsClass = "com.valranix.unity.PBAndroidUtils";
    public const string AmazonAdPluginClass = "com.valranix.unity.AmazonAdPlugin";

    /// <summary>Package name of the Amazon Appstore (its installs report this installer).</summary>
    public const string AmazonAppstore = "com.amazon.venezia";

    const string DefaultPackage = "com.valranix.wordgames1.wordsearch";

    /// <summary>The package the game is installed under (what PBgetPackageName answers).</summary>
    public static string PackageName = DefaultPackage;

    /// <summary>Registers the Java class stand-ins with the Unity stand-in under their Java names.</summary>
    public static void Register()
    {
        UnityHost.RegisterJavaClass(UnityPlayerClass, typeof(AndroidJava.UnityPlayer));
        UnityHost.RegisterJavaClass(PBAndroidUtilsClass, typeof(AndroidJava.PBAndroidUtils));
        UnityHost.RegisterJavaClass(AmazonAdPluginClass, typeof(AndroidJava.AmazonAdPlugin));
    }

    /// <summary>The store that installed the package (the Amazon Appstore installed the game's), or null when it is not installed.</summary>
    public static string InstallerOf(string packageName)
    {
        return packageName == DefaultPackage ? AmazonAppstore : null;
    }

    /// <summary>
    /// Back to a fresh device: default settings, nothing paid in the Amazon store, no ads, ads fill,
    /// the Java plugins' state cleared, the plugins' event subscribers dropped. Call it with
    /// UnityHost.Reset(), before the game starts.
    /// </summary>
    public static void Reset()
    {
        PackageName = DefaultPackage;
        AmazonIAP.ResetForTest();
        ADBannerView.ResetForTest();
        AndroidJava.PBAndroidUtils.Reset();
        AndroidJava.AmazonAdPlugin.Reset();
    }
}
