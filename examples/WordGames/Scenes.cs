/*
 * Builds the word games' scenes in code and registers each builder with UnityHost under its scene
 * name. Every builder records itself in Current, calls ForgetDestroyed and makes a UIRoot with its
 * camera. It then creates the panels, fills their public fields and wakes them. Objects made with
 * Asleep get their components and fields before Wake, and, as the scene notes say, an object is
 * woken after those its Awake relies on, so each panel manager is woken last. Child, Button,
 * Label, Offsets and the other helpers come from the statically imported Build class.
 */
using System.Collections.Generic;
using UnityEngine;
using WordGames;
using static WordGames.Example.Build;

namespace WordGames.Example
{
    // The three scenes of the game, as Unity would load them from the scene files: each builder makes the
    // GameObjects the scene holds and sets their public fields. Layout is in NGUI units under the UIRoot,
    // whose height the panels set to 1024 in portrait and 768 in landscape (origin at the screen centre).
    public static class Scenes
    {
        /// <summary>
        /// Menu is the scene GameGlobal's own comment asks to hold it.
        /// </summary>
        public const string Menu = "wordsearch_menu";
        public const string Hangman = "hangman";
        public const string WordSearch = "wordsearch";

        /// <summary>The scene built last.</summary>
        public static string Current { get; private set; }

        /// <summary>
        /// Only hands each builder to UnityHost under its name; nothing is built here.
        /// </summary>
        public static void Register()
        {
            UnityHost.RegisterScene(Menu, BuildMenu);
            UnityHost.RegisterScene(Hangman, BuildHangman);
            UnityHost.RegisterScene(WordSearch, BuildWordSearch);
        }

        /// <summary>
        /// Width must be strictly greater, so a square screen counts as portrait, as in
        /// SettingsPanel.Awake.
        /// </summary>
        static bool IsLandscape { get { return Screen.width > Screen.height; } }

        // ------------------------------------------------------------------ shared

        // UIRoot with its camera: an orthographic camera of size 1 at the root's origin, so a screen pixel maps
        // onto NGUI units by manualHeight / screen height (the game's GetTouchPoint code relies on this).
        static GameObject UIRootWithCamera()
        {
            GameObject rootGo = new GameObject("UI Root");
            UIRoot root = rootGo.AddComponent<UIRoot>();
            // Uses the same 768 and 1024 as SettingsPanel.OrientationChange, taken from the screen
            // at build time, so both agree until the orientation changes.
            root.manualHeight = IsLandscape ? 768 : 1024;

            GameObject camGo = Child(rootGo, "Camera");
            camGo.transform.localPosition = new Vector3(0, 0, -1000);
            Camera cam = camGo.AddComponent<Camera>();
            cam.orthographic = true;
            cam.orthographicSize = 1;
            // Clears only depth, so whatever cameras of lower depth drew stays visible under the
            // UI.
            cam.clearFlags = CameraClearFlags.Depth;
            cam.depth = 0;
            // NGUI's UICamera passes touch and mouse events to the widgets this camera sees.
            camGo.AddComponent<UICamera>();
            return rootGo;
        }

