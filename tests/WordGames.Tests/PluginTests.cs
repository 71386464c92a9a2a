/*
 * Exercises two plugin helpers without a device. AmazonAdPlugin gets a banner request, a
 * received-ad callback and an ad size reported back; PBInfo's static string, number and OS-version
 * helpers are called with fixed inputs. A frame-rate label's text and colour are checked across
 * three frame rates.
 */
using System;
using UnityEngine;
using Xunit;

namespace WordGames.Tests
{
    public class PluginTests : GameTest
    {
        [Fact]
        public void AmazonAdPlugin_RequestsABanner_AndReadsTheAdSize()
        {
            int received = 0;
            Action onAd = () => received++;
            // ReceivedAd is static, so the handler is removed in the finally block to keep it from
            // outliving this test.
            AmazonAdPlugin.ReceivedAd += onAd;
            try
            {
                GameObject go = new GameObject("AdPlugin");
                go.AddComponent<AmazonAdPlugin>();
                // Adding the component renames its GameObject to the name the plugin's callbacks
                // are addressed to.
                Assert.Equal("_AmazonAdPlugin", go.name);                    // the callbacks' addressee
                AmazonAdPlugin.CreateBannerView("publisher", null, true);
                AmazonAdPlugin.RequestBannerAd(true);
                Assert.Equal(1, AndroidJava.AmazonAdPlugin.requestCount);
                // Two frames let the queued callback arrive before the counter is read.
                UnityHost.Step(2);
                Assert.Equal(1, received);
                Assert.Equal(new Vector2(728, 90), AmazonAdPlugin.adSize);   // "SIZE: 728,90" on a 768 px wide screen
            }
            finally { AmazonAdPlugin.ReceivedAd -= onAd; }
        }

        [Fact]
        public void PBInfoHelpers_SplitParseAndCompare()
        {
            // A comma inside quotes stays in its field, so three fields come back, not four.
            Assert.Equal(new[] { "a", "b,c", "d" }, PBInfo.splitQuotedString("a,\"b,c\",d", ','));
            // An empty field parses as 0.
            Assert.Equal(new[] { 1, 0, 3 }, PBInfo.IntsFromString("1,,3", ','));
            // "1.5," gives 1.5 and an empty 0, then two -1 defaults pad the result to the
            // requested length of four.
            Assert.Equal(new[] { 1.5f, 0f, -1f, -1f }, PBInfo.FloatsFromString("1.5,", ',', 4, -1f));
            Assert.Equal("1;2;3", PBInfo.StringFromInts(new[] { 1, 2, 3 }, ';'));
            Assert.Equal("abC9", PBInfo.AlphaNumericOnly("a-b_C 9!"));
            // The result is 1 when the device's version is newer than the argument, 0 when equal,
            // -1 when older.
            Assert.Equal(1, PBInfo.CompareOSVersion("4"));                   // the device runs Android 4.0.3
            Assert.Equal(0, PBInfo.CompareOSVersion("4.0.3"));
            Assert.Equal(-1, PBInfo.CompareOSVersion("4.1"));
        }
    }

    public class HudFpsTests : GameTest
    {
        [Fact]
        public void HudFps_ColoursTheLabelByFrameRate()
        {
            GameObject go = new GameObject("FPS");
            UILabel label = go.AddComponent<UILabel>();
            go.AddComponent<HUDFPS>();
            // Forty frames at 1/60 s each read 60.00 FPS and colour the label green.
            UnityHost.Step(40, 1f / 60);
            Assert.Equal("60.00 FPS", label.text);
            Assert.Equal(Color.green, label.color);
            UnityHost.Step(20, 1f / 20);
            Assert.Equal("20.00 FPS", label.text);
            Assert.Equal(Color.yellow, label.color);
            // At 20 FPS the label turns yellow, at 5 FPS red; each reading reflects only the
            // latest rate, not an average with earlier batches.
            UnityHost.Step(10, 1f / 5);
            Assert.Equal("5.00 FPS", label.text);
            Assert.Equal(Color.red, label.color);
        }
    }
}
