/*
 * Keeps one persistent object that reports screen orientation through GameEventManager. Start
 * sends the initial state, and FixedUpdate sends only flips between landscape and portrait. A
 * square screen sends nothing and leaves the stored flag as it was, which starts as false.
 */
using UnityEngine;

namespace WordGames
{
    public class OrientationChecker : MonoBehaviour
    {
        #region Private Members
        private bool m_isLandscape;
        private static OrientationChecker m_instance;
        #endregion

        #region Setup
        void Awake()
        {
            // Any later instance destroys its own object, so only the first one keeps reporting.
            if (m_instance)
            {
                Destroy(gameObject);
                return;
            }
            m_instance = this;
            Debug.Log("OrientationChecker Awake");
            DontDestroyOnLoad(gameObject);
        }

        void Start()
        {
            if(Screen.width < Screen.height)
            {
                m_isLandscape = false;
                GameEventManager.TriggerOrientationChange(m_isLandscape);
            }
            else if(Screen.width > Screen.height)
            {
                m_isLandscape = true;
                GameEventManager.TriggerOrientationChange(m_isLandscape);
            }
        }
        #endregion

        #region Frame Update
        void FixedUpdate()
        {
            if(m_isLandscape && Screen.width < Screen.height)
            {
                m_isLandscape = false;
                GameEventManager.TriggerOrientationChange(m_isLandscape);
            }
            else if(!m_isLandscape && Screen.width > Screen.height)
            {
                m_isLandscape = true;
                GameEventManager.TriggerOrientationChange(m_isLandscape);
            }
        }
        #endregion
    }
}