        // MainHelpPanel: background, a scroll view holding a container of labels (the panel shows 4, 5, 10-16, 18).
        static MainHelpPanel HelpPanel(GameObject parent, string backAction)
        {
            GameObject go = Child(parent, "MainHelpPanel", 0, 0, false);
            Background(go);
            GameObject scroll = Child(go, "ScrollView");
            UIScrollView scrollView = scroll.AddComponent<UIScrollView>();
            // The label container starts 475 units up, near the top of a portrait root that spans
            // ±512.
            GameObject containerGo = Child(scroll, "Labels", 0, 475);
            UIWidget container = containerGo.AddComponent<UIWidget>();
            // Keep the order: the 19 entries become Help0 to Help18 by index, and the panel shows
            // them by index (4 and 5 are the Hangman pair, 18 the last line). Inserting an entry
            // shifts what it shows.
            string[] texts = {
                "Word Mix", "Unscramble the mixed up letters into words.",
                "Word Match", "Match the words to their pairs.",
                "Hangman",
                "Guess the secret word by dragging letters from the keyboard onto the hangman area. Correct letters are revealed in the word, wrong ones add a piece to the hangman.",
                "Scranagrams", "Make as many words as you can from the letters.",
                "Word Match", "Match the words to their pairs.",
                "Word Search",
                "Find the listed words in the grid of letters: drag from the first letter of a word to its last. Words run across, down or diagonally, forwards or backwards.",
                "Settings",
                "Sound, music and sound effects can be turned on and off. Hangman has three difficulties: Easy, Normal and Hard.",
                "Keyboard",
                "The Hangman keyboard is laid out alphabetically (ABC) or Qwerty; Qwerty is used in portrait.",
                "Remove Ads: one purchase removes the ads from every game.",
                "Game Center",
                "Have fun!",
            };
            UILabel[] labels = new UILabel[texts.Length];
            for (int i = 0; i < texts.Length; i++)
                labels[i] = Label(containerGo, "Help" + i, texts[i], 0, 0, 650);
            // backAction names the manager method of the scene building the panel: the menu
            // manager's or the mini-game manager's.
            Button(go, "BackButton", "Back", backAction, 0, -450);
            // The component goes on after its scroll view, container and labels exist, and its
            // three fields are filled right after.
            MainHelpPanel panel = go.AddComponent<MainHelpPanel>();
            panel.m_scrollView = scrollView;
            panel.m_labelContainer = container;
            panel.m_labels = labels;
            return panel;
        }

        // SettingsPanel: one button per setting, each with the label that UpdateButtonLabels writes.
        static SettingsPanel MakeSettingsPanel(GameObject parent)
        {
            GameObject go = Child(parent, "SettingsPanel", 0, 0, false);
            Background(go);
            Label(go, "Title", "Settings", 0, 400);
            SettingsPanel panel = go.AddComponent<SettingsPanel>();
            // ButtonLabel takes the label of the button just made. It shows the plain text until
            // UpdateButtonLabels rewrites it as, say, "Sound: " plus the stored value. The action
            // strings name SettingsPanel's public methods and must keep matching them.
            panel.m_soundLabel = ButtonLabel(Button(go, "SoundButton", "Sound", "SettingsPanel.ToggleSound", 0, 250));
            panel.m_musicLabel = ButtonLabel(Button(go, "MusicButton", "Music", "SettingsPanel.ToggleMusic", 0, 150));
            panel.m_sfxLabel = ButtonLabel(Button(go, "SFXButton", "SFX", "SettingsPanel.ToggleSFX", 0, 50));
            panel.m_difficultyLabel = ButtonLabel(Button(go, "DifficultyButton", "Hangman", "SettingsPanel.ChangeDifficulty", 0, -50));
            panel.m_keyboardLabel = ButtonLabel(Button(go, "KeyboardButton", "Keyboard", "SettingsPanel.ChangeKeyboardLayout", 0, -150));
            // Setting buttons sit 100 units apart from 250 down to -150, and Back leaves a wider
            // gap at -300.
            Button(go, "BackButton", "Back", "SettingsPanel.ExitSettings", 0, -300);
            return panel;
        }

        // ------------------------------------------------------------------ wordsearch_menu

