/*
 * Pause screen backdrop that sizes its background once in Awake. On each orientation change it
 * sets the UI root height to 768 in landscape or 1024 in portrait, and turns the background 90
 * degrees in portrait.
 */
using UnityEngine;

namespace WordGames
{
    public class PausePanel : MonoBehaviour
    {
        private UITexture m_background;

        private void Awake()
        {
            Debug.Log("PausePanel Awake");
            m_background = GetComponentInChildren<UITexture>();
            GameEventManager.OrientationChange += OrientationChange;
            OrientationChange(Screen.width > Screen.height);

            m_background.width = 1800;
            m_background.height = 768;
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
                m_background.transform.rotation = Quaternion.identity;
                m_background.transform.Rotate(Vector3.forward, 90.0f);
            }
        }

        public void CleanUp()
        {
            // Drops the orientation subscription made in Awake; MiniGamePanelManager calls it
            // before leaving the scene.
            GameEventManager.OrientationChange -= OrientationChange;
        }
    }
}
