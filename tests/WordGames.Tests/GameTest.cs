using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using StatsServer = Stats.StatsServer;
using UnityEngine;
using WordGames;
using WordGames.Example;
using Xunit;

// The tests share the Unity stand-in's static world (scenes, frames, PlayerPrefs): one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WordGames.Tests
{
    /// <summary>
    /// Each test starts like a fresh install on a fresh Android device: Unity and the device reset, the game's
    /// statics that outlive a Unity reset cleared, PlayerPrefs in a new temp file, its own stats service,
    /// platform Android, a 768x1024 portrait screen. Standard output (Debug.Log, OpenURL, sounds) is kept in Log.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly StatsServer Stats;
        readonly StringWriter m_log = new StringWriter();
        readonly TextWriter m_console = Console.Out;
        /// <summary>
        /// A new file per test, deleted in Dispose, so no test sees another test's prefs.
        /// </summary>
        readonly string m_prefs = Path.Combine(Path.GetTempPath(), "wordgames-tests-" + Guid.NewGuid().ToString("N") + ".txt");

        protected GameTest()
        {
            // A thread-safe wrapper, since StringWriter alone is not.
            Console.SetOut(TextWriter.Synchronized(m_log));
            UnityHost.Reset();
            AndroidDevice.Reset();
            ResetGameStatics();
            UnityHost.PlayerPrefsPath = m_prefs;
            Stats = Program.StartStats();
            Stats.Verbose = false;
            UnityHost.SetPlatform(RuntimePlatform.Android);
            UnityHost.SetScreen(768, 1024);
            AndroidDevice.Register();
            Scenes.Register();
        }

        public void Dispose()
        {
            // Taken before the reset, so the frame exceptions checked are this test's.
            List<Exception> thrown = UnityHost.Exceptions.ToList();
            UnityHost.Reset();
            Console.SetOut(m_console);
            Program.StopStats();
            if (File.Exists(m_prefs)) File.Delete(m_prefs);
            // Asserted last, so the console, stats service and prefs file are restored and removed
            // even when it fails.
            Assert.Empty(thrown);   // the game threw nothing in any frame
        }

        // Static state of the game that a Unity reset does not clear (a new process would start without it).
        static void ResetGameStatics()
        {
            // Some of these members are not public, hence both flags.
            const BindingFlags S = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            typeof(PBInfo).GetField("isInitialized", S).SetValue(null, false);
            typeof(PBInfo).GetProperty("Instance", S).SetValue(null, null);
            PBInfo.onOrientationChanged = null;
            PBInfo.onResumeAfterPause = null;
            PBInfo.isLandscaped = false;
            GameGlobal.gameObjectGlobal = null;
            GameGlobal.firstRun = false;
            AmazonAdPlugin.adsEnabled = false;
            AmazonAdPlugin.adSize = Vector2.zero;
            typeof(AmazonAdPlugin).GetField("installMethodDidInit", S).SetValue(null, false);
            // Every static delegate is cleared, so no handler belonging to a previous test's
            // objects is called.
            foreach (FieldInfo f in typeof(GameEventManager).GetFields(S).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
                f.SetValue(null, null);
        }

        // ------------------------------------------------------------------ the app

        /// <summary>Starts the app as Unity does: the menu scene, then 30 frames.</summary>
        protected void Launch(int width = 768, int height = 1024)
        {
            // startStats is false because the constructor already started this test's own service.
            Program.Start(width, height, startStats: false);
        }

        /// <summary>The user quits and starts the app again (same PlayerPrefs and device, a new process).</summary>
        protected void Relaunch()
        {
            UnityHost.Quit();
            UnityHost.Reset();
            // The banner state is reset along with the statics, as a new process would start
            // without it.
            ADBannerView.ResetForTest();
            ResetGameStatics();
            // The screen size from before quitting carries over, so a turned device stays turned.
            Launch(Screen.width, Screen.height);
        }

        protected static void Run(string command) { Program.Run(command); }
        protected static void Tap(string componentDotMethod) { Program.Run("tap " + componentDotMethod); }
        protected static void Wait(float seconds) { Program.Run("wait " + seconds); }
        protected string Log { get { return m_log.ToString(); } }
        protected static string Pref(string key) { return PlayerPrefs.GetString(key); }

        protected static T Find<T>() where T : Component
        {
            // Inactive objects count as absent, so Active<T> means shown; the result is null when
            // none is active.
            return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().FirstOrDefault(c => c.gameObject.activeInHierarchy);
        }

        protected static bool Active<T>() where T : Component { return Find<T>() != null; }

        protected void EnterHangman()
        {
            Launch();
            Tap("MainMenuPanelManager.LaunchHangman");
            Tap("MiniGamePanelManager.ExitQuickHelp");
        }

        protected void EnterWordSearch()
        {
            Launch();
            Tap("MainMenuPanelManager.LaunchWordSearch");
            Tap("MiniGamePanelManager.ExitQuickHelp");
        }

        protected static string HangmanWord { get { return Find<HangmanPanel>().GetWordForDefinition(); } }

        /// <summary>Drags each letter of the word onto the hangman.</summary>
        protected static void WinHangman()
        {
            // Distinct: a letter that occurs twice is guessed once.
            foreach (char c in HangmanWord.Distinct()) Run("guess " + c);
        }

        /// <summary>Drags letters that are not in the word until the game ends; returns how many it took.</summary>
        protected static int LoseHangman()
        {
            string word = HangmanWord;
            int misses = 0;
            // Rare letters come first, skipping those in the word; the string holds all 26, so a
            // word with d distinct letters leaves 26 - d to try.
            foreach (char c in "zqxjvkwyfbgmhpdculnsrtoiae".Where(c => word.IndexOf(c) < 0))
            {
                // Checked before each guess, so the guess that ends the game is the last one
                // counted.
                if (Active<GameOverPanel>()) break;
                Run("guess " + c);
                misses++;
            }
            return misses;
        }

        /// <summary>Play Again / Restart; with ads the game pauses after it (interstitial), so resume.</summary>
        protected static void Restart()
        {
            Tap("MiniGamePanelManager.RestartGame");
            if (Active<PausePanel>()) Tap("MiniGamePanelManager.ExitPausePanel");
        }

        // ------------------------------------------------------------------ what the screen shows (Program.Show)

        protected static string Show() { return Program.Show(); }

        static string ShowLine(string prefix)
        {
            // Each line loses a trailing '\r'; the result is null when no line starts with the
            // prefix.
            return Show().Split('\n').Select(l => l.TrimEnd('\r')).FirstOrDefault(l => l.StartsWith(prefix));
        }

        /// <summary>Hangman's answer slots, e.g. "_ L _ S S".</summary>
        protected static string Answer() { return ShowLine("answer: ").Substring(8); }

        /// <summary>Hangman body parts in place.</summary>
        protected static int PlacedParts() { return int.Parse(ShowLine("hangman: ").Split(' ')[1]); }

        /// <summary>Hangman keys: letter -> (mark: ' ' open, '*' right, 'x' wrong; screen pixel).</summary>
        protected static Dictionary<char, (char mark, Vector2 pixel)> Keys()
        {
            string show = Show();
            // Matching runs only between "keys (" and "drop point", so letters elsewhere on the
            // screen are not taken for keys; e.g. "k*(120,-40)" gives 'k' with mark '*' at
            // (120,-40).
            int from = show.IndexOf("keys ("), to = show.IndexOf("drop point");
            return Regex.Matches(show.Substring(from, to - from), @"\b([a-z])([*x]?)\((-?\d+),(-?\d+)\)").Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value[0], m => (m.Groups[2].Value.Length > 0 ? m.Groups[2].Value[0] : ' ',
                    new Vector2(float.Parse(m.Groups[3].Value), float.Parse(m.Groups[4].Value))));
        }

        protected static Vector2 DropPoint()
        {
            Match m = Regex.Match(Show(), @"drop point \((-?\d+),(-?\d+)\)");
            return new Vector2(float.Parse(m.Groups[1].Value), float.Parse(m.Groups[2].Value));
        }

        /// <summary>Word Search list as shown: upper case, found ones in brackets.</summary>
        protected static List<string> Words()
        {
            string line = ShowLine("words (");
            // +3 skips "): "; e.g. "words (portrait list): CAT, (DOG)" gives CAT and (DOG).
            return line.Substring(line.IndexOf("): ") + 3).Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>Word Search board rows as shown: 11 letters each, found tiles upper case.</summary>
        protected static string[] Board()
        {
            string[] lines = Show().Split('\n');
            int i = Array.FindIndex(lines, l => l.StartsWith("board"));
            // Spaces are dropped, so each row holds only its letters.
            return lines.Skip(i + 1).Take(SearchBoard.TILE_ROWS).Select(l => l.Replace(" ", "").Trim()).ToArray();
        }

        /// <summary>Where a word lies on the board: first and last tile (column, row), or null.</summary>
        protected static (int c1, int r1, int c2, int r2)? Locate(string[] board, string word, Func<int, int, bool> direction = null)
        {
            word = word.ToLowerInvariant();
            int n = word.Length;
            for (int r = 0; r < board.Length; r++)
                for (int c = 0; c < board[r].Length; c++)
                    for (int dx = -1; dx <= 1; dx++)
                        for (int dy = -1; dy <= 1; dy++)
                        {
                            if ((dx == 0 && dy == 0) || (direction != null && !direction(dx, dy))) continue;
                            // End tile of the word; e.g. 5 letters from column 2, row 3 with dx 1,
                            // dy -1 end at column 6, row -1, which is off the board.
                            int c2 = c + dx * (n - 1), r2 = r + dy * (n - 1);
                            if (c2 < 0 || r2 < 0 || r2 >= board.Length || c2 >= board[r2].Length) continue;
                            bool all = true;
                            for (int k = 0; k < n && all; k++)
                                all = char.ToLowerInvariant(board[r + dy * k][c + dx * k]) == word[k];
                            // The scan runs row by row, so the first match in that order wins.
                            if (all) return (c, r, c2, r2);
                        }
            return null;
        }

        protected static void Trace((int c1, int r1, int c2, int r2) t) { Run($"trace {t.c1} {t.r1} {t.c2} {t.r2}"); }

        /// <summary>Clicks the GUI dialog button with that text (GUIAlertDialog).</summary>
        protected static void ClickDialog(string text)
        {
            Rect r = UnityHost.GuiControls.Single(c => c.kind == "Button" && c.text == text).rect;
            // GUI rects count y from the top and Click counts from the bottom; e.g. on a 1024 px
            // screen a button at y 100, 40 high, is clicked at 1024 - 120 = 904.
            Program.Click(r.x + r.width / 2, Screen.height - (r.y + r.height / 2));
        }

        /// <summary>
        /// A dialog's title is drawn as a Box.
        /// </summary>
        protected static bool DialogShows(string title) { return UnityHost.GuiControls.Any(c => c.kind == "Box" && c.text == title); }
    }
}
