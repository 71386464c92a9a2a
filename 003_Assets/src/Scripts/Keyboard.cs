/*
 * Builds an on-screen letter keyboard from LetterTile copies and turns single-pointer presses into
 * key selections. Awake creates 31 tiles and one enlarged floating copy, then SetColumnCount lays
 * the tiles out either as a row-major grid or, for nine columns with the Qwerty preference, as
 * three staggered rows. FixedUpdate polls the primary mouse button and drives TouchBegin,
 * TouchMove and TouchEnd. Each of these maps the pointer into keyboard space with GetTouchPoint
 * and finds a key with GetKeyboardIndexFromPoint, which must follow the same layout rules
 * SetColumnCount applied. The floating copy tracks the press, and on release it is handed to
 * GameEventManager before it shrinks away.
 */
using UnityEngine;
using System.Collections.Generic;

namespace WordGames
{
    public class Keyboard : MonoBehaviour
    {

        /// <summary>
        /// Spacing of tiles in the keyboard's local units; every layout position and hit-test cell
        /// is a multiple of it.
        /// </summary>
        public const int TILE_SIZE = 70;
        /// <summary>
        /// Gives 26 letter tiles plus 5 blank ones at index 26. The grid layout indexes m_keys up
        /// to its rounded-up key count, so that count must stay within these 31.
        /// </summary>
        private const int KEY_COUNT = 31;
        private const int NO_SELECTED_INDEX = -1;

        #region Public Members

        public LetterTile m_keyPrefab;

        #endregion

        #region Private Members

        // keyboard values
        private const int KEYBOARD_COLUMNS = 9;
        private const int KEYBOARD_ROWS = 3;

        /// <summary>
        /// Tiles indexed by letter, 0 for 'a' to 25 for 'z'; entries 26 to 30 all show the blank
        /// cell.
        /// </summary>
        private List<LetterTile> m_keys;
        /// <summary>
        /// One shared enlarged copy of the touched key, reused for every press and shown near the
        /// pointer.
        /// </summary>
        private LetterTile m_selectedKey;
        /// <summary>
        /// Letter index of the tile highlighted by the current press, or NO_SELECTED_INDEX.
        /// </summary>
        private int m_selectedIndex;

        private bool m_isDisabled;
        private bool m_isDragMode;

        private int m_columnCount;
        private int m_rowCount;

        /// <summary>
        /// Letters in row order: 10 top, 9 middle, 7 bottom. SetColumnCount and
        /// GetKeyboardIndexFromPoint both rely on the row boundaries at 10 and 19.
        /// </summary>
        private char[] QWERTY_LAYOUT = {'q','w', 'e', 'r', 't', 'y', 'u', 'i', 'o', 'p',
            'a', 's', 'd', 'f', 'g', 'h', 'j', 'k', 'l', 'z', 'x', 'c', 'v', 'b', 'n', 'm'};

        private bool m_isQwerty;
        /// <summary>
        /// Set only when a press lands inside the keyboard, so a press that starts outside retries
        /// TouchBegin every step until it slides onto a key.
        /// </summary>
        private bool m_isTouching;
        /// <summary>
        /// Only width and height are read when hit-testing, since touch points are already relative
        /// to the keyboard.
        /// </summary>
        private Rect m_keyboardRect;
        #endregion

        #region Setup
        void Awake()
        {
            m_keys = new List<LetterTile>();
            int xPos = 0;
            int yPos = 0;
            int index = 0;
            for (int i = 0; i < KEY_COUNT; i++)
            {
                // Tiles past 'z' all reuse the blank index 26, giving five blank tiles that fill
                // out the last grid row.
                index = i;
                if (index > 26) index = 26;
                // This first 9-column placement is overwritten by SetColumnCount at the end of
                // Awake.
                xPos = (index % KEYBOARD_COLUMNS) * TILE_SIZE;
                yPos = -Mathf.FloorToInt(index / KEYBOARD_COLUMNS) * TILE_SIZE;
                Vector2 pt = new Vector2(xPos, yPos);
                LetterTile key = (LetterTile)Instantiate(m_keyPrefab);
                // Unity runs Awake on activation, so activating first means LetterTile.Awake has
                // cached its UITexture before SetKeyByIndex writes to it.
                NGUITools.SetActive(key.gameObject, true);
                key.name = "Tile_" + i;
                key.SetKeyByIndex(index);
                // Assigning a parent keeps the world transform and so changes localScale; saving
                // and restoring it keeps the prefab's own scale.
                Vector3 scale = key.transform.localScale;
                key.transform.parent = transform;
                key.transform.localScale = scale;
                key.transform.localPosition = pt;
                m_keys.Add(key);
            }
            m_selectedKey = (LetterTile)Instantiate(m_keyPrefab);
            NGUITools.SetActive(m_selectedKey.gameObject, true);
            Vector3 selectedScale = m_selectedKey.transform.localScale;
            m_selectedKey.transform.parent = transform;
            // Twice the prefab scale; the depth of 500 below draws it above the keyboard tiles.
            m_selectedKey.transform.localScale = selectedScale * 2;
            m_selectedKey.enabled = false;
            m_selectedKey.GetComponent<UIWidget>().depth = 500;
            NGUITools.SetActive(m_selectedKey.gameObject, false);
            // state vars
            m_isDisabled = false;
            m_isDragMode = true;
            m_isQwerty = false;
            m_isTouching = false;
            m_selectedIndex = NO_SELECTED_INDEX;
            // Four columns gives 7 rows and 28 placed tiles: the letters plus two blanks.
            SetColumnCount(4);
            // Limits input to one touch so the mouse-button polling in FixedUpdate follows a
            // single finger.
            Input.multiTouchEnabled = false;
        }
        #endregion