        static void BuildMenu()
        {
            // Set before anything is built, so it already names this scene while its objects wake.
            Current = Menu;
            ForgetDestroyed();
            // the program's start, then the other objects that live across scenes
            GameObject global = Asleep("GameGlobal");
            // GameGlobal wakes first, so its Awake stores any missing default settings before the
            // AudioManager below reads them. On a later load of this scene, gameObjectGlobal is
            // already set, so its Awake destroys this new copy.
            global.AddComponent<GameGlobal>();
            Wake(global);

            GameObject audio = Asleep("AudioManager");
            AudioSource music = audio.AddComponent<AudioSource>();
            music.clip = Clip("music");
            AudioManager audioManager = audio.AddComponent<AudioManager>();
            // The audio fields are filled while the object is asleep, before Wake.
            audioManager.m_musicSource = music;
            audioManager.m_sfxList = List(Clip("hm_scrape"), Clip("hm_thud"), Clip("ding"), Clip("ws_click"));
            Wake(audio);

            GameObject checker = Asleep("OrientationChecker");
            checker.AddComponent<OrientationChecker>();
            Wake(checker);

            // The UI root comes after the objects that live across scenes, and its height follows
            // the screen at this moment.
            GameObject root = UIRootWithCamera();
            GameObject panels = Child(root, "Panels", 0, 0, false);

            // home screen
            GameObject home = Child(panels, "HomeScreenPanel", 0, 0, false);
            Background(home);
            Label(home, "Title", "Word Games", 0, 380);
            Button(home, "HangmanButton", "Hangman", "MainMenuPanelManager.LaunchHangman", 0, 200);
            Button(home, "WordSearchButton", "Word Search", "MainMenuPanelManager.LaunchWordSearch", 0, 100);
            Button(home, "HelpButton", "Help", "MainMenuPanelManager.DisplayHelp", 0, 0);
            Button(home, "SettingsButton", "Settings", "MainMenuPanelManager.ShowSettingsScreen", 0, -100);
            Button(home, "GameCenterButton", "Achievements", "HomeScreenPanel.OpenGameCenter", 0, -200);
            UIToggle sound = Toggle(home, "SoundButton", "Sound Off", "HomeScreenPanel.ToggleSound", -100, -300);
            // GameGlobal.removeAdTapped returns at once after remove-ads has been bought.
            // HomeScreenPanel gets this sprite as m_removeAdsButton.
            UISprite removeAds = Button(home, "RemoveAdsButton", "Remove Ads", "GameGlobal.removeAdTapped", 0, -400);
            HomeScreenPanel homePanel = home.AddComponent<HomeScreenPanel>();
            homePanel.m_removeAdsButton = removeAds;
            homePanel.m_soundButton = sound;

            SettingsPanel settings = MakeSettingsPanel(panels);
            MainHelpPanel help = HelpPanel(panels, "MainMenuPanelManager.ExitHelpPanel");

            // The manager goes on Panels itself and is woken last, once all three panel fields
            // point at built panels.
            MainMenuPanelManager manager = panels.AddComponent<MainMenuPanelManager>();
            manager.m_homeScreenPanel = homePanel;
            manager.m_settingsPanel = settings;
            manager.m_helpPanel = help;
            Wake(panels);
        }

        // ------------------------------------------------------------------ game scenes

