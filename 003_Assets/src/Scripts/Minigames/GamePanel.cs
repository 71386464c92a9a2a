/*
 * Base type for a minigame's panel: each method is an empty or empty-string default that
 * MiniGamePanelManager calls and that game panels may override.
 */
using UnityEngine;

namespace WordGames
{
    public class GamePanel : MonoBehaviour
    {
        public virtual void StartNewGame() {}
        public virtual void CleanUp() {}
        public virtual void DisableKeyboard(bool doDisable) {}			
        public virtual void PauseGame() {}
        public virtual void ResumeGame() {}

        public virtual string GetWordForDefinition() { return string.Empty; }
    }
}
