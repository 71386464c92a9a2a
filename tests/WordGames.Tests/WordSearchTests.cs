/*
 * Plays the word search by dragging between tile centres and reads the board and word list back.
 * Words are located in the board's rows, traced from end to end, and the tests check which tiles
 * and words are marked found: found tiles show upper-case letters, found words are wrapped in
 * parentheses. Raw mouse steps cover a drag that strays off the board and a wrong two-tile pick,
 * and the atlas offset of a tile tells whether the current drag has selected it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace WordGames.Tests
{
    public class WordSearchTests : GameTest
    {
        /// <summary>
        /// Returns the start and end tile of a placed word; Value throws if Locate finds none.
        /// </summary>
        static (int c1, int r1, int c2, int r2) Where(string word) { return Locate(Board(), word).Value; }

        /// <summary>
        /// A direction is diagonal only when it moves in both axes.
        /// </summary>
        static bool Diagonal(int dx, int dy) { return dx != 0 && dy != 0; }

        [Fact]
        public void FindingAllWords_EndsTheGame_WithAchievementProgress()
        {
            EnterWordSearch();
            foreach (string word in Words()) Trace(Where(word));
            Assert.True(Active<GameOverPanel>());
            Assert.Contains("GameOverPanel/Container/Title: You Won!", Show());
            Assert.DoesNotContain("DefineButton", Show());                               // no word to define
            // Each completed game adds 2 to the WordSearchFantastic progress value.
            Assert.Equal(2f, PlayerPrefs.GetFloat("GCAchievementWordSearchFantastic"));    // +2 per game
            Assert.Equal(100f, PlayerPrefs.GetFloat("GCAchievementWordSearchEagleEyes"));  // under 30 s
        }

        [Fact]
        public void NewGame_PlacesAndListsTwelveWords()
        {
            EnterWordSearch();
            var words = Words();
            Assert.Equal(12, words.Distinct().Count());
            string[] board = Board();
            Assert.All(words, w => Assert.NotNull(Locate(board, w)));
            // A fresh board holds eleven lower-case letters per row, so no tile is found yet and
            // none is blank.
            Assert.All(board, row => Assert.Matches("^[a-z]{11}$", row));                 // nothing found yet, no gaps
        }

        [Fact]
        public void DraggingOverAPlacedWord_ForwardsBackwardsOrDiagonally_GreysIt()
        {
            EnterWordSearch();
            // Restarts up to ten times until some word lies diagonally, so the diagonal check
            // usually has a word to trace.
            for (int i = 0; i < 10 && Words().All(w => Locate(Board(), w, Diagonal) == null); i++) Restart();
            var words = Words();
            string diagonal = words.First(w => Locate(Board(), w, Diagonal) != null);
            string forwards = words.First(w => w != diagonal);
            string backwards = words.First(w => w != diagonal && w != forwards);

            Trace(Where(forwards));
            var b = Where(backwards);
            // Swapping the endpoints traces the word from its last letter to its first.
            Trace((b.c2, b.r2, b.c1, b.r1));
            Trace(Locate(Board(), diagonal, Diagonal).Value);

            foreach (string w in new[] { forwards, backwards, diagonal })
            {
                Assert.Contains("(" + w + ")", Words());
                Assert.NotNull(Locate(Board(), w.ToUpperInvariant()));                     // its tiles are marked found
            }
            // Exactly the three traced words are in parentheses; nothing else was marked.
            Assert.Equal(3, Words().Count(w => w.StartsWith("(")));

            // released after straying off the board: the selection still shown is what counts
            var s = Where(words.First(w => w != diagonal && w != forwards && w != backwards));
            var board = Find<SearchBoard>();
            Vector2 a = TileToPixel(board, s.c1, s.r1), z = TileToPixel(board, s.c2, s.r2);
            UnityHost.SetMouse(true, a.x, a.y);
            UnityHost.Step(3);
            UnityHost.SetMouse(true, z.x, z.y);
            UnityHost.Step(3);
            // The pointer leaves the board at pixel (1,1) and is released there; the selection
            // last shown on the board still counts as a find.
            UnityHost.SetMouse(true, 1, 1);
            UnityHost.Step(3);
            UnityHost.SetMouse(false, 1, 1);
            UnityHost.Step(3);
            // The fourth found word shows that release off the board completed the selection.
            Assert.Equal(4, Words().Count(w => w.StartsWith("(")));
        }

        [Fact]
        public void AWrongSelection_IsShownWhileDragging_AndClearsOnRelease()
        {
            EnterWordSearch();
            var f = Where(Words()[0]);
            // Words()[0] is traced first so that one found word is on the board when the wrong
            // pick is released.
            Trace(f);                                                                      // one found word stays marked
            string[] before = Board();

            // two tiles: no word is that short
            int row = f.r1 == 0 ? 1 : 0;
            var board = Find<SearchBoard>();
            Vector2 a = TileToPixel(board, 3, row), z = TileToPixel(board, 4, row);
            UnityHost.SetMouse(true, a.x, a.y);
            UnityHost.Step(3);
            UnityHost.SetMouse(true, z.x, z.y);
            UnityHost.Step(3);
            // While the button is held, both tiles show as selected.
            Assert.True(IsSelected(board, 3, row) && IsSelected(board, 4, row));
            UnityHost.SetMouse(false, z.x, z.y);
            UnityHost.Step(3);

            Assert.False(IsSelected(board, 3, row) || IsSelected(board, 4, row));
            // Releasing clears both tiles and leaves every letter, and the one found word,
            // unchanged.
            Assert.Equal(before, Board());
            Assert.Single(Words(), w => w.StartsWith("("));
        }

        // A tile picked by the current drag shows red: its atlas rect is moved down by 0.6.
        static bool IsSelected(SearchBoard board, int col, int row)
        {
            LetterTile tile = board.transform.Find("Tile_" + (row * SearchBoard.TILE_COLS + col)).GetComponent<LetterTile>();
            // Letter index from 'a', so 'a' is 0 and 'k' is 10.
            int key = tile.GetLetter()[0] - 'a';
            // The atlas holds nine letters per row, each row 0.1 high; for 'k', floor(10/9) = 1,
            // so the plain y is 1 − 0.1 − 0.1 = 0.8.
            float plainY = 1 - Mathf.Floor(key / 9f) * 0.1f - 0.1f;
            // A selected tile sits 0.6 lower, at 0.2 for 'k', so its gap exceeds 0.45, while an
            // unselected tile's gap is 0.
            return plainY - tile.GetComponent<UITexture>().uvRect.y > 0.45f;
        }

        static Vector2 TileToPixel(SearchBoard board, int col, int row)
        {
            float half = SearchBoard.TILE_SIZE * 0.5f;
            // Tile centre in board space: half a tile in from the left and down from the top, with
            // rows going down the negative y axis.
            Vector3 world = board.transform.TransformPoint(new Vector3(col * SearchBoard.TILE_SIZE + half, -row * SearchBoard.TILE_SIZE - half, 0));
            // The NGUI camera turns the world point into screen pixels for the simulated mouse.
            Vector3 screen = UICamera.mainCamera.WorldToScreenPoint(world);
            return new Vector2(screen.x, screen.y);
        }
    }
}