        // The panels both game scenes share, around the game panel; wakes the manager last.
        static void BuildGameScene(GameObject panels, GamePanel gamePanel)
        {
            // pause
            GameObject pause = Child(panels, "PausePanel", 0, 0, false);
            Background(pause);
            Label(pause, "Title", "Paused", 0, 350);
            Button(pause, "ResumeButton", "Resume", "MiniGamePanelManager.ExitPausePanel", 0, 200);
            Button(pause, "RestartButton", "Restart", "MiniGamePanelManager.RestartGame", 0, 100);
            Button(pause, "SettingsButton", "Settings", "MiniGamePanelManager.ShowSettingsScreen", 0, 0);
            Button(pause, "HelpButton", "Help", "MiniGamePanelManager.ShowMainHelpScreen", 0, -100);
            Button(pause, "MainMenuButton", "Main Menu", "MiniGamePanelManager.ReturnToMainMenu", 0, -200);
            PausePanel pausePanel = pause.AddComponent<PausePanel>();

            // Each game scene builds its own SettingsPanel, with the same buttons as the menu's.
            SettingsPanel settings = MakeSettingsPanel(panels);

            // quick help
            GameObject quick = Child(panels, "QuickHelpPanel", 0, 0, false);
            // A 600 by 500 frame; the 550-wide labels below leave 25 units on each side.
            Sprite(quick, "Frame", 600, 500);
            QuickHelpPanel quickPanel = quick.AddComponent<QuickHelpPanel>();
            quickPanel.m_titleLabel = Label(quick, "Title", "", 0, 200, 550);
            quickPanel.m_bodyLabel = Label(quick, "Body", "", 0, 50, 550);
            quickPanel.m_check = Toggle(quick, "ShowOnStart", "Show on start", "QuickHelpPanel.ToggleShowOnStart", -200, -120);
            Button(quick, "CloseButton", "OK", "MiniGamePanelManager.ExitQuickHelp", 0, -200);

            // game over: the container (first widget) slides in from above
            GameObject over = Child(panels, "GameOverPanel", 0, 0, false);
            GameObject container = Child(over, "Container", 0, 300);
            UIWidget containerWidget = container.AddComponent<UIWidget>();
            // The container is 600 by 300, with its title, time and buttons as children.
            containerWidget.width = 600;
            containerWidget.height = 300;
            GameOverPanel overPanel = over.AddComponent<GameOverPanel>();
            overPanel.m_titleLabel = Label(container, "Title", "", 0, 100);
            overPanel.m_timeLabel = Label(container, "Time", "", 0, 40);
            // Three 140-wide buttons centred at -160, 0 and 160 leave 20 units between neighbours
            // (160 - 140).
            overPanel.m_defineButton = Button(container, "DefineButton", "Define", "MiniGamePanelManager.ShowDefinition", -160, -60, 140);
            Button(container, "PlayAgainButton", "Play Again", "MiniGamePanelManager.RestartGame", 0, -60, 140);
            Button(container, "MainMenuButton", "Main Menu", "MiniGamePanelManager.ReturnToMainMenu", 160, -60, 140);

            // Back from help goes to MiniGamePanelManager.ExitMainHelpPanel here, not to the
            // menu's manager.
            MainHelpPanel help = HelpPanel(panels, "MiniGamePanelManager.ExitMainHelpPanel");

            // Every panel field is set before Wake(panels), so the manager's Awake sees them all.
            MiniGamePanelManager manager = panels.AddComponent<MiniGamePanelManager>();
            manager.m_gamePanel = gamePanel;
            manager.m_pausePanel = pausePanel;
            manager.m_settingsPanel = settings;
            manager.m_quickHelpPanel = quickPanel;
            manager.m_gameOverPanel = overPanel;
            manager.m_mainHelpPanel = help;
            Wake(panels);
        }

        // Buttons every game panel has: quick help, pause, remove ads (the sprite the panel hides once paid).
        static UISprite GameButtons(GameObject panel, string gamePanel)
        {
            // Actions are built from the panel's class name, such as HangmanPanel.ShowQuickHelp.
            // Each game panel therefore needs ShowQuickHelp and RemoveAdsPressed, while pause goes
            // to MiniGamePanelManager in every scene.
            GameObject help = Button(panel, "QuickHelpButton", "?", gamePanel + ".ShowQuickHelp", 0, 0, 80).gameObject;
            // Each button gets two positions. Their numbers fit a landscape root (y within ±384)
            // and then a portrait one (±512): 470 would lie off a landscape screen.
            Offsets(help, new Vector2(450, 330), new Vector2(330, 470));
            GameObject pause = Button(panel, "PauseButton", "Pause", "MiniGamePanelManager.ShowPauseScreen", 0, 0, 140).gameObject;
            Offsets(pause, new Vector2(-430, 330), new Vector2(-300, 470));
            UISprite removeAds = Button(panel, "RemoveAdsButton", "Remove Ads", gamePanel + ".RemoveAdsPressed", 0, 0, 200);
            Offsets(removeAds.gameObject, new Vector2(400, -340), new Vector2(270, -470));
            return removeAds;
        }

        // ------------------------------------------------------------------ hangman

