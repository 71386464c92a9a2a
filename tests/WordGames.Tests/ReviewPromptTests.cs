/*
 * Counts launches through appRunCount and checks when the "Enjoy this App?" review dialog appears.
 * The tests check how "Maybe Later" and "Review It" change what later runs do. Presetting
 * appRunCount makes the next launch a chosen run number.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace WordGames.Tests
{
    public class ReviewPromptTests : GameTest
    {
        const string Title = "Enjoy this App?";

        [Fact]
        public void ReviewPrompt_AppearsOnTheSixthAndEveryThirdRunAfter()
        {
            var asked = new List<int>();
            Launch();
            for (int run = 1; run <= 9; run++)
            {
                if (run > 1) Relaunch();
                if (DialogShows(Title)) asked.Add(run);
            }
            // Across nine runs the dialog shows only on runs 6 and 9.
            Assert.Equal(new[] { 6, 9 }, asked);

            ClickDialog("Maybe Later");
            Assert.False(DialogShows(Title));
            Assert.DoesNotContain("OpenURL", Log);
            // Maybe Later opens nothing, and the two prompts are counted in CFreviewAskCount.
            Assert.Equal(2, PlayerPrefs.GetInt("CFreviewAskCount"));
        }

        [Fact]
        public void ReviewIt_OpensTheStorePage_AndStopsAsking()
        {
            // Launch adds one, so presetting 5 makes this the sixth run.
            PlayerPrefs.SetInt("appRunCount", 5);                           // this launch is the sixth run
            Launch();
            Assert.True(DialogShows(Title));
            ClickDialog("Review It");
            Assert.Contains("OpenURL amzn://apps/android?p=com.valranix.wordgames1.wordsearch", Log);
            Assert.False(DialogShows(Title));
            // Reviewing sets PBdidReviewApp to 1, which suppresses later prompts.
            Assert.Equal(1, PlayerPrefs.GetInt("PBdidReviewApp"));

            PlayerPrefs.SetInt("appRunCount", 8);
            Relaunch();
            Assert.False(DialogShows(Title));                               // run 9, but reviewed already
        }
    }
}
