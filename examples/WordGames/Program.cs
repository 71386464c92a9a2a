using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Stats;
using UnityEngine;
using WordGames;

namespace WordGames.Example
{
    // The game's start: plays Unity's part for WordGames on an Android stand-in device. It sets the platform
    // and the screen, registers the Java stand-ins, starts the stats stand-in and points WWW at it, registers
    // the scenes, loads the menu scene and then takes one command a line from standard input (see Run).
    public static class Program
    {
        const float FrameTime = 1f / 60f;
        /// <summary>
        /// 30 frames at 60 per second is half a second of game time after each command.
        /// </summary>
        const int SettleFrames = 30;
        /// <summary>
        /// A drag takes 2 + 12 + 1 + 1 = 16 frames in all.
        /// </summary>
        const int DragFrames = 12;

        static StatsServer s_stats;
        const string Usage = "usage: WordGames.Example [--prefs file] [--fresh] [--screen WxH]   (commands on standard input)";

        public static int Main(string[] args)
        {
            int width = 768, height = 1024;
            bool fresh = false;
            for (int i = 0; i < args.Length; i++)
            {
                // A flag without its value falls through to the usage error, as does any unknown
                // argument. Both exit with code 2.
                if (args[i] == "--prefs" && i + 1 < args.Length) UnityHost.PlayerPrefsPath = args[++i];
                else if (args[i] == "--fresh") fresh = true;
                else if (args[i] == "--screen" && i + 1 < args.Length)
                {
                    string[] wh = args[++i].Split('x');
                    if (wh.Length != 2 || !int.TryParse(wh[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out width)
                        || !int.TryParse(wh[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out height))
                    {
                        Console.Error.WriteLine(Usage);
                        return 2;
                    }
                }
                else
                {
                    Console.Error.WriteLine(Usage);
                    return 2;
                }
            }

            // a new install: no saved PlayerPrefs (first run)
            if (fresh && File.Exists(UnityHost.PlayerPrefsPath)) File.Delete(UnityHost.PlayerPrefsPath);
            Start(width, height);
            string line;
            bool running = true;
            while (running && (line = Console.ReadLine()) != null)
                running = Run(line);
            if (running) Run("quit");   // end of input closes the app as quitting does
            StopStats();
            return 0;
        }

        /// <summary>
        /// Unity's start: Android platform, screen size, Java stand-ins, the stats stand-in (on a free port of
        /// 127.0.0.1, WWW's host map pointing the game's stats host at it), the scenes, then the menu scene.
        /// </summary>
        public static void Start(int width = 768, int height = 1024, bool startStats = true)
        {
            // Platform and screen are set before the scenes load because panels read them in
            // Awake. WordSearchPanel picks its orientation from Screen.width and Screen.height
            // there.
            UnityHost.SetPlatform(RuntimePlatform.Android);
            UnityHost.SetScreen(width, height);
            AndroidDevice.Register();   // the Java classes AndroidJavaClass reaches (stubs/Android)
            if (startStats) StartStats();
            Scenes.Register();
            Application.LoadLevel(Scenes.Menu);
            // Lets Awake, Start and the first frames of the menu run before the first command.
            UnityHost.Step(SettleFrames, FrameTime);
        }

        /// <summary>Starts the stats stand-in (once) and maps the host PBInfo names to it.</summary>
        public static StatsServer StartStats()
        {
            // Port 0 lets the system choose a free port. Repeated calls reuse the running server
            // and only refresh the host mapping.
            if (s_stats == null) s_stats = StatsServer.Start(0);
            UnityHost.WwwHostMap[StatsServer.HostName] = s_stats.Address;
            return s_stats;
        }

        public static void StopStats()
        {
            if (s_stats != null) s_stats.Stop();
            // Cleared so a later StartStats starts a new server.
            s_stats = null;
        }

        /// <summary>
        /// Runs one command, then steps frames so that things settle. Returns false after `quit`.
        ///   tap Component.Method [args]  calls the public method of the first active component of that type (a button)
        ///   drag x1 y1 x2 y2             mouse held from one screen pixel to another (y up), then released
        ///   click x y                    a GUI click plus mouse down/up at that screen pixel (y up)
        ///   screen w h                   turns (or resizes) the device
        ///   wait seconds                 runs frames for that long
        ///   show                         prints labels, keys, answer slots, word lists, board, dialog buttons
        ///   guess letter                 Hangman: drags that key onto the hangman area (a drag, computed from `show`)
        ///   trace c1 r1 c2 r2            Word Search: drags from tile (column, row) to tile (a drag)
        ///   pause / resume               the app goes to the background / comes back
        ///   quit                         OnApplicationQuit, then the app ends
        /// </summary>
        public static bool Run(string command)
        {
            string line = command == null ? string.Empty : command.Trim();
            // Blank lines and lines starting with # are skipped without being echoed.
            if (line.Length == 0 || line.StartsWith("#")) return true;
            Console.WriteLine("> " + line);
            // A null separator splits on any whitespace. Empty entries are dropped so repeated
            // spaces do not shift the arguments.
            string[] p = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (p[0].ToLowerInvariant())
                {
                    case "tap": Tap(p[1], p.Skip(2).ToArray()); break;
                    case "drag": Drag(F(p[1]), F(p[2]), F(p[3]), F(p[4])); break;
                    case "click": Click(F(p[1]), F(p[2])); break;
                    // Fractions are truncated toward zero.
                    case "screen": UnityHost.SetScreen((int)F(p[1]), (int)F(p[2])); break;
                    // Returns without the usual settling. The frame count is seconds times 60,
                    // rounded, at least one: 0.5 gives 30 frames, and 0 or a negative value gives
                    // 1.
                    case "wait": UnityHost.Step(Math.Max(1, (int)Math.Round(F(p[1]) / FrameTime)), FrameTime); return true;
                    case "show": Console.Write(Show()); return true;
                    case "guess": Guess(p[1]); break;
                    case "trace": Trace((int)F(p[1]), (int)F(p[2]), (int)F(p[3]), (int)F(p[4])); break;
                    case "pause": UnityHost.Pause(true); break;
                    case "resume": UnityHost.Pause(false); break;
                    case "quit": UnityHost.Quit(); Console.WriteLine("quit"); return false;
                    default: Console.WriteLine("unknown command: " + p[0]); return true;
                }
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is InvalidCastException)
            {
                // Missing arguments, unparsable numbers, unknown types or methods and failed
                // argument conversions are reported, and the session goes on.
                Console.WriteLine("bad command: " + line + " (" + e.Message + ")");
                return true;
            }
            catch (TargetInvocationException e)
            {
                // the game's method threw: Unity logs it and goes on; tests find it in UnityHost.Exceptions
                UnityHost.Exceptions.Add(e.InnerException ?? e);
                Console.WriteLine("Exception: " + (e.InnerException ?? e));
            }
            // Reached by every command that did not return early, including one whose game method
            // threw.
            UnityHost.Step(SettleFrames, FrameTime);
            return true;
        }

        static float F(string s) { return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture); }

