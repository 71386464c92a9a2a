/*
 * Shows the end-of-game result over the game panel: a title and colour for a win or a loss, the
 * elapsed time as minutes and seconds, and an optional define-word button. The content slides in
 * from 400 units above its resting place. It also follows orientation changes by setting the UI
 * root height to 768 in landscape or 1024 in portrait.
 */
using UnityEngine;

namespace WordGames
{
    public class GameOverPanel : MonoBehaviour
    {
        public UILabel m_titleLabel;
        public UILabel m_timeLabel;
        public UISprite m_defineButton;
        private UIWidget m_container;
        private Vector3 m_originPos;

        private void Awake()
        {
            m_container = GetComponentInChildren<UIWidget>();	
            GameEventManager.OrientationChange += OrientationChange;
            OrientationChange(Screen.width > Screen.height);		
        }
        
        public void OrientationChange(bool isLandscape)
        {
            UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
            if (isLandscape) {
                root.manualHeight = 768;
            }
            else {
                root.manualHeight = 1024;
            }     
        }
        
        public void SetResults(bool showDefineWord, bool didWin, float time)
        {
            m_originPos = m_container.transform.localPosition;
            // The container is shifted up first and then tweened back to its stored position over
            // half a second with ease-out.
            m_container.transform.localPosition = new Vector3(m_originPos.x, m_originPos.y+400, m_originPos.z);
                
            if (!showDefineWord) {
                m_defineButton.gameObject.SetActive(false);
            }
            else {
                m_defineButton.gameObject.SetActive(true);
            }
            
            if (didWin) {
                m_titleLabel.text = "You Won!";
                m_titleLabel.color = Color.green;
            }
            else {
                m_titleLabel.text = "You Lost!";
                m_titleLabel.color = Color.red;
            }
            
            int minutes = Mathf.FloorToInt(time / 60f);
            int seconds = Mathf.FloorToInt(time % 60f);
            // Example: 125.7 seconds gives 2 minutes and 5 seconds, which is padded to "2:05".
            string secondsString = (seconds < 10) ? "0"+seconds.ToString() : seconds.ToString();
            m_timeLabel.text = "Game Completed in " + minutes + ":"+ secondsString;
            Debug.Log("Moving from "+m_container.transform.localPosition+" to "+m_originPos);
            TweenPosition tween = TweenPosition.Begin(m_container.gameObject, 0.5f, m_originPos);
            tween.method = UITweener.Method.EaseOut;			
        }
    }
}
