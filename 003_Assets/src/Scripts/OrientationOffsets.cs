/*
 * Moves its object to one of two inspector-set local positions depending on orientation, keeping
 * the z value. It subscribes to GameEventManager.OrientationChange in Awake and applies the
 * current screen shape at once. It unsubscribes in OnDestroy so the static event holds no
 * reference to a destroyed object.
 */
using UnityEngine;
using System;

namespace WordGames
{
    public class OrientationOffsets : MonoBehaviour
    {
        #region Public Members
        public Vector2 m_landscape;
        public Vector2 m_portrait;
        #endregion

        #region Setup
        void Awake()
        {
            GameEventManager.OrientationChange += OrientationChange;
            ApplyOffsets();
        }

        [ContextMenu("Apply Offsets")]
        public void ApplyOffsets()
        {
            // Square screens count as portrait.
            OrientationChange(Screen.width > Screen.height);
        }

        public void OrientationChange(bool isLandscape)
        {    
            // In the editor the argument is ignored and the Game view size is read instead.
            if(Application.isEditor)
            {
                CheckEditorRotation();
                return;
            }
            if(isLandscape)
            {
                transform.localPosition = new Vector3(m_landscape.x, m_landscape.y, transform.localPosition.z);
            }
            else
            {
                transform.localPosition = new Vector3(m_portrait.x, m_portrait.y, transform.localPosition.z);
            }
        }

        private void CheckEditorRotation()
        {
            // Calls the non-public static UnityEditor.GameView.GetSizeOfMainGameView by
            // reflection. That type exists only in the editor, so this runs only when
            // Application.isEditor is true. Width equal to height falls to the portrait offset.
            Type gameViewSize = Type.GetType("UnityEditor.GameView, UnityEditor");
            System.Reflection.MethodInfo mi = gameViewSize.GetMethod("GetSizeOfMainGameView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            object size = mi.Invoke(null, null);
            Vector2 screen = (Vector2)size;
            if(screen.x > screen.y)
            {
                transform.localPosition = new Vector3(m_landscape.x, m_landscape.y, transform.localPosition.z);
            }
            else
            {
                transform.localPosition = new Vector3(m_portrait.x, m_portrait.y, transform.localPosition.z);
            }
        }

        void OnDestroy()
        {
            GameEventManager.OrientationChange -= OrientationChange;
        }
        #endregion
    }
}
