/*
 * Runs one hangman round. It picks a random word, lays out one answer slot per letter, and checks
 * each letter released from the on-screen keyboard against the word. Each wrong guess slides a
 * body part into place. The round ends when every letter has been guessed or all body parts are
 * used; EndGame then saves the win streak and raises GameOver. m_gameState is 2 while the game is
 * playing and the timer runs, 3 while paused and 4 after the end. The panel listens to GameStart,
 * KeyboardRelease and OrientationChange from Awake until CleanUp.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace WordGames
{
	public class HangmanPanel : GamePanel
	{
		private const int HM_ANSWER_SLOT_SPACING = 65;
		private const int HM_ANSWER_SLOT_Y_OFFSET = -30;
		private const float HM_ENDGAME_SCALE_SIZE = 0.75f;
		
		public HangmanAnswerSlot m_slotPrefab;
		public UISprite m_answerBox;
		public UIWidget m_cutoutContainer;
		public List<HangmanPiece> m_bodyParts;
		public GameObject m_keepVisible;
		public UISprite m_removeAdsButton;
		
		//#### CASHE ####
		private ArrayList m_lettersCorrect;
		private ArrayList m_lettersWrong;
		private List<HangmanAnswerSlot> m_answerSlots;
		private int m_gameState;
		private string m_word;
		private Keyboard m_keyboard;
		private float m_time;
		private int m_usedBodyParts;
		private bool m_hasTouchedScreen;
		private string m_difficulty;
		private UITexture m_background;
		private bool m_adsOff;
		
		//#### FUNCTIONS ####
		private void Awake()
		{
			Debug.Log("HangmanPanel Awake");
			m_keyboard = gameObject.GetComponentInChildren<Keyboard>();
			m_background = gameObject.GetComponentInChildren<UITexture>();
			m_lettersCorrect = new ArrayList();
			m_lettersWrong = new ArrayList();
			m_answerSlots = new List<HangmanAnswerSlot>();
			m_gameState = 0;
			
			GameEventManager.GameStart += this.StartNewGame;
			GameEventManager.KeyboardRelease += KeyboardReleased;
			GameEventManager.OrientationChange += OrientationChange;
			// Lays out the panel for the current screen shape before the first game starts.
			OrientationChange(Screen.width > Screen.height);
			StartNewGame();
			
			m_background.width  = 1800;
			m_background.height = 768;
			
			m_adsOff = false;
			if(!GameGlobal.hasAds) {
				NGUITools.SetActive(m_removeAdsButton.gameObject, false);
				m_adsOff = true;
			}
		}
		
		private void Start()
		{
			if(PlayerPrefs.GetString("settingsHangmanTutorial").Equals("On")) {
				GameEventManager.TriggerQuickHelp("Hangman");
			}
		}
		
		public void RemoveAdsPressed()
		{
			GameGlobal.gameObjectGlobal.GetComponent<GameGlobal>().removeAdTapped();
		}
		
		public void FixedUpdate()
		{
			if(m_gameState == 2) {
				// Time accumulates only while the game is playing; inside FixedUpdate,
				// Time.deltaTime returns the fixed step.
				m_time += Time.deltaTime;
			}

			// Hides the remove-ads button if ads are turned off after Awake has run.
			if(GameGlobal.hasAds == false && !m_adsOff) {
				NGUITools.SetActive(m_removeAdsButton.gameObject, false);
			}
		}
		
		public void ShowQuickHelp()
		{
			GameEventManager.TriggerQuickHelp("Hangman");
		}
		
		public void KeyboardReleased(LetterTile tile)
		{
			// Only tiles dropped on the play side of the keyboard count: in landscape x must be at
			// most -170, and in portrait y must be at least 145.
			if(Screen.width > Screen.height) {
				if(tile.transform.localPosition.x > -170) {
					return;
				}
			}
			else {
				if(tile.transform.localPosition.y < 145) {
					return;
				}
			}
			CheckForMatch(tile.GetLetter());
		}
		
		public void OrientationChange(bool isLandscape)
		{
			UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
			// Landscape uses a reference height of 768 and 4 keyboard columns. Portrait uses 1024
			// and 9 columns, turns the background 90 degrees and recentres the keyboard.
			if(isLandscape) {
				root.manualHeight = 768;
				m_keyboard.SetColumnCount(4);
				m_background.transform.rotation = Quaternion.identity;
			}
			else {
				root.manualHeight = 1024;
				m_keyboard.SetColumnCount(9);
				m_background.transform.rotation = Quaternion.identity;
				m_background.transform.Rotate(Vector3.forward, 90);
				CenterKeyboard();
			}
		}
		
		public override string GetWordForDefinition()
		{
			return m_word;
		}
		
		public override void PauseGame()
		{
			m_gameState = 3;
		}
		
		public override void ResumeGame()
		{
			if(Screen.width < Screen.height) {
				m_keyboard.SetColumnCount(9);
				CenterKeyboard();
			}
			// Changing the difficulty setting while paused starts a fresh round when the game
			// resumes.
			if(!PlayerPrefs.GetString("settingsHangmanDifficulty").Equals(m_difficulty)) {
				StartNewGame();
			}
			m_gameState = 2;
		}
		
		public override void DisableKeyboard(bool doDisable)
		{
			m_keyboard.SetDisabled(doDisable);
		}
		
		public override void StartNewGame()
		{
			// Reactivates the children that EndGame hid, skipping textures and m_keepVisible,
			// whose end-game tween is undone just below.
			foreach (Transform child in transform) {
				if(child.GetComponent<UITexture>() == null && child.gameObject != m_keepVisible) {
					NGUITools.SetActive(child.gameObject, true);
				}
			}
			if(!GameGlobal.hasAds) {
				NGUITools.SetActive(m_removeAdsButton.gameObject, false);
			}
			m_keepVisible.transform.localPosition = Vector3.zero;
			m_keepVisible.transform.localScale = Vector3.one;
			NGUITools.SetActive(m_keyboard.gameObject, true);
			m_keyboard.ResetKeyboard();
			for(int i=0; i<m_bodyParts.Count; ++i) {
				m_bodyParts[i].JumpToStartPosition();
			}
			m_lettersCorrect.Clear();
			m_lettersWrong.Clear();
			m_word = WGDictionary.GetRandomWord(9,4); 
			Debug.Log("Word: " + m_word + ", length: " + m_word.Length);
			for(int i=0; i<m_answerSlots.Count; ++i) {
				NGUITools.SetActive(m_answerSlots[i].gameObject, false);
				Destroy(m_answerSlots[i].gameObject);
			}
			m_answerSlots.Clear();
			// The row is centred on the box, which works out to -(length-1)*32.5 truncated: a
			// 5-letter word starts at -130, giving slots at -130, -65, 0, 65 and 130.
			int slotXOffset = (int) ((m_answerBox.width - ((m_word.Length-1)*HM_ANSWER_SLOT_SPACING))*0.5f - (m_answerBox.width*0.5f));
			HangmanAnswerSlot newSlot;
			for(int i=0; i<m_word.Length; ++i) {
				newSlot = (HangmanAnswerSlot) Instantiate(m_slotPrefab);
				newSlot.transform.parent = m_answerBox.transform;
				newSlot.InitAtPosition(new Vector2(slotXOffset + (i * HM_ANSWER_SLOT_SPACING), HM_ANSWER_SLOT_Y_OFFSET), "");
				NGUITools.SetActive(newSlot.gameObject, true);
				m_answerSlots.Add(newSlot);
			}
			m_usedBodyParts = 0;
			m_difficulty = PlayerPrefs.GetString("settingsHangmanDifficulty");
			// Easy starts with no body parts shown; every other setting starts with two already in
			// their end position, which leaves fewer wrong guesses.
			if(m_difficulty.Equals("Easy")) {
				m_usedBodyParts = 0;
			}
			else if(m_difficulty.Equals("Normal")) {
				m_usedBodyParts = 2;
			}
			else {
				m_usedBodyParts = 2;
			}
			for(int i=0; i<m_bodyParts.Count; ++i) {
				if(i < m_usedBodyParts) {
					m_bodyParts[i].JumpToEndPosition();
				}
			}
			m_time = 0;
			m_keyboard.SetDisabled(false);
			m_hasTouchedScreen = false;
			m_gameState = 2;
		}
		
		private void CheckForMatch(string letter)
		{
			Debug.Log("correct: " + m_lettersCorrect.Count + ", " + m_lettersWrong.Count);
			// A letter that was already guessed, right or wrong, is ignored.
			if(m_lettersWrong.IndexOf(letter) != -1 || m_lettersCorrect.IndexOf(letter) != -1) return;
			
			if(m_word.IndexOf(letter) != -1) {
				m_lettersCorrect.Add(letter);
				bool didWin = true;
				string letterInWord;
				int sfxXOffset = 0;
				for(int i=0; i<m_word.Length; ++i)
				{
					letterInWord = m_word.Substring(i,1);
					// Each occurrence fills its own slot, and the dings are staggered by 0.15 s; a
					// letter found three times dings at 0, 0.15 and 0.3 s.
					if(letterInWord.Equals(letter)) {
						m_answerSlots[i].UpdateLetter(letter);
						AudioManager.PlaySFX(AudioManager.SFX_DING, 0.15f * sfxXOffset);
						sfxXOffset ++;
					}
					// didWin stays true only if every letter of the word is already in
					// m_lettersCorrect.
					if(m_lettersCorrect.IndexOf(letterInWord) == -1) {
						didWin = false;
					}
				}
				m_keyboard.DisableKey(letter, true);
				if(didWin) {
					EndGame(true);
				}
			}
			else {
				m_keyboard.DisableKey(letter);
				m_lettersWrong.Add(letter);
				m_bodyParts[m_usedBodyParts].SlideIntoPlace();
				m_usedBodyParts ++;
				// On Hard, reaching four used parts slides in one more immediately, so that guess
				// costs two parts.
				if(m_usedBodyParts == 4 && m_difficulty.Equals("Hard")) {
					m_bodyParts[m_usedBodyParts].SlideIntoPlace();
					m_usedBodyParts ++;
				}
				// The game is lost once the used count reaches the number of body parts.
				if(m_usedBodyParts >= m_bodyParts.Count) {
					EndGame(false);
				}
			}
		}
		
		private void EndGame(bool didWin)
		{
			m_gameState = 4;
			m_keyboard.SetDisabled(true);
			foreach (Transform child in transform) {
				if(child.GetComponent<UITexture>() == null && child.gameObject != m_keepVisible) {
					NGUITools.SetActive(child.gameObject, false);
				}
			}
			int winStreak = 0;
			// The streak goes up by one on a win and resets to 0 on a loss; a loss also reveals
			// the whole word in the slots.
			if(PlayerPrefs.HasKey("hangmanWinStreak")) {
				winStreak = PlayerPrefs.GetInt("hangmanWinStreak");
			}
			if(didWin) {
				winStreak ++;
			}
			else {
				winStreak = 0;
				for(int i=0; i<m_word.Length; ++i) {
					m_answerSlots[i].UpdateLetter(m_word.Substring(i,1));
				}
			}
			PlayerPrefs.SetInt("hangmanWinStreak", winStreak);
			PlayerPrefs.Save();
			
			int minutes = Mathf.FloorToInt(m_time/60);
			int seconds = Mathf.FloorToInt(m_time%60);
			
			// The kept-visible group tweens over 0.5 s to three-quarters scale, moving down by an
			// eighth of the root height (128 units at 1024). The temporary target object is
			// destroyed when the tween finishes.
			float screenFactor = NGUITools.FindInParents<UIRoot>(gameObject).manualHeight;
			Transform target = new GameObject().transform;
			target.parent = transform.parent;
			target.localPosition = new Vector3(target.localPosition.x, target.localPosition.y - (screenFactor*0.5f) * 0.25f, target.localPosition.z);
			target.localScale = Vector3.one * HM_ENDGAME_SCALE_SIZE;
			TweenTransform tt = TweenTransform.Begin(m_keepVisible, 0.5f, target);
			EventDelegate.Add(tt.onFinished, new EventDelegate(delegate { Destroy(target.gameObject); }), true);
			tt.method = UITweener.Method.EaseOut;
			
			GameEventManager.TriggerGameOver(true, didWin, m_time);
		}
		
		private void CenterKeyboard()
		{
			// This reduces to minus half the keyboard width; a keyboard 900 wide gets an x of
			// -450.
			float offSetX = ((Screen.width - m_keyboard.GetKeyboardWidth())*0.5f) - (Screen.width*0.5f);
			m_keyboard.transform.localPosition = new Vector3(offSetX, m_keyboard.transform.localPosition.y, m_keyboard.transform.localPosition.z);
		}
		
		public override void CleanUp()
		{
			// Must run before the panel is discarded, because the static events would otherwise
			// keep calling into it.
			GameEventManager.GameStart -= this.StartNewGame;
			GameEventManager.KeyboardRelease -= KeyboardReleased;
			GameEventManager.OrientationChange -= OrientationChange;
		}
	}
}