        #region Input Handling
        /// <summary>
        /// Pressed and not yet touching begins, pressed and touching moves, released while touching
        /// ends.
        /// </summary>
        public void FixedUpdate()
        {
            if (Input.GetMouseButton(0))
            {
                if (!m_isTouching) TouchBegin();
                else TouchMove();
            }
            else
            {
                if (m_isTouching) TouchEnd();
            }
        }

        public float GetKeyboardWidth()
        {
            // The Qwerty top row is 10 tiles of 70.
            if (m_isQwerty) return 700;
            else return TILE_SIZE * m_columnCount;
        }

        private Vector2 GetTouchPoint()
        {
            Vector3 pt = Vector3.zero;
            // Casts from the NGUI camera onto the plane through the keyboard. The hit is scaled by
            // half the UIRoot manual height, made relative to the keyboard, and its y is flipped
            // so rows count downward. A miss returns zero, which the strict bounds in
            // GetKeyboardIndexFromPoint treat as outside.
            Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
            Plane plane = new Plane(Vector3.forward, transform.position);
            float hit;
            if (plane.Raycast(ray, out hit))
            {
                UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
                Vector3 endPoint = ray.GetPoint(hit) * (root.manualHeight * 0.5f);
                pt = transform.InverseTransformDirection(endPoint - transform.localPosition);
                pt.y = -pt.y;
            }
            return pt;
        }

        private void TouchBegin()
        {
            if (m_isDisabled) return;
            // A disabled letter or a blank cell still starts a touch here; SelectKey then leaves
            // m_selectedIndex unset.
            Vector2 pt = GetTouchPoint();
            int keyIndex = GetKeyboardIndexFromPoint(pt);
            if (keyIndex != NO_SELECTED_INDEX)
            {
                m_isTouching = true;
                Debug.Log("key: " + keyIndex);
                SelectKey(pt);
            }
        }

        private void TouchMove()
        {
            if (m_isDisabled) return;
            Vector2 pt = GetTouchPoint();
            if (m_isDragMode)
            {
                // The copy follows the pointer with the same offset SelectKey used.
                m_selectedKey.transform.localPosition = AdjustTouchPoint(pt);
            }
            else
            {
                // Otherwise, moving more than 25 units from the copy's spot unhighlights the
                // source key and hides the copy.
                if (Vector2.Distance(m_selectedKey.transform.localPosition, AdjustTouchPoint(pt)) > 25f)
                {
                    if (m_selectedIndex != NO_SELECTED_INDEX) m_keys[m_selectedIndex].SetHighlighted(false);
                    m_selectedKey.enabled = false;
                    NGUITools.SetActive(m_selectedKey.gameObject, false);
                }
            }
        }

        private void TouchEnd()
        {
            // Cleared before the disabled check so a keyboard disabled mid-press still ends the
            // press.
            m_isTouching = false;
            if (m_isDisabled) return;
            // Listeners receive the floating copy itself, before it is animated away.
            GameEventManager.TriggerKeyboardRelease(m_selectedKey);
            Vector2 startPoint = new Vector2(m_selectedKey.transform.localPosition.x + TILE_SIZE, m_selectedKey.transform.localPosition.y - TILE_SIZE);
            TweenPosition.Begin(m_selectedKey.gameObject, 0.2f, startPoint);
            // The copy drifts one tile right and down while shrinking to zero over 0.2 s.
            // ResetSelectedKey is bound by its name as a string, so renaming the method breaks
            // this callback.
            TweenScale.Begin(m_selectedKey.gameObject, 0.2f, Vector3.zero).onFinished.Add(new EventDelegate(this, "ResetSelectedKey"));
            if (m_selectedIndex != NO_SELECTED_INDEX) m_keys[m_selectedIndex].SetHighlighted(false);
        }

