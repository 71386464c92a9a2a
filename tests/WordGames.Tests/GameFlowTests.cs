/*
 * Plays the word games through GameTest's helpers. Tap names a component and method, Run sends a
 * command to the host program, and Show() returns a text dump of the screen that the assertions
 * search. The tests cover pausing, the quick-help panel and its stored setting, restarting Word
 * Search, and going back to the menu without a second app instance.
 */
using System.Linq;
using UnityEngine;
using WordGames.Example;
using Xunit;

namespace WordGames.Tests
{
    public class GameFlowTests : GameTest
    {
        [Fact]
        public void Pause_HidesTheGame_AndStopsTheClock()
        {
            EnterHangman();
            Tap("MiniGamePanelManager.ShowPauseScreen");
            Assert.True(Active<PausePanel>());
            Assert.False(Active<HangmanPanel>());
            Assert.Contains("PausePanel/ResumeButton/Label: Resume", Show());
            // The wait advances game time by 60 s while the game is paused.
            Wait(60);
            Tap("MiniGamePanelManager.ExitPausePanel");
            Assert.False(Active<PausePanel>());
            Assert.True(Active<HangmanPanel>());
            WinHangman();
            Assert.Contains("Time: Game Completed in 0:", Show());    // the minute paused is not counted
        }

        [Fact]
        public void QuickHelp_ShowsOnStart_UntilItsBoxIsUnticked()
        {
            Launch();
            Tap("MainMenuPanelManager.LaunchHangman");
            Assert.True(Active<QuickHelpPanel>());
            Assert.Contains("QuickHelpPanel/Title: Hangman Quick Help", Show());
            Assert.Contains("Show on start [x]", Show());
            Run("guess " + HangmanWord[0]);                             // the keyboard waits for the help to close
            // Guessed letters show upper case in Answer(), so the first letter's absence means the
            // guess was ignored.
            Assert.DoesNotContain(char.ToUpperInvariant(HangmanWord[0]), Answer());

            Tap("QuickHelpPanel.ToggleShowOnStart");
            // Unticking stores the string "Off" under settingsHangmanTutorial, and the next launch
            // of Hangman reads it.
            Assert.Equal("Off", Pref("settingsHangmanTutorial"));
            Tap("MiniGamePanelManager.ExitQuickHelp");
            Assert.False(Active<QuickHelpPanel>());
            Tap("MiniGamePanelManager.ReturnToMainMenu");
            Tap("MainMenuPanelManager.LaunchHangman");
            Assert.False(Active<QuickHelpPanel>());

            Tap("HangmanPanel.ShowQuickHelp");                          // the ? button still shows it
            Assert.True(Active<QuickHelpPanel>());
            Assert.Contains("Show on start [ ]", Show());
        }

        [Fact]
        public void Restart_StartsANewGame()
        {
            EnterWordSearch();
            // Words() lists words in upper case and Locate lowers them. Value throws if the word
            // is not on the board.
            var first = Locate(Board(), Words()[0]).Value;
            Trace(first);
            // Tracing the word marks it found, shown in brackets, so exactly one entry starts with
            // "(".
            Assert.Single(Words(), w => w.StartsWith("("));
            Restart();
            Assert.True(Active<WordSearchPanel>());
            // A new game lists 12 words, none found. Each board row is 11 lower-case letters,
            // meaning no tile is marked found.
            Assert.Equal(12, Words().Count);
            Assert.DoesNotContain(Words(), w => w.StartsWith("("));
            Assert.All(Board(), row => Assert.Matches("^[a-z]{11}$", row));
        }

        [Fact]
        public void BackToMenu_FromAGame_KeepsOneAppRunning()
        {
            EnterHangman();
            Tap("MiniGamePanelManager.ShowPauseScreen");
            Tap("MiniGamePanelManager.ReturnToMainMenu");
            Assert.Equal(Scenes.Menu, Scenes.Current);
            Assert.True(Active<HomeScreenPanel>());
            // Returning to the menu scene must not create a second GameGlobal or AudioManager.
            Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(GameGlobal)));
            Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(AudioManager)));
            // The count stays at the 1 from the single Launch in EnterHangman.
            Assert.Equal(1, PlayerPrefs.GetInt("appRunCount"));            // not a new run
            Tap("MainMenuPanelManager.LaunchWordSearch");
            Assert.Equal(Scenes.WordSearch, Scenes.Current);
            Assert.True(Active<WordSearchPanel>());
        }
    }
}
