/*
 * Checks the main menu's panel switching and the sound settings. Each toggle is traced into its
 * preference, its label and the music source's playing state. Music plays only while both Sound
 * and Music are on; SFX off silences the part-placing clips in Hangman, and the home screen's
 * sound button switches all three settings together.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

namespace WordGames.Tests
{
    public class MenuTests : GameTest
    {
        // The stand-in's AudioSource keeps its playing state internal (the game never reads it).
        static bool MusicPlaying()
        {
            AudioSource music = Find<AudioManager>().m_musicSource;
            // GetField looks up the non-public instance field isPlaying by reflection; if it is
            // renamed, GetField returns null and GetValue throws.
            return (bool)typeof(AudioSource).GetField("isPlaying", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(music);
        }

        [Fact]
        public void Menu_OpensSettingsAndHelp_AndComesBack()
        {
            Launch();
            Tap("MainMenuPanelManager.ShowSettingsScreen");
            Assert.True(Active<SettingsPanel>());
            Assert.False(Active<HomeScreenPanel>());
            // The settings labels show the first-run defaults, Normal and ABC.
            Assert.Contains("SettingsPanel/DifficultyButton/Label: Hangman: Normal", Show());
            Assert.Contains("SettingsPanel/KeyboardButton/Label: Keyboard: ABC", Show());
            Tap("SettingsPanel.ExitSettings");
            Assert.True(Active<HomeScreenPanel>());
            Assert.False(Active<SettingsPanel>());

            Tap("MainMenuPanelManager.DisplayHelp");
            Assert.True(Active<MainHelpPanel>());
            // The help panel's text includes the game's instructions.
            Assert.Contains("Guess the secret word", Show());
            Tap("MainMenuPanelManager.ExitHelpPanel");
            Assert.True(Active<HomeScreenPanel>());
            Assert.False(Active<MainHelpPanel>());
        }

        [Fact]
        public void SettingsButtons_ChangeWhatTheGamePlays()
        {
            Launch();
            Assert.True(MusicPlaying());
            Tap("MainMenuPanelManager.ShowSettingsScreen");
            Tap("SettingsPanel.ToggleMusic");
            Assert.Equal("Off", Pref("settingsMusic"));
            Assert.Contains("Music: Off", Show());
            // Music off writes "Off", relabels the button and stops the source at once.
            Assert.False(MusicPlaying());
            Tap("SettingsPanel.ToggleMusic");
            Assert.True(MusicPlaying());

            Tap("SettingsPanel.ToggleSound");
            Assert.Contains("Sound: Off", Show());
            Assert.False(MusicPlaying());              // sound off mutes the music that is still "On"
            Tap("SettingsPanel.ToggleSound");
            Tap("SettingsPanel.ToggleSFX");
            Assert.Contains("SFX: Off", Show());
            // SFX off leaves the music playing; it touches only the effect clips.
            Assert.True(MusicPlaying());

            Tap("SettingsPanel.ExitSettings");
            Tap("MainMenuPanelManager.LaunchHangman");
            Tap("MiniGamePanelManager.ExitQuickHelp");
            // Only the log written after this point is searched, so clips played earlier cannot
            // count.
            int before = Log.Length;
            LoseHangman();                             // misses slide parts in: silently with SFX off
            Assert.Equal(10, PlacedParts());
            // No PlayClipAtPoint call appears while the parts slide in, so SFX off reaches the
            // game.
            Assert.DoesNotContain("PlayClipAtPoint", Log.Substring(before));
        }

        [Fact]
        public void HomeSoundToggle_MutesAll_AndStaysMutedAfterSettings()
        {
            Launch();
            Tap("HomeScreenPanel.ToggleSound");
            Assert.Equal("Off", Pref("settingsSound"));
            // The home toggle turns Music and SFX off together with Sound.
            Assert.Equal("Off", Pref("settingsMusic"));
            Assert.Equal("Off", Pref("settingsSFX"));
            Assert.False(MusicPlaying());
            Assert.Contains("SoundButton/Label: Sound Off [x]", Show());

            Tap("MainMenuPanelManager.ShowSettingsScreen");
            Assert.Contains("Sound: Off", Show());
            Tap("SettingsPanel.ExitSettings");
            Assert.Contains("SoundButton/Label: Sound Off [x]", Show());
            // Opening and leaving settings does not undo the home mute.
            Assert.Equal("Off", Pref("settingsSound"));

            Tap("HomeScreenPanel.ToggleSound");
            Assert.Equal("On", Pref("settingsSound"));
            Assert.Equal("On", Pref("settingsSFX"));
            // Toggling back turns Sound and SFX on again and restarts the music.
            Assert.True(MusicPlaying());
        }
    }
}
