/*
 * Runs one word search game on top of a SearchBoard and two word-list views. Awake subscribes to
 * the game start, orientation and board-release events and starts a game at once, and CleanUp
 * removes those subscriptions. StartNewGame clears the board, places twelve distinct random words,
 * fills the rest with random letters and shows the words in both lists. Each released selection
 * comes back through CheckForMatch, and once every word is found EndGame disables the board,
 * animates the kept element and reports the result. m_gameState is 2 while playing, 3 when paused
 * and 4 after the end, and the timer advances only in state 2.
 */
using UnityEngine;
using System.Collections.Generic;

namespace WordGames
{
	public class WordSearchPanel : GamePanel 
	{		
		public const float GRID_X_OFFSET = 0.0f;
		public const float GRID_Y_OFFSET = 0.0f;
		public const int SEARCH_HIDDEN_WORD_COUNT = 12;
		private const float WS_ENDGAME_SCALE_SIZE = 0.65f;
		
		public SearchBoard m_searchBoard = null;
		public UISprite m_removeAdsButton;
		
		private const float PORTRAIT_LIST_Y_OFFSET = -415;
		public WSLandscapeList m_landscapeList = null;
		public WSPortraitList m_portraitList = null;
		
		public GameObject m_keepVisible = null;
		
		private int m_gameState;
		private UITexture m_background;
		private bool m_adsOff;
		private float m_time = 0;
		private List<string> m_wordList = null;
		private List<string> m_foundList = null;
		
		#region monobehaviours
		void Awake()
		{
			Debug.Log("WordSearchPanel Awake");
            
            this.m_background         = GetComponentInChildren<UITexture>();
			this.m_gameState          = 0;
		
			GameEventManager.GameStart          += StartNewGame;
			GameEventManager.OrientationChange  += OrientationChange;
			GameEventManager.SearchBoardRelease += CheckForMatch;
		
			m_wordList                 = new List<string>();
			m_foundList                = new List<string>();
			m_background.width 				   = 1800;
			m_background.height 				   = 768;
			m_adsOff = false;

			if (!GameGlobal.hasAds) 
			{
				NGUITools.SetActive(m_removeAdsButton.gameObject, false);
				m_adsOff = true;
            }
			
			
			// The layout counts as landscape when the screen is wider than it is tall.
			OrientationChange(Screen.width > Screen.height);
			StartNewGame();
		}
		
		void Start()
		{	
			if(PlayerPrefs.GetString("settingsSearchTutorial").Equals("On"))
			{
				GameEventManager.TriggerQuickHelp("WordSearch");
			}
		}

		public void ShowQuickHelp()
		{
			GameEventManager.TriggerQuickHelp("WordSearch");
		}
		
		public void RemoveAdsPressed ()
		{
			GameGlobal.gameObjectGlobal.GetComponent<GameGlobal>().removeAdTapped();
		}

		/// <summary>
		/// Landscape uses a UI root height of 768 and full board scale. Portrait uses 1024, turns
		/// the background 90 degrees, shrinks the board to 0.95 and hides the landscape list.
		/// SearchBoard reads both the height and the scale when mapping a touch to a tile.
		/// </summary>
		public void OrientationChange(bool isLandscape)
		{
			UIRoot uiRoot = NGUITools.FindInParents<UIRoot>(this.gameObject);
			if(isLandscape)
			{
				uiRoot.manualHeight = 768;
				
				this.m_background.transform.rotation = Quaternion.identity;
				
				this.m_searchBoard.transform.localScale = new Vector2(1.0f,1.0f);
				this.m_landscapeList.gameObject.SetActive(true);
				this.m_portraitList.gameObject.SetActive(true);
				this.m_portraitList.transform.localPosition = new Vector2(0.0f, -1015.0f);
            }
			else
			{
				uiRoot.manualHeight = 1024;
				
				this.m_background.transform.rotation = Quaternion.identity;
				this.m_background.transform.Rotate(Vector3.forward, 90.0f);
				
				this.m_searchBoard.transform.localScale = new Vector2(0.95f,0.95f);
				this.m_landscapeList.gameObject.SetActive(false);
				this.m_portraitList.gameObject.SetActive(true);
				this.m_portraitList.transform.localPosition = new Vector2(0.0f, PORTRAIT_LIST_Y_OFFSET);
            }
		}
		
		public void FixedUpdate()
		{
			if(m_gameState == 2)
			{
				m_time += Time.deltaTime;
			}
			
			// Hides the remove-ads button once ads turn off after Awake.
			if(!GameGlobal.hasAds && !m_adsOff)
			{
				NGUITools.SetActive(this.m_removeAdsButton.gameObject, false);
			}
			
		}
		#endregion
	
		#region GamePanel 
		public override void DisableKeyboard(bool doDisable)
		{
			m_searchBoard.SetDisabled(doDisable);
		}
		