        // ------------------------------------------------------------------ input

        /// <summary>Calls the public method of the first active component of the named type.</summary>
        public static object Tap(string componentDotMethod, params string[] args)
        {
            // The last dot separates the method, so a namespaced type name still works. No dot or
            // a leading dot is rejected, and a trailing dot finds no method.
            int dot = componentDotMethod.LastIndexOf('.');
            if (dot <= 0) throw new ArgumentException("expected Component.Method");
            string typeName = componentDotMethod.Substring(0, dot), methodName = componentDotMethod.Substring(dot + 1);
            Type type = FindComponentType(typeName);
            if (type == null) throw new ArgumentException("no component type " + typeName);
            Component target = ActiveComponents(type).FirstOrDefault();
            if (target == null) { Console.WriteLine("no active " + typeName); return null; }
            // Picks by name and argument count only. Among overloads with the same count, the
            // first one returned wins.
            MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            if (method == null) throw new ArgumentException("no public method " + methodName + " with " + args.Length + " argument(s) on " + typeName);
            // Each argument string is converted with the invariant culture, so decimals use a dot.
            object[] values = method.GetParameters()
                .Select((pi, i) => Convert.ChangeType(args[i], pi.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            // a toggle that calls this when clicked flips before the call, as NGUI's UIToggle does before its onChange
            UIToggle toggle = Build.ToggleFor(typeName + "." + methodName);
            if (toggle != null) toggle.value = !toggle.value;
            // A static method still needs an active component of the type, though it is invoked
            // without one.
            return method.Invoke(method.IsStatic ? null : target, values);
        }

        static Type FindComponentType(string name)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                // An assembly that only partly loads still contributes the types that did load.
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                // Either the short or the full name matches. The first Component type found across
                // the assemblies wins.
                foreach (Type t in types)
                    if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t)) return t;
            }
            return null;
        }

        static IEnumerable<Component> ActiveComponents(Type type)
        {
            UnityEngine.Object[] found = UnityEngine.Object.FindObjectsOfType(type);
            foreach (UnityEngine.Object o in found)
            {
                Component c = o as Component;
                if (c != null && c.gameObject.activeInHierarchy) yield return c;
            }
        }

        /// <summary>Mouse button held from one screen pixel to another (y up) over several frames, then released.</summary>
        public static void Drag(float x1, float y1, float x2, float y2)
        {
            UnityHost.SetMouse(true, x1, y1);
            // The press is held two frames at the start point before it moves.
            UnityHost.Step(2, FrameTime);
            for (int i = 1; i <= DragFrames; i++)
            {
                float t = i / (float)DragFrames;
                UnityHost.SetMouse(true, x1 + (x2 - x1) * t, y1 + (y2 - y1) * t);
                UnityHost.Step(1, FrameTime);
            }
            // One more frame at the end point before release, so the last position is seen while
            // the button is still down.
            UnityHost.Step(1, FrameTime);
            UnityHost.SetMouse(false, x2, y2);
            UnityHost.Step(1, FrameTime);
        }

        /// <summary>A click at a screen pixel (y up): a GUI click for OnGUI buttons and a mouse down/up.</summary>
        public static void Click(float x, float y)
        {
            // GUI coordinates run y down: on a 1024-high screen, y 100 becomes 924.
            UnityHost.QueueClick(x, Screen.height - y);
            UnityHost.SetMouse(true, x, y);
            UnityHost.Step(1, FrameTime);
            UnityHost.SetMouse(false, x, y);
            UnityHost.Step(1, FrameTime);
        }

        static void Guess(string letter)
        {
            Keyboard keyboard = ActiveComponents(typeof(Keyboard)).FirstOrDefault() as Keyboard;
            if (keyboard == null) { Console.WriteLine("no keyboard on screen"); return; }
            // Keys are lower case, so the letter is lowered. A letter with no key leaves Key null.
            KeyValuePair<string, Vector2> key = Keys(keyboard).FirstOrDefault(k => k.Key == letter.ToLowerInvariant());
            if (key.Key == null) { Console.WriteLine("no key " + letter); return; }
            Vector2 drop = DropPoint(keyboard);
            Drag(key.Value.x, key.Value.y, drop.x, drop.y);
        }

        static void Trace(int c1, int r1, int c2, int r2)
        {
            SearchBoard board = ActiveComponents(typeof(SearchBoard)).FirstOrDefault() as SearchBoard;
            if (board == null) { Console.WriteLine("no board on screen"); return; }
            Vector2 a = TilePixel(board, c1, r1), b = TilePixel(board, c2, r2);
            Drag(a.x, a.y, b.x, b.y);
        }

        // ------------------------------------------------------------------ where things are on the screen

        // A point in a transform's local space -> screen pixel (y up), through the UI camera.
        static Vector2 Pixel(Transform t, Vector3 local)
        {
            Vector3 screen = UICamera.mainCamera.WorldToScreenPoint(t.TransformPoint(local));
            return new Vector2(screen.x, screen.y);
        }

        // Active keys of the keyboard with the screen pixel at the middle of each one's touch area.
        static List<KeyValuePair<string, Vector2>> Keys(Keyboard keyboard)
        {
            var keys = new List<KeyValuePair<string, Vector2>>();
            foreach (Transform child in keyboard.transform)
            {
                LetterTile tile = child.GetComponent<LetterTile>();
                if (tile == null || !child.gameObject.activeSelf || !child.name.StartsWith("Tile_")) continue;
                string letter = tile.GetLetter();
                // GetLetter must return a non-empty string here. Only a to z are kept.
                if (letter[0] < 'a' || letter[0] > 'z') continue;
                Vector3 lp = child.localPosition;
                float half = Keyboard.TILE_SIZE * 0.5f;
                // The tile's local position is its top-left corner with y growing down, so its
                // middle is half a tile right and half a tile down.
                keys.Add(new KeyValuePair<string, Vector2>(letter, Pixel(keyboard.transform, new Vector3(lp.x + half, lp.y - half, 0))));
            }
            // Sorted by letter so the output does not depend on child order.
            keys.Sort((a, b) => string.CompareOrdinal(a.Key, b.Key));
            return keys;
        }

        // Where a dragged key counts as a guess: above the keyboard in portrait, left of it in landscape.
        static Vector2 DropPoint(Keyboard keyboard)
        {
            return Screen.width > Screen.height
                ? Pixel(keyboard.transform, new Vector3(-300, -100, 0))
                : Pixel(keyboard.transform, new Vector3(keyboard.GetKeyboardWidth() * 0.5f, 150, 0));
        }

        static Vector2 TilePixel(SearchBoard board, int col, int row)
        {
            float half = SearchBoard.TILE_SIZE * 0.5f;
            // Rows grow downward, so row r sits at negative y. Tile 0,0 has its middle at (half,
            // -half).
            return Pixel(board.transform, new Vector3(col * SearchBoard.TILE_SIZE + half, -row * SearchBoard.TILE_SIZE - half, 0));
        }

        // ------------------------------------------------------------------ show

        static string Path(Transform t)
        {
            var names = new List<string>();
            for (Transform tr = t; tr != null; tr = tr.parent)
            {
                // The path starts below the UIRoot or the "Panels" object, and neither is
                // included.
                if (tr.GetComponent<UIRoot>() != null || tr.name == "Panels") break;
                names.Insert(0, tr.name);
            }
            return string.Join("/", names);
        }

        static string P(Vector2 v) { return string.Format(CultureInfo.InvariantCulture, "({0:0},{1:0})", v.x, v.y); }

        // LetterTile draws its state by moving the atlas rect down: 0 yellow (plain), 0.3 green, 0.6 red.
        static string TileColour(LetterTile tile)
        {
            UITexture tex = tile.GetComponent<UITexture>();
            int key = tile.GetLetter()[0] - 'a';
            // Letters sit 9 to an atlas row, each row 0.1 lower: 'k' (key 10) is in row 1, so
            // baseY is 0.8.
            float baseY = 1 - Mathf.Floor(key / 9f) * 0.1f - 0.1f;
            float offset = baseY - tex.uvRect.y;
            // The thresholds lie midway between the 0, 0.3 and 0.6 shifts, so small float drift
            // still gives the right state.
            return offset > 0.45f ? "red" : offset > 0.15f ? "green" : "plain";
        }

        /// <summary>What is on the screen: the active labels, keyboard keys, answer slots, word lists, board, dialog buttons.</summary>
        public static string Show()
        {
            var sb = new StringBuilder();
            sb.AppendLine("scene " + Scenes.Current + ", screen " + Screen.width + "x" + Screen.height);

            sb.AppendLine("labels:");
            foreach (Component c in ActiveComponents(typeof(UILabel)))
            {
                UILabel label = (UILabel)c;
                if (string.IsNullOrEmpty(label.text)) continue;
                // Answer slots and word-list labels are printed in their own sections instead.
                if (label.GetComponentInParentOf<HangmanAnswerSlot>() != null) continue;
                if (IsInWordList(label)) continue;
                string line = "  " + Path(label.transform) + ": " + label.text.Replace("\n", "\\n");
                Transform owner = label.transform.parent;
                UIToggle toggle = owner != null ? owner.GetComponent<UIToggle>() : null;
                if (toggle != null) line += toggle.value ? " [x]" : " [ ]";
                // Build.Button registers actions on the label's parent, so only a label directly
                // under its button shows one.
                string action = owner != null ? Build.ActionOf(owner.gameObject) : null;
                if (action != null) line += "   (tap " + action + ")";
                sb.AppendLine(line);
            }

            Keyboard keyboard = ActiveComponents(typeof(Keyboard)).FirstOrDefault() as Keyboard;
            HangmanPanel hangman = ActiveComponents(typeof(HangmanPanel)).FirstOrDefault() as HangmanPanel;
            if (hangman != null)
            {
                var slots = new List<string>();
                foreach (Transform child in hangman.m_answerBox.transform)
                {
                    HangmanAnswerSlot slot = child.GetComponent<HangmanAnswerSlot>();
                    if (slot == null || !child.gameObject.activeSelf) continue;
                    bool shown = slot.m_label.gameObject.activeSelf && !string.IsNullOrEmpty(slot.m_label.text);
                    slots.Add(shown ? slot.m_label.text : "_");
                }
                sb.AppendLine("answer: " + string.Join(" ", slots));
                // A part counts as placed only once its local position equals m_endPos exactly.
                int placed = hangman.m_bodyParts.Count(part => (Vector2)part.transform.localPosition == part.m_endPos);
                sb.AppendLine("hangman: " + placed + " of " + hangman.m_bodyParts.Count + " parts");
            }
            if (keyboard != null)
            {
                sb.Append("keys (pixel; * correct, x wrong):");
                int n = 0;
                foreach (var key in Keys(keyboard))
                {
                    LetterTile tile = keyboard.transform.Cast<Transform>().Select(t => t.GetComponent<LetterTile>())
                        .First(t => t != null && t.name.StartsWith("Tile_") && t.GetLetter() == key.Key);
                    // A disabled key has been played: green means a right guess, anything else a
                    // wrong one.
                    string mark = tile.isDisabled() ? (TileColour(tile) == "green" ? "*" : "x") : "";
                    // Nine keys per line.
                    sb.Append((n++ % 9 == 0 ? "\n  " : " ") + key.Key + mark + P(key.Value));
                }
                sb.AppendLine();
                sb.AppendLine("drop point " + P(DropPoint(keyboard)));
            }

            WordSearchPanel search = ActiveComponents(typeof(WordSearchPanel)).FirstOrDefault() as WordSearchPanel;
            if (search != null)
            {
                // The landscape list is read only when it is active and the screen is wider than
                // tall. Otherwise the portrait list is read, and grey labels print as found.
                bool land = search.m_landscapeList.gameObject.activeInHierarchy && Screen.width > Screen.height;
                List<UILabel> labels = land ? search.m_landscapeList.m_labels : search.m_portraitList.m_labels;
                if ((land ? (Component)search.m_landscapeList : search.m_portraitList).gameObject.activeInHierarchy)
                    sb.AppendLine("words (" + (land ? "landscape" : "portrait") + " list; (found) greyed): " + string.Join(", ",
                    labels.Where(l => !string.IsNullOrEmpty(l.text)).Select(l => l.color == Color.gray ? "(" + l.text + ")" : l.text)));
            }
            SearchBoard board = ActiveComponents(typeof(SearchBoard)).FirstOrDefault() as SearchBoard;
            if (board != null)
            {
                // Prints the middle of tile 0,0 and the pixel step per column and per row, from
                // which any tile's pixel follows.
                sb.AppendLine("board (upper case: found; tile c,r at pixel " + P(TilePixel(board, 0, 0)) + " + c*" +
                              P(TilePixel(board, 1, 0) - TilePixel(board, 0, 0)) + " + r*" + P(TilePixel(board, 0, 1) - TilePixel(board, 0, 0)) + "):");
                // Tiles are ordered by the number after "Tile_" (so Tile_10 follows Tile_9). That
                // number must be the row-major index row * TILE_COLS + col.
                var tiles = board.transform.Cast<Transform>().Where(t => t.name.StartsWith("Tile_"))
                    .OrderBy(t => int.Parse(t.name.Substring(5), CultureInfo.InvariantCulture)).Select(t => t.GetComponent<LetterTile>()).ToList();
                for (int row = 0; row < SearchBoard.TILE_ROWS; row++)
                {
                    sb.Append("  ");
                    for (int col = 0; col < SearchBoard.TILE_COLS; col++)
                    {
                        LetterTile tile = tiles[row * SearchBoard.TILE_COLS + col];
                        string l = tile.GetLetter();
                        sb.Append(TileColour(tile) == "green" ? l.ToUpperInvariant() : l).Append(' ');
                    }
                    sb.AppendLine();
                }
            }

            AppendDialog(sb);
            return sb.ToString();
        }

        static bool IsInWordList(UILabel label)
        {
            for (Transform t = label.transform; t != null; t = t.parent)
                if (t.GetComponent<WSLandscapeList>() != null || t.GetComponent<WSPortraitList>() != null) return true;
            return false;
        }

        static void AppendDialog(StringBuilder sb)
        {
            bool any = false;
            foreach (var control in UnityHost.GuiControls)
            {
                if (!any) sb.AppendLine("dialog (GUI rects: x, y down, w, h):");
                any = true;
                Rect r = control.rect;
                string line = "  " + control.kind.ToLowerInvariant() + " \"" + (control.text ?? "").Replace("\n", "\\n") + "\"";
                // The click point is the rect's middle turned to y up: y 100 and height 50 on a
                // 1024-high screen give 899.
                if (control.kind == "Button")
                    line += string.Format(CultureInfo.InvariantCulture, " rect ({0:0},{1:0},{2:0},{3:0}) -> click {4:0} {5:0}",
                        r.x, r.y, r.width, r.height, r.x + r.width / 2, Screen.height - (r.y + r.height / 2));
                sb.AppendLine(line);
            }
        }
    }

    static class ComponentExtensions
    {
        public static T GetComponentInParentOf<T>(this Component c) where T : Component
        {
            // Starts at the component's own transform, so a match on the same object counts.
            for (Transform t = c.transform; t != null; t = t.parent)
            {
                T found = t.GetComponent<T>();
                if (found != null) return found;
            }
            return null;
        }
    }
}