        static void BuildHangman()
        {
            Current = Hangman;
            ForgetDestroyed();
            GameObject root = UIRootWithCamera();
            GameObject panels = Child(root, "Panels", 0, 0, false);
            GameObject game = Child(panels, "HangmanPanel", 0, 0, false);
            Background(game);

            // what stays on screen at the end: the drawing and the answer. Its body parts wake before the
            // panel, whose first game puts the parts the difficulty starts with in place.
            GameObject keep = Asleep("KeepVisible");
            GameObject cutout = Child(keep, "Cutout");
            UIWidget cutoutWidget = cutout.AddComponent<UIWidget>();
            cutoutWidget.width = 300;
            cutoutWidget.height = 320;
            // The drawing's 300 by 320 holder; each piece's end position is relative to it.
            Offsets(cutout, new Vector2(-250, 150), new Vector2(0, 280));
            List<HangmanPiece> parts = new List<HangmanPiece>();
            // name, size, end position (in the cutout), start rotation
            Piece(parts, cutout, "Base", 220, 20, new Vector2(0, -150), 30);
            Piece(parts, cutout, "Pole", 20, 300, new Vector2(-90, 0), -40);
            Piece(parts, cutout, "Beam", 170, 20, new Vector2(-15, 150), 60);
            Piece(parts, cutout, "Rope", 6, 40, new Vector2(60, 120), -90);
            Piece(parts, cutout, "Head", 50, 50, new Vector2(60, 75), 45);
            Piece(parts, cutout, "Body", 10, 90, new Vector2(60, 5), -30);
            Piece(parts, cutout, "LeftArm", 50, 10, new Vector2(30, 25), 80);
            Piece(parts, cutout, "RightArm", 50, 10, new Vector2(90, 25), -80);
            Piece(parts, cutout, "LeftLeg", 10, 60, new Vector2(45, -70), 20);
            Piece(parts, cutout, "RightLeg", 10, 60, new Vector2(75, -70), -20);

            // A 600 by 110 box behind the answer slots, kept with the drawing under KeepVisible.
            UISprite answerBox = Sprite(keep, "AnswerBox", 600, 110);
            Offsets(answerBox.gameObject, new Vector2(-220, -260), new Vector2(0, 50));
            // Woken before the panel exists, then attached under the game panel.
            Wake(keep);
            Attach(keep, game, 0, 0);

            // the slot prefab: a question mark until a letter shows
            GameObject slotGo = Asleep("HangmanAnswerSlot");
            // The slot prefab is not woken here; the panel receives it through m_slotPrefab.
            slotGo.AddComponent<UISprite>().width = 60;
            HangmanAnswerSlot slotPrefab = slotGo.AddComponent<HangmanAnswerSlot>();
            slotPrefab.m_questionMark = Sprite(slotGo, "QuestionMark", 40, 60);
            slotPrefab.m_label = Label(slotGo, "Letter", "");

            // the keyboard, woken before the panel (HangmanPanel.Awake lays its keys out)
            GameObject keys = Asleep("Keyboard");
            Keyboard keyboard = keys.AddComponent<Keyboard>();
            keyboard.m_keyPrefab = LetterTilePrefab("KeyTile", Keyboard.TILE_SIZE);
            Wake(keys);
            Attach(keys, game, 0, 0);
            // Offsets come after Attach, once the keyboard is under the game panel.
            Offsets(keys, new Vector2(200, 245), new Vector2(-315, -190));

            UISprite removeAds = GameButtons(game, "HangmanPanel");

            // Added after all of its parts exist. The scene's manager is woken afterwards in
            // BuildGameScene.
            HangmanPanel panel = game.AddComponent<HangmanPanel>();
            panel.m_slotPrefab = slotPrefab;
            panel.m_answerBox = answerBox;
            panel.m_cutoutContainer = cutoutWidget;
            panel.m_bodyParts = parts;
            panel.m_keepVisible = keep;
            panel.m_removeAdsButton = removeAds;

            BuildGameScene(panels, panel);
        }

