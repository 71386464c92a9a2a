/*
 * Fills the quick help overlay with the title, text and show-on-start checkbox for Hangman or
 * WordSearch. It stores the checkbox as an "On" or "Off" PlayerPrefs setting for the game that was
 * shown.
 */
using System;
using UnityEngine;

namespace WordGames
{
    public class QuickHelpPanel : MonoBehaviour
    {	
		public UILabel m_titleLabel;
		public UILabel m_bodyLabel;
		public UIToggle m_check;
		private string m_activeGame;

		private void Awake()
		{
			Debug.Log("QuickHelpPanel Awake");		
			m_activeGame = string.Empty;			
        }	

		public void SetQuickHelp(string miniGame)
		{			
			// Once a game name is stored, later calls return at once, so the text is filled only
			// on the first call for this panel; an unrecognised name fills nothing but is still
			// stored.
			if (!m_activeGame.Equals(string.Empty)) { return; }	

			if (miniGame.Equals("Hangman")) {	
				InitHangmanHelp();
			}
			
			if (miniGame.Equals("WordSearch")) {
				InitWordSearchHelp();
			}
			
			// stores the a reference to the game, so we don't repeatedly re-show / hide
			m_activeGame = miniGame;
		}
		
		public void ToggleShowOnStart()
		{
			if (m_activeGame.Equals("Hangman")) {
				if (m_check.value) {
					PlayerPrefs.SetString("settingsHangmanTutorial", "On");
				}
				else {
					PlayerPrefs.SetString("settingsHangmanTutorial", "Off");
                }
                // Saved immediately rather than left to a later PlayerPrefs write.
                PlayerPrefs.Save();
			}
			else if (m_activeGame.Equals("WordSearch")) {
				if (m_check.value) {
					PlayerPrefs.SetString("settingsSearchTutorial", "On");
				}
				else {
					PlayerPrefs.SetString("settingsSearchTutorial", "Off");
                }
                PlayerPrefs.Save();
			}
		}

		private void InitHangmanHelp()
		{			
			m_titleLabel.text = "Hangman Quick Help";
			m_bodyLabel.text = "Try and guess the secret word by dragging letters from the keybord onto the hangman area. \n\nCorrect letters will be revealed in the secret word, incorrect letters will add a piece to the hangman.";
			// A key that was never set reads as empty, so the checkbox then starts unchecked.
			m_check.value = PlayerPrefs.GetString("settingsHangmanTutorial").Equals("On");
		}
		
		private void InitWordSearchHelp()
		{
			m_titleLabel.text = "WordSearch Quick Help";
			m_bodyLabel.text = "Find the list of words in the grid of letters. \n\nHighlight a word in the grid by dragging from the first to last letter in the word.";
			m_check.value = PlayerPrefs.GetString("settingsSearchTutorial").Equals("On");
		}
    }
}
