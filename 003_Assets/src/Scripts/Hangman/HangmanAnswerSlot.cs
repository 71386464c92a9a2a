/*
 * One slot in the hangman answer row. It shows a question mark until it is given a letter, then
 * displays that letter in upper case and stores its first character.
 */
using UnityEngine;

namespace WordGames
{
	public class HangmanAnswerSlot : MonoBehaviour
	{
		private const float HM_ANSWER_SLOT_WIDTH = 100;
		private const float HM_ANSWER_SLOT_HEIGHT = 100;
		
		public UISprite m_questionMark;
		public UILabel m_label;
		
		private string m_letter;
		
		private void Awake()
		{
			
		}
		
		public void InitAtPosition(Vector2 pt, string letter)
		{
			UpdateLetter(letter);
			
			transform.localPosition = new Vector3(pt.x, pt.y, 0);
		}
		
		public void UpdateLetter(string letter)
		{
			// An empty string hides the label but leaves the question mark as it is; the panel
			// uses this for blank slots at the start of a game.
			if(letter.Length < 1)
			{
				NGUITools.SetActive(m_label.gameObject, false);
				return;
			}
			NGUITools.SetActive(m_label.gameObject, true);
			NGUITools.SetActive(m_questionMark.gameObject, false);
			// GetLetter returns only the first character in its original case, while the label
			// shows the whole string upper-cased.
			m_letter = letter.Substring(0,1);
			letter = letter.ToUpper();
			m_label.text = letter;
			m_label.UpdateNGUIText();
		}
		
		public string GetLetter()
		{
			return m_letter;
		}
	}
}