        // A body part: starts off its place (tilted, above the drawing) and slides to its end position.
        static void Piece(List<HangmanPiece> parts, GameObject cutout, string name, int w, int h, Vector2 end, float startRot)
        {
            GameObject go = Sprite(cutout, name, w, h).gameObject;
            HangmanPiece piece = go.AddComponent<HangmanPiece>();
            piece.m_endPos = end;
            // The side comes from the piece's index, read before Add. Base (0) starts at (-600,
            // 250), 600 left of and 400 above its end (0, -150); Pole (1) starts at (510, 400).
            piece.m_startPos = new Vector2(end.x + (parts.Count % 2 == 0 ? -600 : 600), end.y + 400);
            piece.m_startRot = startRot;
            parts.Add(piece);
        }

        // ------------------------------------------------------------------ wordsearch

        static void BuildWordSearch()
        {
            Current = WordSearch;
            ForgetDestroyed();
            GameObject root = UIRootWithCamera();
            GameObject panels = Child(root, "Panels", 0, 0, false);
            GameObject game = Child(panels, "WordSearchPanel", 0, 0, false);
            Background(game);

            // the board (what stays on screen at the end), woken before the panel starts a game on it
            GameObject keep = Child(game, "KeepVisible");
            GameObject boardGo = Asleep("SearchBoard");
            SearchBoard board = boardGo.AddComponent<SearchBoard>();
            // The tile prefab is set while the board is asleep, before Wake.
            board.m_tilePrefab = LetterTilePrefab("BoardTile", SearchBoard.TILE_SIZE);
            Wake(boardGo);
            Attach(boardGo, keep, 0, 0);
            Offsets(boardGo, new Vector2(-500, 352), new Vector2(-334, 440));
            // The scale is chosen once at build time: 0.95 in portrait, full size in landscape.
            boardGo.transform.localScale = IsLandscape ? Vector3.one : new Vector3(0.95f, 0.95f, 1);

            // word lists: a column on the right in landscape, two scrolling rows below the board in portrait
            GameObject lists = Child(game, "WordLists");
            GameObject landGo = Asleep("WSLandscapeList");
            WSLandscapeList land = landGo.AddComponent<WSLandscapeList>();
            land.m_labels = new List<UILabel>();
            // Both lists get SEARCH_HIDDEN_WORD_COUNT labels, one per hidden word.
            for (int i = 0; i < WordSearchPanel.SEARCH_HIDDEN_WORD_COUNT; i++)
                land.m_labels.Add(Label(landGo, "Word" + i, ""));
            Wake(landGo);
            // The landscape column sits 400 units right of the lists' origin.
            Attach(landGo, lists, 400, 0);

            GameObject portGo = Asleep("WSPortraitList");
            WSPortraitList port = portGo.AddComponent<WSPortraitList>();
            GameObject scroll = Child(portGo, "ScrollView");
            scroll.AddComponent<UIScrollView>();
            port.m_labels = new List<UILabel>();
            for (int i = 0; i < WordSearchPanel.SEARCH_HIDDEN_WORD_COUNT; i++)
                port.m_labels.Add(Label(scroll, "Word" + i, ""));
            // The two 50-wide arrows sit at -340 and 340, either side of the scrolling rows.
            Button(portGo, "LeftArrow", "<", "WSPortraitList.LeftArrowClick", -340, -10, 50);
            Button(portGo, "RightArrow", ">", "WSPortraitList.RightArrowClick", 340, -10, 50);
            Wake(portGo);
            // In landscape the portrait list goes to y -1015, well past the root's ±384. In
            // portrait, -415 lies within ±512. Like the board's scale, this is fixed at build
            // time.
            Attach(portGo, lists, 0, IsLandscape ? -1015 : -415);

            UISprite removeAds = GameButtons(game, "WordSearchPanel");

            // The panel gets its board, both lists and the KeepVisible holder, and BuildGameScene
            // then wakes the manager.
            WordSearchPanel panel = game.AddComponent<WordSearchPanel>();
            panel.m_searchBoard = board;
            panel.m_landscapeList = land;
            panel.m_portraitList = port;
            panel.m_keepVisible = keep;
            panel.m_removeAdsButton = removeAds;

            BuildGameScene(panels, panel);
        }
    }
}
