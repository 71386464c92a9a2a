using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace WordGames.Tests
{
    public class AdTests : GameTest
    {
        /// <summary>
        /// The ad camera is the camera on the first active AdManager.
        /// </summary>
        static Camera AdCamera() { return Find<AdManager>().GetComponent<Camera>(); }

        [Fact]
        public void Banner_TakesItsSpaceFromTheCameras()
        {
            Launch();
            float banner = 90f / 1024;                                      // a 90 px banner on a 1024 px screen
            Assert.Equal(new Rect(0, 1 - banner, 1, banner), AdCamera().rect);   // the ad camera: the top strip
            // The UI camera keeps the rest, from the bottom: 1 - 90/1024 ≈ 0.912 of the height.
            Assert.Equal(new Rect(0, 0, 1, 1 - banner), UICamera.mainCamera.rect);

            Run("screen 1024 768");
            // In landscape the same 90 px is a bigger share: 90/768 ≈ 0.117, so the strip starts
            // at 0.883.
            banner = 90f / 768;
            Assert.Equal(new Rect(0, 1 - banner, 1, banner), AdCamera().rect);
            Assert.Equal(new Rect(0, 0, 1, 1 - banner), UICamera.mainCamera.rect);

            // ads off at runtime: a frame drops the banner before the next turn takes the ad space back
            GameGlobal.didPurchaseRemoveAds = true;
            UnityHost.Step(1);
            // Turning the screen lays the cameras out again; with ads off the UI camera gets the
            // whole screen.
            Run("screen 768 1024");
            Assert.Equal(new Rect(0, 0, 1, 1), UICamera.mainCamera.rect);
        }

        [Fact]
        public void Interstitial_OnRestart_NoMoreOftenThanTheCodeAllows()
        {
            EnterHangman();
            Tap("MiniGamePanelManager.RestartGame");
            Assert.Equal(0, ADBannerView.interstitialsShown);              // not in the first minute after start
            Assert.True(Active<PausePanel>());

            // the code times interstitials by the wall clock: say the last one was 91 s ago
            typeof(AdManager).GetField("lastInterstitialTime", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, PBInfo.CurrentFileTimeUTC(-91));
            Tap("MiniGamePanelManager.RestartGame");
            Assert.Equal(1, ADBannerView.interstitialsShown);
            Assert.Contains("[AdNetwork] interstitial shown", Log);
            // This comes straight after the last interstitial, so this restart and the menu exit
            // both fall inside the gap.
            Tap("MiniGamePanelManager.RestartGame");
            Tap("MiniGamePanelManager.ReturnToMainMenu");
            Assert.Equal(1, ADBannerView.interstitialsShown);              // 90 s must pass between two
        }
    }

    public class RemoveAdsTests : GameTest
    {
        // both requests can be in flight at once, so the service may get them in either order
        string[] EventNames() { return Stats.Events.Select(e => e.Name).OrderBy(n => n == PBInfo.PURCHASE_ATTEMPT ? 0 : 1).ToArray(); }

        [Fact]
        public void AnUnpaidAnswer_LeavesTheAdsOn()
        {
            Launch();
            Tap("GameGlobal.removeAdTapped");
            // 0 is also what PlayerPrefs returns for a key that was never written.
            Assert.Equal(0, PlayerPrefs.GetInt("didPurchaseRemoveAds"));
            Assert.True(Find<HomeScreenPanel>().m_removeAdsButton.gameObject.activeInHierarchy);
            Assert.True(Find<AdManager>().GetComponent<Camera>().enabled);
            // The banner still takes its strip, so the UI camera is shorter than the screen.
            Assert.NotEqual(1f, UICamera.mainCamera.rect.height);
            Assert.Equal(new[] { PBInfo.PURCHASE_ATTEMPT, PBInfo.PURCHASE_FAIL }, EventNames());
        }

        [Fact]
        public void APaidPurchase_TakesTheAdsAway_ForGood()
        {
            // Marked paid before launch, so the purchase the tap starts succeeds.
            AmazonIAP.MarkPaidForTest(Constants.removeAdsID);
            EnterHangman();
            Tap("HangmanPanel.RemoveAdsPressed");
            Assert.Equal(1, PlayerPrefs.GetInt("didPurchaseRemoveAds"));
            Assert.False(Find<HangmanPanel>().m_removeAdsButton.gameObject.activeSelf);
            // Every camera, the ad camera too, covers the whole screen.
            foreach (Camera cam in UnityEngine.Object.FindObjectsOfType(typeof(Camera)))
                Assert.Equal(new Rect(0, 0, 1, 1), cam.rect);
            Assert.Equal(0f, ADBannerView.adHeight);                          // the banner is gone
            Assert.Equal(new[] { PBInfo.PURCHASE_ATTEMPT, PBInfo.PURCHASE_SUCCESS }, EventNames());

            // Same PlayerPrefs in a new process, so the stored flag alone has to keep the ads off.
            Relaunch();
            Assert.False(Find<HomeScreenPanel>().m_removeAdsButton.gameObject.activeSelf);
            Assert.Equal(0f, ADBannerView.adHeight);
            Assert.Equal(new Rect(0, 0, 1, 1), UICamera.mainCamera.rect);
        }
    }
}
