/*
 * Plays the Hangman mini-game through the shared GameTest helpers. Each test enters a game and
 * drives it by guess commands, taps on named handlers or simulated drags. It then checks the
 * spelled-out answer, the placed body parts, the per-key marks and the stored preferences.
 * Settings are changed through the pause and settings panels, so the tests also fix which changes
 * start a new game and which keep the current one.
 */
using System.Linq;
using UnityEngine;
using WordGames.Example;
using Xunit;

namespace WordGames.Tests
{
    public class HangmanTests : GameTest
    {
        [Fact]
        public void Hangman_GuessingAllLetters_Wins()
        {
            EnterHangman();
            string word = HangmanWord;
            // Before any guess the answer shows one underscore per letter, joined by single
            // spaces, so a five-letter word reads "_ _ _ _ _".
            Assert.Equal(string.Join(" ", word.Select(c => "_")), Answer());
            WinHangman();
            Assert.True(Active<GameOverPanel>());
            Assert.Contains("GameOverPanel/Container/Title: You Won!", Show());
            // A win reveals every letter upper-cased and spaced the same way as the blanks.
            Assert.Equal(string.Join(" ", word.ToUpperInvariant().ToCharArray()), Answer());
        }

        [Fact]
        public void Hangman_WhenTheBodyPartsRunOut_Loses()
        {
            EnterHangman();
            string word = HangmanWord;
            Assert.Equal(8, LoseHangman());            // Normal: 2 parts up, 8 to go
            // Ten placed parts is the total that ends the game, reached from the two Normal starts
            // with.
            Assert.Equal(10, PlacedParts());
            Assert.Contains("GameOverPanel/Container/Title: You Lost!", Show());
            Assert.Equal(string.Join(" ", word.ToUpperInvariant().ToCharArray()), Answer());   // the word is revealed
        }

        [Fact]
        public void Difficulty_SetsTheStartingBodyParts()
        {
            EnterHangman();
            // Normal starts with two parts already placed, before any miss.
            Assert.Equal(2, PlacedParts());            // Normal
            Tap("MiniGamePanelManager.ShowPauseScreen");
            Tap("MiniGamePanelManager.ShowSettingsScreen");
            Tap("SettingsPanel.ChangeDifficulty");     // Hard
            Tap("SettingsPanel.ChangeDifficulty");     // Easy
            Assert.Contains("Hangman: Easy", Show());
            Tap("SettingsPanel.ExitSettings");
            Tap("MiniGamePanelManager.ExitPausePanel"); // a changed difficulty starts a new game
            // Easy starts with no parts placed; only the starting count differs from Normal.
            Assert.Equal(0, PlacedParts());
        }

        [Fact]
        public void Hard_AddsTwoPartsOnTheSecondMiss()
        {
            // The difficulty is switched once from the main menu, before a game exists, so the
            // first game already plays on Hard.
            Launch();
            Tap("MainMenuPanelManager.ShowSettingsScreen");
            Tap("SettingsPanel.ChangeDifficulty");
            Tap("SettingsPanel.ExitSettings");
            Tap("MainMenuPanelManager.LaunchHangman");
            Tap("MiniGamePanelManager.ExitQuickHelp");
            Assert.Equal(2, PlacedParts());
            // Hard starts at 2 like Normal, but its second miss adds two parts: 2 → 3 → 5, then
            // five single misses reach 10, seven misses in all.
            Assert.Equal(7, LoseHangman());
        }

        [Fact]
        public void WinStreak_CountsWinsInARow_ALossResetsIt()
        {
            EnterHangman();
            WinHangman();
            Assert.Equal(1, PlayerPrefs.GetInt("hangmanWinStreak"));
            // The streak survives a restart and keeps counting from the stored value.
            Restart();
            WinHangman();
            Assert.Equal(2, PlayerPrefs.GetInt("hangmanWinStreak"));
            Restart();
            LoseHangman();
            // One loss drops the streak straight back to zero, whatever it reached.
            Assert.Equal(0, PlayerPrefs.GetInt("hangmanWinStreak"));
        }

        [Fact]
        public void KeyDroppedOnTheHangman_GuessesIt_KeyReleasedOverTheKeyboard_DoesNot()
        {
            EnterHangman();
            char letter = HangmanWord[0];
            var keys = Keys();
            // The release point is another key's pixel, 'a' when the word starts with 'z', so the
            // first drag never ends on the key it started from.
            Vector2 from = keys[letter].pixel, overKeyboard = keys[letter == 'z' ? 'a' : 'z'].pixel;
            Program.Drag(from.x, from.y, overKeyboard.x, overKeyboard.y);
            // Thirty frames let the drag and its drop handling finish before the marks are read.
            UnityHost.Step(30);
            // A key released over the keyboard stays unmarked and its letter is not guessed.
            Assert.Equal(' ', Keys()[letter].mark);
            Assert.DoesNotContain(char.ToUpperInvariant(letter), Answer());

            Vector2 drop = DropPoint();
            Program.Drag(from.x, from.y, drop.x, drop.y);
            UnityHost.Step(30);
            Assert.Equal('*', Keys()[letter].mark);
            Assert.Contains(char.ToUpperInvariant(letter), Answer());
            // Only the dropped key carries a mark, so the first drag left nothing behind.
            Assert.Single(Keys().Values, k => k.mark != ' ');
        }

        [Fact]
        public void QwertyAndAbcLayouts_HitTheLetterUnderTheFinger()
        {
            EnterHangman();
            var abc = Keys();
            // The ABC layout runs alphabetically in rows of nine, so 'q' lands on the second row,
            // below 'a' (a larger screen y is higher).
            Assert.True(abc['a'].pixel.x < abc['b'].pixel.x && abc['a'].pixel.y > abc['q'].pixel.y);   // a b c ... i / j ... r
            Run("guess q");
            Assert.Equal(new[] { 'q' }, Keys().Where(k => k.Value.mark != ' ').Select(k => k.Key));

            Tap("MiniGamePanelManager.ShowPauseScreen");
            Tap("MiniGamePanelManager.ShowSettingsScreen");
            Tap("SettingsPanel.ChangeKeyboardLayout");
            Tap("SettingsPanel.ExitSettings");
            Tap("MiniGamePanelManager.ExitPausePanel");
            var qwerty = Keys();
            // In Qwerty, q sits left of w, and the q, a and z rows stack from top to bottom.
            Assert.True(qwerty['q'].pixel.x < qwerty['w'].pixel.x && qwerty['q'].pixel.y > qwerty['a'].pixel.y && qwerty['a'].pixel.y > qwerty['z'].pixel.y);
            Run("guess p");
            Run("guess a");
            Run("guess m");
            // The 'q' guessed before the layout change keeps its mark, so switching layout does
            // not restart the game, unlike a difficulty change; sorting makes the check
            // independent of dictionary order.
            Assert.Equal("ampq", new string(Keys().Where(k => k.Value.mark != ' ').Select(k => k.Key).OrderBy(c => c).ToArray()));
        }
    }
}
