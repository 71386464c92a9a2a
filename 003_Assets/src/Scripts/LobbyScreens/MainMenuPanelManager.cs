/*
 * Switches the lobby between the home, settings and help panels by hiding all three and activating
 * one, and loads a game scene when a game is picked. Awake hooks GameEventManager.ExitSettings and
 * broadcasts the current orientation before the first panel is shown. Before a scene load, CleanUp
 * removes that hook, has each panel drop its own subscriptions and then clears GameEventManager's
 * events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace WordGames
{
	public class MainMenuPanelManager : MonoBehaviour
	{
		public HomeScreenPanel m_homeScreenPanel;
        public SettingsPanel m_settingsPanel;   
        public MainHelpPanel m_helpPanel;     

		private void Awake()
		{
            Debug.Log("MainMenuPanelManager Awake");
            GameEventManager.ExitSettings += ExitSettingsPanel;	
            GameEventManager.TriggerOrientationChange(Screen.width > Screen.height);	            	            		
            ShowHomeScreen();	
            // Autorotation to both landscape sides is enabled only after a one-second wait, run as
            // a coroutine so that Awake does not block.
            StartCoroutine(SetLandscapeForAdMob());		
        }
        
        IEnumerator SetLandscapeForAdMob() {            
            yield return new WaitForSeconds(1.0f);
            Screen.autorotateToLandscapeLeft = Screen.autorotateToLandscapeRight = true;            
        }
        
        public void ExitSettingsPanel()
        {
            ShowHomeScreen();
        }

        public void ExitHelpPanel()
        {
            ShowHomeScreen();            
        }
        
		public void ShowHomeScreen()
		{
            HideAllPanels();
            NGUITools.SetActive(m_homeScreenPanel.gameObject, true);	
            // Refresh runs after activation so the home screen re-reads the ad state and the sound
            // setting each time it is shown.
            m_homeScreenPanel.Refresh();
		}
        
        public void ShowSettingsScreen()
        {
            HideAllPanels();
            NGUITools.SetActive(m_settingsPanel.gameObject, true);
            m_settingsPanel.UpdateButtonLabels();
        }

		private void HideAllPanels()
		{
			NGUITools.SetActive(m_settingsPanel.gameObject, false);
            NGUITools.SetActive(m_homeScreenPanel.gameObject, false);
            NGUITools.SetActive(m_helpPanel.gameObject, false);
		}		

        public void LaunchHangman()
        {        
			Debug.Log("Launching Hangman");	
			CleanUp();		
        	// CleanUp comes first so that no handler on this scene's objects stays subscribed to
        	// the shared events after the level changes.
        	Application.LoadLevel("hangman");   	
        }
        
        public void LaunchWordSearch()
        {            
            Debug.Log("Launch WordSearch");        
            CleanUp();        
            Application.LoadLevel("wordsearch");
        }

        public void LaunchWordMix()
        {            
            // Only logs; no scene is loaded for this game.
            Debug.Log("Launch WordMix");             
        }
        
        public void LaunchWordMatch()
        {            
            Debug.Log("Launch WordMatch");             
        }

        public void LaunchScranagrams()
        {            
            Debug.Log("Launch Scranagrams");             
        }
        
        public void OpenGameCenter()
        {
            Debug.Log("Open Game Center");
        }
        
        public void DisplayHelp()
        {
            HideAllPanels();
            NGUITools.SetActive(m_helpPanel.gameObject, true);
        }
        
        public void PimpWordGames()
        {            
            Debug.Log("Pimp Word Games");            
        }
        
        private void CleanUp()
        {
            GameEventManager.ExitSettings -= ExitSettingsPanel;
            
            m_homeScreenPanel.CleanUp();
            m_settingsPanel.CleanUp();
            m_helpPanel.CleanUp();       
            
            GameEventManager.ClearEvents();			                    
        }
	}	
}
