/*
 * Starts the app and checks what a launch leaves behind: the menu scene and home panel, a run
 * counter with one stats report per launch, the default settings written on the first run, and the
 * user id that stats registration returns. Relaunch keeps the stored preferences, so a second
 * launch shows what survives between runs.
 */
using UnityEngine;
using WordGames.Example;
using Xunit;

namespace WordGames.Tests
{
    public class LaunchTests : GameTest
    {
        [Fact]
        public void Launch_ShowsTheMainMenu()
        {
            Launch();
            // A launch lands in the menu scene with only the home panel showing.
            Assert.Equal(Scenes.Menu, Scenes.Current);
            Assert.True(Active<HomeScreenPanel>());
            Assert.False(Active<SettingsPanel>());
            Assert.False(Active<MainHelpPanel>());
            Assert.Contains("HomeScreenPanel/Title: Word Games", Show());
            Assert.Contains("HomeScreenPanel/HangmanButton/Label: Hangman", Show());
        }

        [Fact]
        public void EachLaunch_CountsARun_AndReportsIt()
        {
            Launch();
            // Each launch adds one to appRunCount, starting from 1 on a fresh run.
            Assert.Equal(1, PlayerPrefs.GetInt("appRunCount"));
            Relaunch();
            Assert.Equal(2, PlayerPrefs.GetInt("appRunCount"));
            // Two launches produce exactly two stats log entries, one per launch.
            Assert.Equal(2, Stats.Logs.Count);
        }

        [Fact]
        public void FirstRun_StoresTheDefaults_ALaterRunKeepsAChoice()
        {
            Launch();
            Assert.Equal("On", Pref("settingsSound"));
            Assert.Equal("On", Pref("settingsMusic"));
            Assert.Equal("On", Pref("settingsSFX"));
            Assert.Equal("Normal", Pref("settingsHangmanDifficulty"));
            Assert.Equal("ABC", Pref("settingsKeyboardLayout"));
            Assert.Equal("On", Pref("settingsHangmanTutorial"));
            Assert.Equal("On", Pref("settingsSearchTutorial"));

            Tap("MainMenuPanelManager.ShowSettingsScreen");
            Tap("SettingsPanel.ChangeKeyboardLayout");
            Relaunch();
            // The layout chosen before relaunch survives, so the first-run defaults are not
            // written again.
            Assert.Equal("Qwerty", Pref("settingsKeyboardLayout"));
        }

        [Fact]
        public void StatsRegistration_KeepsTheReturnedUserId()
        {
            Launch();
            // The id the stats service returns for the stored unique id is the one kept as
            // PBuserID.
            string userId = Stats.UserIdFor(Pref("PBuniqueID"));
            Assert.NotNull(userId);
            Assert.Equal(userId, Pref("PBuserID"));
            Assert.Equal("13", Pref("kPBAppID"));

            Stats.Stop();                              // the next run cannot reach the service
            Relaunch();
            // With the service stopped the relaunch cannot register, so PBInfo falls back on the
            // stored id.
            Assert.Equal(userId, PBInfo.PBID);         // it still runs as the user the service named
            Assert.Equal("13", PBInfo.Instance.pbAppID);
        }
    }
}