        private void ResetSelectedKey()
        {
            // Vector2.one * 70 / 35 gives an x and y scale of 2, undoing the shrink tween so the
            // next SelectKey shows the copy at full size.
            m_selectedKey.transform.localScale = Vector2.one * TILE_SIZE / 35;
            NGUITools.SetActive(m_selectedKey.gameObject, false);
        }

        private void SelectKey(Vector2 pt)
        {
            int keyIndex = GetKeyboardIndexFromPoint(pt);
            // Reset first so a rejected press leaves no stale index for TouchMove and TouchEnd.
            m_selectedIndex = NO_SELECTED_INDEX;
            // Only letters 0 to 25 pass; blank cells at 26 and above are never selected.
            if (keyIndex >= 0 && keyIndex < 26)
            {
                if (m_keys[keyIndex].isDisabled()) return;
                ClearAllSelections();
                m_selectedKey.name = "TileCopy" + keyIndex;
                m_selectedKey.SetKeyByIndex(keyIndex);
                m_selectedKey.SetHighlighted(true);
                m_selectedKey.transform.localPosition = AdjustTouchPoint(pt);
                NGUITools.SetActive(m_selectedKey.gameObject, true);
                m_keys[keyIndex].SetHighlighted(true);
                m_selectedIndex = keyIndex;
            }
        }

        // move the active touch point
        private Vector2 AdjustTouchPoint(Vector2 pt)
        {
            // The input has y growing downward. Subtracting 91, flooring and negating returns it
            // to local y-up and lifts it. For pt (100, 50), y becomes -(50 - 91) = 41 and x
            // becomes 100 - 70 = 30, so the copy sits 70 left of and 91 above the touch at local
            // (100, -50).
            pt.y -= 91;
            pt.x -= TILE_SIZE;
            pt.x = Mathf.FloorToInt(pt.x);
            pt.y = -Mathf.FloorToInt(pt.y);
            return pt;
        }

        #endregion

        #region Operations
        // set keyboard size
        public void SetColumnCount(int columns)
        {
            // Rows are 26 / columns rounded down, plus one: 4 columns gives 7 rows, 9 gives 3.
            m_columnCount = columns;
            m_rowCount = Mathf.FloorToInt((26.0f / m_columnCount) + 1);
            m_keyboardRect = new Rect(transform.localPosition.x, transform.localPosition.y, m_columnCount * TILE_SIZE, m_rowCount * TILE_SIZE);
            // deactivate all first
            for (int i = 0; i < m_keys.Count; i++)
                NGUITools.SetActive(m_keys[i].gameObject, false);

            LetterTile key;
            int x = 0;
            int y = 0;
            // Cells to fill are the letters rounded up to whole rows: 4 columns gives 28, 9 gives
            // 27. Indexes above 25 land on blank tiles.
            int keyCount = Mathf.CeilToInt(26.0f / m_columnCount) * m_columnCount;
            // Qwerty needs exactly 9 columns plus the saved preference. It then switches to a
            // 10-wide layout while m_rowCount keeps the 3 computed for 9 columns.
            if (m_columnCount == 9 && PlayerPrefs.GetString("settingsKeyboardLayout").Equals("Qwerty"))
            {
                m_isQwerty = true;
                m_keyboardRect = new Rect(transform.localPosition.x, transform.localPosition.y, 700, m_rowCount * TILE_SIZE); 
                m_columnCount = 10;

                for (int i = 0; i < 10; i++)
                {
                    x = (i % 10) * TILE_SIZE;
                    y = Mathf.FloorToInt(i / 10f) * TILE_SIZE;
                    // Subtracting 97, the code of 'a', turns a layout letter into its tile index.
                    key = m_keys[QWERTY_LAYOUT[i] - 97];
                    key.transform.localPosition = new Vector2(x, -y);
                    NGUITools.SetActive(key.gameObject, true);
                }

                for (int i = 10; i < 19; i++)
                {
                    // The middle row starts half a tile in, at 35.
                    x = (i - 10) * TILE_SIZE + TILE_SIZE / 2;
                    y = TILE_SIZE;
                    key = m_keys[QWERTY_LAYOUT[i] - 97];
                    key.transform.localPosition = new Vector2(x, -y);
                    NGUITools.SetActive(key.gameObject, true);
                }

                for (int i = 19; i < 26; i++)
                {
                    // For i = 19 this gives 1 * 70 + 35 = 105, one and a half tiles in, matching
                    // the 1.5-tile offset in GetKeyboardIndexFromPoint.
                    x = (i - 18) * TILE_SIZE + TILE_SIZE / 2;
                    y = TILE_SIZE * 2;
                    key = m_keys[QWERTY_LAYOUT[i] - 97];
                    key.transform.localPosition = new Vector2(x, -y);
                    NGUITools.SetActive(key.gameObject, true);
                }
            }
            else
            {
                m_isQwerty = false;
                for (int i = 0; i < keyCount; i++)
                {
                    // Row-major placement: with 4 columns, tile 10 goes to column 2, row 2, at
                    // (140, -140).
                    x = (i % m_columnCount) * TILE_SIZE;
                    y = Mathf.FloorToInt(i / m_columnCount) * TILE_SIZE;
                    key = m_keys[i];
                    key.transform.localPosition = new Vector2(x, -y);
                    NGUITools.SetActive(key.gameObject, true);
                }
            }
        }

