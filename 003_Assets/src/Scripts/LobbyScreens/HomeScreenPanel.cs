/*
 * Drives the lobby home screen. It fits the background and UI root to the current orientation,
 * hides the remove-ads button once GameGlobal.hasAds is false, and reads and writes the shared
 * sound settings in PlayerPrefs. Awake subscribes to GameEventManager.OrientationChange, so
 * CleanUp must run before the panel goes away to drop that subscription.
 */
using System;
using UnityEngine;

namespace WordGames
{
	public class HomeScreenPanel : MonoBehaviour
	{
        public UISprite m_removeAdsButton;
        public UIToggle m_soundButton;
		private UITexture m_background;	
        private bool m_adsOff;	

		private void Awake()
		{
			Debug.Log("HomeScreenPanel Awake");
			m_background = GetComponentInChildren<UITexture>();	
			GameEventManager.OrientationChange += OrientationChange;
			// Applies the layout for the current screen at once instead of waiting for the next
			// orientation event; a screen wider than it is tall counts as landscape.
			OrientationChange(Screen.width > Screen.height);
			
			m_background.width = 1800;
			m_background.height = 768;
            
            m_adsOff = false;
            if (!GameGlobal.hasAds) {
                NGUITools.SetActive(m_removeAdsButton.gameObject, false);
                m_adsOff = true;
            }
		}            

        public void Update()
        {
            // Checked every frame so the button also disappears if GameGlobal.hasAds becomes false
            // after Awake has run.
            if (!GameGlobal.hasAds && !m_adsOff) {
                NGUITools.SetActive(m_removeAdsButton.gameObject, false);
            }
        }
        
		public void Refresh()
        {
            if (!GameGlobal.hasAds) {
                NGUITools.SetActive(m_removeAdsButton.gameObject, false);
            }
        
            // The toggle is checked when sound is off; a never-set key reads as an empty string,
            // so the toggle then starts unchecked.
            m_soundButton.value = PlayerPrefs.GetString("settingsSound").Equals("Off");
        }

		public void OrientationChange(bool isLandscape)
		{
			UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
			if (isLandscape) {
				root.manualHeight = 768;
				m_background.transform.rotation = Quaternion.identity;				
			}
			else {
				root.manualHeight = 1024;
				// Rotation is reset before the 90 degree turn so that repeated portrait events
				// don't stack rotations.
				m_background.transform.rotation = Quaternion.identity;
				m_background.transform.Rotate(Vector3.forward, 90.0f);
			}			
		}

        public void OpenGameCenter()
        {
            GameCenterManager.ShowAchievementUI();
        }
        
        public void ToggleSound()
        {
            Debug.Log("Toggle Sound");
            // Anything other than "On", including a never-set key, switches sound, music and
            // effects all to "On".
            if (PlayerPrefs.GetString("settingsSound").Equals("On")) {
                PlayerPrefs.SetString("settingsSound", "Off");
                PlayerPrefs.SetString("settingsMusic", "Off");
                PlayerPrefs.SetString("settingsSFX", "Off");
            }
            else {
                PlayerPrefs.SetString("settingsSound", "On");
                PlayerPrefs.SetString("settingsMusic", "On");
                PlayerPrefs.SetString("settingsSFX", "On");
            }
            AudioManager.UpdateAudioPrefs();
        }

        public void CleanUp()
        {
            GameEventManager.OrientationChange -= OrientationChange;
        }
	}	
}
