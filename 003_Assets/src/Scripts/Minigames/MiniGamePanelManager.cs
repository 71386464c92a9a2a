/*
 * Coordinates the panels of a minigame scene: the game, pause, settings, quick help, game over and
 * main help panels. Most screen changes hide every panel and then activate the wanted ones, but
 * quick help is laid over the game panel without hiding it. Awake subscribes to the ExitSettings,
 * GameOver and QuickHelp events of GameEventManager. CleanUp removes those subscriptions, has the
 * game, settings and pause panels clean up, and clears the shared events before the menu scene is
 * loaded.
 */
using UnityEngine;

namespace WordGames
{
    public class MiniGamePanelManager : MonoBehaviour
    {
        public GamePanel m_gamePanel;
        public PausePanel m_pausePanel;
        public SettingsPanel m_settingsPanel;
        public QuickHelpPanel m_quickHelpPanel;
        public GameOverPanel m_gameOverPanel;
        public MainHelpPanel m_mainHelpPanel;

        private void Awake()
        {
            Debug.Log("MiniGamePanelManager Awake");
            GameEventManager.ExitSettings += ExitSettingsPanel;				
            GameEventManager.GameOver += ShowGameOverPanel;
            GameEventManager.QuickHelp += ShowQuickHelpPanel;
            
            GameEventManager.TriggerOrientationChange(Screen.width > Screen.height);
            
            ShowGameScreen();            
        }
        
        public void ShowGameOverPanel(bool showDefineWord, bool didWin, float time)
        {
            HideAllPanels();
            NGUITools.SetActive(m_gamePanel.gameObject, true);
            NGUITools.SetActive(m_gameOverPanel.gameObject, true);
            m_gameOverPanel.SetResults(showDefineWord, didWin, time);
            // Orientation is broadcast again after the panels are activated, so the panels that
            // were just shown get the current layout.
            GameEventManager.TriggerOrientationChange(Screen.width > Screen.height);
        }
        
        public void ShowDefinition()
        {
            if (m_gamePanel) {
                string wordForDefinition = m_gamePanel.GetWordForDefinition();
                // The word is appended to the dictionary address; the base GamePanel returns an
                // empty string, which opens the site without a word.
                Application.OpenURL("http://www.thefreedictionary.com/"+wordForDefinition);            
            }
        }
        
        public void ExitPausePanel()
        {
            m_gamePanel.ResumeGame();
            ShowGameScreen();
        }
        
        public void ExitSettingsPanel()
        {
            // Settings return to the pause screen rather than to the game.
            ShowPauseScreen();
        }
        
        public void ExitQuickHelp()
        {
            m_gamePanel.DisableKeyboard(false);
            // Only the quick help overlay is hidden; the game panel was never deactivated, so no
            // other panel has to be restored.
            NGUITools.SetActive(m_quickHelpPanel.gameObject, false);
        }
        
        public void ExitMainHelpPanel()
        {
            ShowPauseScreen();
        }
        
        public void ShowQuickHelpPanel(string minigame)
        {                                 
            // Keyboard input to the game is disabled before the overlay is shown, and
            // ExitQuickHelp re-enables it.
            m_gamePanel.DisableKeyboard(true);
            NGUITools.SetActive(m_quickHelpPanel.gameObject, true);
            m_quickHelpPanel.SetQuickHelp(minigame);
            Debug.Log("showing tutorial");
        }

        public void ShowPauseScreen()
        {
            m_gamePanel.PauseGame();            
            HideAllPanels();
            NGUITools.SetActive(m_pausePanel.gameObject, true);
        }
        
        public void ShowSettingsScreen()
        {
            HideAllPanels();
            NGUITools.SetActive(m_settingsPanel.gameObject, true);
            m_settingsPanel.UpdateButtonLabels();
        }

        public void ShowGameScreen()
        {
            HideAllPanels();
            NGUITools.SetActive(m_gamePanel.gameObject, true);            
        }
                
        public void ShowMainHelpScreen()
        {
            HideAllPanels();
            NGUITools.SetActive(m_mainHelpPanel.gameObject, true);
        }
        
        public void RestartGame()
        {      
            ShowGameScreen();
            m_gamePanel.StartNewGame();  
            
            if (GameGlobal.hasAds && AdManager.isInterstitialReady()) {                
                AdManager.showInterstitial();            
                // After an interstitial is shown, the freshly started game is paused and the pause
                // screen replaces the game screen.
                ShowPauseScreen();
            }        
        }
        
        public void ReturnToMainMenu()
        {
            if (GameGlobal.hasAds && AdManager.isInterstitialReady()) {                
                AdManager.showInterstitial();            
            }
            
            // CleanUp runs before the load so that no handler of this scene stays on
            // GameEventManager.
            CleanUp();
			Application.LoadLevel("wordsearch_menu");
        }

        private void HideAllPanels()
        {            
            NGUITools.SetActive(m_gamePanel.gameObject, false);
            NGUITools.SetActive(m_pausePanel.gameObject, false);
            NGUITools.SetActive(m_settingsPanel.gameObject, false);
            NGUITools.SetActive(m_quickHelpPanel.gameObject, false);
            NGUITools.SetActive(m_gameOverPanel.gameObject, false);
            NGUITools.SetActive(m_mainHelpPanel.gameObject, false);
        }
        
        private void CleanUp()
        {
            GameEventManager.ExitSettings -= ExitSettingsPanel;          
            GameEventManager.GameOver -= ShowGameOverPanel;
            GameEventManager.QuickHelp -= ShowQuickHelpPanel;
            
            m_gamePanel.CleanUp();
            m_settingsPanel.CleanUp();
            m_pausePanel.CleanUp();  
            
            GameEventManager.ClearEvents();
        }
    }
}
