/*
 * Shows one letter as a cell of a texture atlas by setting its UITexture UV rectangle, and
 * recolours it by shifting that rectangle down to another band of the atlas. SetKeyByIndex picks
 * the cell. The highlight, disabled and greyed setters all go through UpdateColor, and the
 * disabled flag blocks later highlight changes.
 */
using UnityEngine;

namespace WordGames
{
    public class LetterTile : MonoBehaviour
    {
        #region Private Members
        /// <summary>
        /// Each atlas cell is a tenth of the texture in both UV directions.
        /// </summary>
        private const float TILE_SIZE = 0.1f;
        /// <summary>
        /// Colour offsets in V: 0.3 is three cell rows down and 0.6 is six. The letters use the top
        /// three rows, so each colour has its own three-row band.
        /// </summary>
        private const float GREEN_COLOR = 0.3f;
        private const float RED_COLOR = 0.6f;
        private const float YELLOW_COLOR = 0;
        private const float KEYS_PER_ROW = 9;

        private UITexture m_texture;
        private int m_key;
        private bool m_isDisabled;
        private bool m_isHighlighted;
        private float m_xOffset;
        private float m_yOffset;
        #endregion

        void Awake()
        {
            m_texture = GetComponent<UITexture>();
        }

        public void SetEmpty()
        {
            // Index 26 is the blank cell, placed after 'z' in the atlas.
            m_key = 26;
            SetKeyByIndex(m_key);
        }

        public void SetKeyByLetter(char key)
        {
            // A space maps to the blank cell. Other characters are taken as lowercase, so 'a' (97)
            // gives 0.
            if (key == 32)
            {
                m_key = 26;
            }
            else
            {
                m_key = ((int)key) - 97;
            }
            SetKeyByIndex(m_key);
        }

        public void SetKeyByIndex(int index)
        {
            m_key = index;
            // Uses nine cells per row, counted from the top: index 10 gives x 0.1 and y 1 - 0.1 -
            // 0.1 = 0.8. It resets the colour to the yellow band without changing the stored
            // flags.
            m_xOffset = (m_key % KEYS_PER_ROW) * TILE_SIZE;
            m_yOffset = 1 - Mathf.Floor(m_key / KEYS_PER_ROW) * TILE_SIZE - TILE_SIZE;
            m_texture.uvRect = new Rect(m_xOffset, m_yOffset, TILE_SIZE, TILE_SIZE);
        }

        public bool IsEmpty()
        {
            return (m_key == 26);
        }

        public string GetLetter()
        {
            return ((char)(97 + m_key)).ToString();
        }

        private void UpdateColor(float colorOffset)
        {
            // V is measured from the bottom, so subtracting moves the cell down into a colour
            // band.
            m_texture.uvRect = new Rect(m_xOffset, m_yOffset - colorOffset, TILE_SIZE, TILE_SIZE);
        }

        public void Reset()
        {
            // SetGreyed ignores the disabled flag, so even a disabled tile ends up yellow here,
            // although m_isDisabled stays set.
            m_isHighlighted = false;
            SetGreyed(false);
            SetHighlighted(false);
        }

        public void SetGreyed(bool isGreyed)
        {
            if(isGreyed)
            {
                UpdateColor(RED_COLOR);
            }
            else
            {
                if (m_isHighlighted)
                {
                    UpdateColor(GREEN_COLOR);
                }
                else
                {
                    UpdateColor(YELLOW_COLOR);
                }
            }
        }

        public void SetHighlighted(bool isHighlighted)
        {
            // A disabled tile keeps both its colour and its highlight flag.
            if (m_isDisabled) return;
            m_isHighlighted = isHighlighted;
            if(isHighlighted)
            {
                UpdateColor(GREEN_COLOR);
            }
            else
            {
                UpdateColor(YELLOW_COLOR);
            }
        }

        public void SetDisabled(bool isDisabled)
        {
            m_isDisabled = isDisabled;
            if(m_isDisabled)
            {
                UpdateColor(RED_COLOR);
            }
            else
            {
                UpdateColor(YELLOW_COLOR);
            }
        }

        public void SetDisabled(bool isDisabled, bool isHighlight)
        {
            m_isDisabled = isDisabled;
            if (m_isDisabled)
            {
                // A disabled tile may show green; because SetHighlighted is then ignored, it stays
                // green until re-enabled.
                if (isHighlight)
                {
                    UpdateColor(GREEN_COLOR);
                }
                else
                {
                    UpdateColor(RED_COLOR);
                }
            }
            else
            {
                UpdateColor(YELLOW_COLOR);
            }
        }

        public void SetGreen()
        {
            SetHighlighted(true);
        }

        public void SetRed(bool isRed)
        {
            SetGreyed(isRed);
            if(!isRed && m_isHighlighted)
            {
                UpdateColor(GREEN_COLOR);
            }
        }

        public bool isDisabled()
        {
            return m_isDisabled;
        }
    }
}
