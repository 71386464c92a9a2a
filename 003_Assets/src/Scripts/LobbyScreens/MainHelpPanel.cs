/*
 * Shows the main help text. On each orientation change it resizes the background, sets the label
 * widths and moves the container at once. The heavier showing, hiding and stacking of labels is
 * deferred to a later Update, with m_orientationChange as the countdown that schedules that pass.
 */
using UnityEngine;

namespace WordGames
{
	public class MainHelpPanel : MonoBehaviour 
	{
        public UIScrollView m_scrollView;
        public UIWidget m_labelContainer;
        public UILabel[] m_labels;
		private UITexture m_background;	
        /// <summary>
        /// Frame countdown: OrientationChange sets it to 1 and each Update lowers it until it
        /// reaches -1. The layout runs on the Update that sees 0, which is the second frame after a
        /// change.
        /// </summary>
        private int m_orientationChange;

		private void Awake()
		{
			Debug.Log("MainHelpPanel Awake");
			m_background = GetComponentInChildren<UITexture>();	
			GameEventManager.OrientationChange += OrientationChange;
            m_orientationChange = 0;
			OrientationChange(Screen.width > Screen.height);
			
			m_background.width = 1800;
			m_background.height = 768;			
		}

        private void Update()
        {
            // in update, as to not slow down the UI thread! NGUI requires a lot of calculations when you show / hide elements
            if (m_orientationChange == 0) {	
                // formats the elements
                float labelX = Screen.width > Screen.height ? -450 : -320;
                float labelY = 0;
                for (int i = 0; i < m_labels.Length; i++) {            
                    // Hides labels 0-3, 6-9, and 17 and above except 18; labels 4, 5, 10-16 and 18
                    // are shown and stacked.
                    if (i < 4 || (i > 5 && i < 10) || (i > 16 && i != 18)) {                
                        NGUITools.SetActive(m_labels[i].gameObject, false); 
                    }
                    else {
                        m_labels[i].transform.localPosition = new Vector2(labelX, labelY);
                        // Each shown label sits below the previous one by that label's height plus
                        // 15, so a label 40 high moves the next one to y = -55.
                        labelY -= (m_labels[i].height+15);
                    }
                }                
            }		
            if (m_orientationChange > -1) {
                m_orientationChange--;
            }
        }

		public void OrientationChange(bool isLandscape)
		{
			UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
			if (isLandscape) {
				root.manualHeight = 768;
				m_background.transform.rotation = Quaternion.identity;
                for (int i = 0; i < m_labels.Length; i++) {
                    m_labels[i].width = 900;
                }
                m_labelContainer.transform.localPosition = new Vector2(0, 350);
			}
			else {
				root.manualHeight = 1024;
				m_background.transform.rotation = Quaternion.identity;
				m_background.transform.Rotate(Vector3.forward, 90.0f);

                for (int i = 0; i < m_labels.Length; i++) {
                    m_labels[i].width = 650;
                }
                m_labelContainer.transform.localPosition = new Vector2(0, 475);
			}
            m_orientationChange = 1;
		}
        
        public void CleanUp()
        {
            GameEventManager.OrientationChange -= OrientationChange;
        }
	}	
}