		public override void StartNewGame()
		{
			// Reactivates the children that EndGame hid, skipping textures and the kept element.
			// The kept element is then put back at its original place and scale after the end
			// animation.
			foreach(Transform child in transform)
			{
				if(child.GetComponent<UITexture>() == null && child.gameObject != m_keepVisible)
				{
					NGUITools.SetActive(child.gameObject, true);
				}
			}

			if(!GameGlobal.hasAds) 
			{
				NGUITools.SetActive(this.m_removeAdsButton.gameObject, false);
			}
			
			this.m_keepVisible.transform.localPosition = Vector3.zero;
			this.m_keepVisible.transform.localScale    = Vector3.one;
			
			m_wordList.Clear();
			m_foundList.Clear();
			
			m_searchBoard.ClearBoard();
			
			// Draws words until twelve distinct ones have been placed; a word already listed, or
			// one that fits nowhere, is dropped and another is drawn. The argument passed is
			// min(11, 11) - 2 = 9.
			int i = 0;
			while(i < SEARCH_HIDDEN_WORD_COUNT)
			{
				int tmpSizeModifier = Mathf.Min(11, SearchBoard.TILE_COLS);
				string word = WGDictionary.GetRandomWord(tmpSizeModifier - 2);
				
				if(m_wordList.Contains(word) == false)
				{
					if(m_searchBoard.PlaceWordInGrid(word))
					{
						m_wordList.Add(word);
						i++;
					} 
				}	
			}
		
			this.m_landscapeList.SetWordList(m_wordList);
			this.m_portraitList.SetWordList(m_wordList);
			
			
			// Filling must follow placement, so that random letters go only into cells no word
			// uses.
			this.m_searchBoard.FillEmpties();
		
			this.m_time = 0.0f;
			this.m_searchBoard.SetDisabled(false);
			
			this.m_gameState = 2;
		}
		
		public void CheckForMatch(string word)
		{		
			bool isMatch = false;

			//check normal
			if(m_wordList.Contains(word) && m_foundList.Contains(word) == false)
			{
				m_foundList.Add(word);
				this.m_landscapeList.SetGreyed(m_wordList.IndexOf(word), true);
				this.m_portraitList.SetGreyed(m_wordList.IndexOf(word), true);
				isMatch = true;
			}
			else 
			{
				//check reverse
				word = WGDictionary.ReverseString(word);
				// The board reads selections left to right or top to bottom, so a word placed
				// leftward, upward or along a reverse diagonal arrives reversed and is matched
				// here.
				if(m_wordList.Contains(word))
				{
					if(m_foundList.Contains(word) == false) 
					{
						m_foundList.Add(word);
						this.m_landscapeList.SetGreyed(m_wordList.IndexOf(word), true); 
						this.m_portraitList.SetGreyed(m_wordList.IndexOf(word), true);
						isMatch = true;
					}
				}
			}
			
			// A match turns the selected tiles green, and anything else only removes the red
			// highlight.
			if(isMatch) 
			{
				this.m_searchBoard.HighlightSelectedWord();
			}
			else
			{
				this.m_searchBoard.ClearSelectedWord();
			}
			
			//end game?
			if (m_foundList.Count == m_wordList.Count)
			{
				// The count check follows every release, so the game ends on the release that
				// finds the last word.
				EndGame();
			}
		}
		
		private void EndGame()
		{
			this.m_gameState = 4;
		
			this.m_searchBoard.SetDisabled(true);
		
			//hide game scene, show gameimage
			foreach(Transform child in transform)
			{
				if(child.GetComponent<UITexture>() == null && child.gameObject != m_keepVisible)
				{
					NGUITools.SetActive(child.gameObject, false);
				}
			}
		
			// adjust for end game animation
			int minutes = Mathf.FloorToInt(this.m_time / 60.0f);
			int seconds = Mathf.FloorToInt(this.m_time % 60.0f);
			
			UIRoot uiRoot = NGUITools.FindInParents<UIRoot>(this.gameObject);
			float screenHeight = uiRoot.manualHeight;
			// A temporary transform serves as the tween target. It is moved down by 0.35 of half
			// the UI height (134.4 units at height 768), set to 0.65 scale, and destroyed when the
			// half-second tween finishes.
			Transform endPosition = new GameObject().transform;
			endPosition.parent = transform.parent;
			endPosition.localPosition = new Vector3(endPosition.localPosition.x,endPosition.localPosition.y-screenHeight*0.5f*0.35f,endPosition.localPosition.z);
			endPosition.localScale = Vector3.one * WS_ENDGAME_SCALE_SIZE;
			TweenTransform tt = TweenTransform.Begin(m_keepVisible, 0.5f, endPosition);
			EventDelegate.Add(tt.onFinished, new EventDelegate(delegate { Destroy(endPosition.gameObject); }), true);
			tt.method = UITweener.Method.EaseOut;

			// Each finished game adds 2 to the WordSearchFantastic progress, clamped to 0 through
			// 100. Finishing in under 30 seconds completes WordSearchEagleEyes.
			float achievementProgress = GameCenterManager.GetAchievementProgress(Achievements.WordSearchFantastic);
			Debug.Log("**********************\nprogress1: " + achievementProgress + "\n***********************");
			achievementProgress += 2.0f;
			achievementProgress = Mathf.Min(100.0f, achievementProgress);
			achievementProgress = Mathf.Max(0.0f, achievementProgress);
			Debug.Log("**********************\nprogress2: " + achievementProgress + "\n***********************");
			GameCenterManager.ReportAchievementsProgress(Achievements.WordSearchFantastic, achievementProgress);
			if (this.m_time < 30.0f)
			{
				GameCenterManager.ReportAchievementsProgress(Achievements.WordSearchEagleEyes, 100.0f);
			}
			
			GameEventManager.TriggerGameOver(false, true, this.m_time);
		}

		public override void PauseGame()
		{
			this.m_gameState = 3;
		}

		public override void ResumeGame()
		{
			this.m_gameState = 2;
		}
		
		public override void CleanUp()
		{
			GameEventManager.GameStart          -= StartNewGame;
			GameEventManager.OrientationChange  -= OrientationChange;
			GameEventManager.SearchBoardRelease -= CheckForMatch;
		}
		#endregion	
	}
}