        public void DisableKey(string letter)
        {
            // Expects a non-empty lowercase string; only its first character is used.
            m_keys[letter.ToCharArray()[0] - 97].SetDisabled(true);
        }

        public void DisableKey(string letter, bool isHighlight)
        {
            // Same as above, but lets the tile show green while it is disabled.
            m_keys[letter.ToCharArray()[0] - 97].SetDisabled(true, isHighlight);
        }

        public void ResetKeyboard()
        {
            for(int i = 0; i < m_keys.Count; i++)
            {
                // Enabled first because LetterTile.SetHighlighted does nothing while a tile is
                // disabled.
                m_keys[i].SetDisabled(false);
                m_keys[i].SetHighlighted(false);
            }
        }

        public void SetDisabled(bool isDisabled)
        {
            m_isDisabled = isDisabled;
            // Disabling also clears highlights. TouchBegin and TouchMove then return early, but
            // TouchEnd still clears m_isTouching.
            if (m_isDisabled) ClearAllSelections();
        }

        public void SetDragMode(bool isDragMode)
        {
            m_isDragMode = isDragMode;
        }

        public void ClearAllSelections()
        {
            // Disabled tiles ignore this and keep their colour.
            for (int i = 0; i < m_keys.Count; i++)
                m_keys[i].SetHighlighted(false);
        }

        public LetterTile GetSelectedKey()
        {
            return m_selectedKey;
        }

        // return the letter from the keyboard based off
        // a vector 2 relative to the parent
        private int GetKeyboardIndexFromPoint(Vector2 pt) // button press
        {
            // Uses strict bounds, so a point on an edge counts as outside, including the zero
            // returned on a ray miss.
            if (pt.x > 0 && pt.x < m_keyboardRect.width && pt.y > 0 && pt.y < m_keyboardRect.height)
            {
                int x = Mathf.FloorToInt(pt.x / TILE_SIZE);
                int y = Mathf.FloorToInt(pt.y / TILE_SIZE);
                if (m_isQwerty)
                {
                    if (y == 0) // top row
                    {
                        // The top row has 10 cells across the 700 width, so x runs from 0 to 9.
                        return QWERTY_LAYOUT[x] - 97;
                    }
                    else if (y == 1) // mid row
                    {
                        // The middle row is shifted by 35. For pt (120, 100), x = floor(85 / 70) =
                        // 1, which selects QWERTY_LAYOUT[11], 's', at index 18.
                        x = Mathf.FloorToInt((pt.x - TILE_SIZE / 2) / TILE_SIZE);
                        if (x >= 0 && x < 9)
                        {
                            return QWERTY_LAYOUT[x + 10] - 97;
                        }
                    }
                    else if (y == 2) // bottom row
                    {
                        x = Mathf.FloorToInt((pt.x - TILE_SIZE * 1.5f) / TILE_SIZE);
                        if (x >= 0 && x < 7)
                        {
                            return QWERTY_LAYOUT[x + 19] - 97;
                        }
                    }
                    return NO_SELECTED_INDEX;
                }
                else
                {
                    // Clamps to the last row or column. The result may be 26 or more on blank
                    // cells, which SelectKey rejects. With 4 columns, pt (150, 200) gives x 2, y 2
                    // and index 10.
                    if (y >= m_rowCount) y = m_rowCount - 1;
                    if (x >= m_columnCount) x = m_columnCount - 1;
                    return (y * m_columnCount) + x;
                }
            }
            else return NO_SELECTED_INDEX;
        }
        #endregion
    }
}
