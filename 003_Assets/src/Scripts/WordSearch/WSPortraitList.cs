/*
 * Shows the hidden-word list in two rows for the portrait layout, greys found entries, and moves
 * the child scroll view when the arrow buttons are pressed.
 */
using UnityEngine;
using System.Collections.Generic;

namespace WordGames
{	
	public class WSPortraitList : MonoBehaviour 
	{
		private const float LABEL_X_OFFSET = -245;
		private const float LABEL_Y_OFFSET = 15;
		private const float LABEL_Y_SPACING = 38;
		public List<UILabel> m_labels = null;
		
		void Awake()
		{
			for(int i=0;i<m_labels.Count;++i)
			{
				m_labels[i].text = string.Empty;
			}
		}
		
		public void SetWordList(List<string> words)
		{					
			float fullWidth = 0;
			for(int n=0;n<words.Count;++n)
			{
				m_labels[n].text = words[n].ToUpper();
				m_labels[n].color = Color.black;
				fullWidth += m_labels[n].width;
			}

			// Places labels left to right on the top row until the running width reaches half the
			// total width of the word labels, then puts the rest on a row 38 units lower.
			// LABEL_Y_OFFSET (15) also serves as the horizontal gap between labels. Every label is
			// placed, including any beyond the word count.
			float tmpWidth = 0;
			float tmpWidth2 = 0;
			for(int i=0;i<m_labels.Count;++i)
			{
				if(tmpWidth < fullWidth * 0.5f)
				{
					m_labels[i].transform.localPosition = new Vector2(LABEL_X_OFFSET + tmpWidth, LABEL_Y_OFFSET);
					tmpWidth += m_labels[i].width + LABEL_Y_OFFSET;
				}
				else
				{
					m_labels[i].transform.localPosition = new Vector2(LABEL_X_OFFSET + tmpWidth2, LABEL_Y_OFFSET - LABEL_Y_SPACING);
					tmpWidth2 += m_labels[i].width + LABEL_Y_OFFSET;
				}
			}

		}
		
		public void SetGreyed(int index, bool isGrey)
		{
			if (!m_labels[index]) 
				return;

			m_labels[index].color = Color.black;
			
			if(isGrey)
			{
				m_labels[index].color = Color.gray;
			}
		}
		
		public void RightArrowClick()
		{
			// Each arrow shifts the scroll view by 100 units, with the right arrow moving it
			// toward negative x.
			UIScrollView scrollViewObj = GetComponentInChildren<UIScrollView>();
			scrollViewObj.MoveRelative(new Vector3(-100f, 0f, 0f));
		}
		public void LeftArrowClick()
		{
			UIScrollView scrollViewObj = GetComponentInChildren<UIScrollView>();
			scrollViewObj.MoveRelative(new Vector3(100.0f, 0f, 0f));
		}
	}
}
