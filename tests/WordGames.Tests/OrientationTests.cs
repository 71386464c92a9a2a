/*
 * Rotates the simulated screen and checks that both mini-games re-lay out for it. A "screen"
 * command sets width and height; the tests then read the keyboard's column count and position, the
 * UI root's manual height, and the word search board and word lists. A guess after the relayout
 * proves the moved keys still map to their letters.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace WordGames.Tests
{
    public class OrientationTests : GameTest
    {
        /// <summary>
        /// Counts distinct key x positions, which is the number of keyboard columns.
        /// </summary>
        static int KeyColumns() { return Keys().Values.Select(k => k.pixel.x).Distinct().Count(); }

        /// <summary>
        /// Reads manualHeight from the UIRoot above the mini-game panel, which follows the screen
        /// height.
        /// </summary>
        static int UiHeight() { return NGUITools.FindInParents<UIRoot>(Find<MiniGamePanelManager>().gameObject).manualHeight; }

        [Fact]
        public void Hangman_TurningTheDevice_RelaysTheKeyboard()
        {
            EnterHangman();
            // Portrait shows nine columns at a UI height of 1024.
            Assert.Equal(9, KeyColumns());
            Assert.Equal(1024, UiHeight());

            Run("screen 1024 768");
            // Landscape (1024 wide, 768 high) lays the keyboard out in four columns and moves it
            // to the right of centre.
            Assert.Equal(4, KeyColumns());
            Assert.Equal(768, UiHeight());
            Assert.Equal(new Vector3(200, 245, 0), Find<Keyboard>().transform.localPosition);
            Run("guess k");
            Assert.NotEqual(' ', Keys()['k'].mark);             // the relaid keys still hit their letters

            Run("screen 768 1024");
            Assert.Equal(9, KeyColumns());
            Assert.Equal(1024, UiHeight());
            // Turning back restores nine columns and the portrait position.
            Assert.Equal(new Vector3(-315, -190, 0), Find<Keyboard>().transform.localPosition);
        }

        [Fact]
        public void WordSearch_TurningTheDevice_SwapsTheWordLists()
        {
            EnterWordSearch();
            var panel = Find<WordSearchPanel>();
            var words = Words();
            Assert.Equal(new Vector3(-334, 440, 0), panel.m_searchBoard.transform.localPosition);   // placed on waking
            Assert.False(panel.m_landscapeList.gameObject.activeSelf);
            // Portrait shows the portrait list under the board, scaled to 0.95, while the
            // landscape list stays inactive.
            Assert.Equal(-415f, panel.m_portraitList.transform.localPosition.y);
            Assert.Equal(0.95f, panel.m_searchBoard.transform.localScale.x);

            Run("screen 1024 768");
            Assert.True(panel.m_landscapeList.gameObject.activeSelf);
            // In landscape the portrait list stays active but moves 600 units down, out of view,
            // while the landscape list turns on.
            Assert.Equal(-1015f, panel.m_portraitList.transform.localPosition.y);   // below the screen
            Assert.Equal(1f, panel.m_searchBoard.transform.localScale.x);
            Assert.Equal(new Vector3(-500, 352, 0), panel.m_searchBoard.transform.localPosition);
            Assert.Contains("words (landscape list", Show());
            // Turning the device swaps which list shows the words; the words themselves are
            // unchanged.
            Assert.Equal(words, Words());
            Assert.Equal(768, UiHeight());

            Run("screen 768 1024");
            Assert.False(panel.m_landscapeList.gameObject.activeSelf);
            Assert.Equal(-415f, panel.m_portraitList.transform.localPosition.y);
            Assert.Equal(new Vector3(-334, 440, 0), panel.m_searchBoard.transform.localPosition);
            Assert.Contains("words (portrait list", Show());
        }
    }
}
