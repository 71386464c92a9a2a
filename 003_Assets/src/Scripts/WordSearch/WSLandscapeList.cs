/*
 * Shows the hidden-word list as a vertical column for the landscape layout and greys entries as
 * they are found.
 */
using UnityEngine;
using System.Collections.Generic;

namespace WordGames
{	
	public class WSLandscapeList : MonoBehaviour 
	{
		private const float LABEL_Y_OFFSET = 220;
		private const float LABEL_Y_SPACING = 40;
		public List<UILabel> m_labels = null;
		
		void Awake()
		{
			for(int i=0;i<m_labels.Count;++i)
			{
				// Stacks the labels 40 units apart starting at y = 220, so label 3 sits at y =
				// 100.
				m_labels[i].transform.localPosition = new Vector2(-125, LABEL_Y_OFFSET - LABEL_Y_SPACING*i);
				m_labels[i].text = string.Empty;
			}
		}
		
		public void SetWordList(List<string> words)
		{					
			for(int n=0;n<words.Count;++n)
			{
				// There must be at least as many labels as words.
				m_labels[n].text = words[n].ToUpper();
				m_labels[n].color = Color.black;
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
	}
}
