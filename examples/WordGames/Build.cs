using System.Collections.Generic;
using UnityEngine;
using WordGames;

namespace WordGames.Example
{
    // Small helpers with which the scene builders make the GameObjects a Unity scene file would hold.
    // Positions are NGUI units under the UIRoot (portrait 1024 high, landscape 768 high; see Scenes).
    static class Build
    {
        public static readonly Texture2D Blank = new Texture2D(1, 1);

        // A GameObject under a parent, at a local position with scale one.
        public static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, bool active = true)
        {
            GameObject go = new GameObject(name);
            // Deactivated straight away, so components added later wait for activation before
            // Awake.
            if (!active) go.SetActive(false);
            // Without a parent the local position is the world position.
            if (parent != null) Attach(go, parent, x, y);
            else go.transform.localPosition = new Vector3(x, y, 0);
            return go;
        }

        // Puts an object (possibly built and woken elsewhere) under a parent at a local position.
        public static void Attach(GameObject go, GameObject parent, float x, float y)
        {
            go.transform.parent = parent.transform;
            go.transform.localPosition = new Vector3(x, y, 0);
            // Setting the parent keeps the world pose, so rotation and scale are reset to make x
            // and y relative to the parent alone.
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
        }

        // An object whose components get their fields before Awake: built inactive, woken by Wake().
        public static GameObject Asleep(string name)
        {
            GameObject go = new GameObject(name);
            // Unity runs Awake of components added to an inactive object only on activation. That
            // is what lets callers fill their fields first.
            go.SetActive(false);
            return go;
        }

        public static void Wake(GameObject go) { go.SetActive(true); }

        // A label; with wrap it keeps its width and wraps the text (its height follows), else its size follows the text.
        public static UILabel Label(GameObject parent, string name, string text, float x = 0, float y = 0, int width = 0)
        {
            GameObject go = Child(parent, name, x, y);
            UILabel label = go.AddComponent<UILabel>();
            if (width > 0)
            {
                label.overflowMethod = UILabel.Overflow.ResizeHeight;
                label.width = width;
            }
            label.text = text;
            return label;
        }

        public static UITexture Texture(GameObject parent, string name, int width, int height, float x = 0, float y = 0)
        {
            GameObject go = Child(parent, name, x, y);
            UITexture texture = go.AddComponent<UITexture>();
            texture.mainTexture = Blank;
            texture.width = width;
            texture.height = height;
            return texture;
        }

        // The full-screen art every panel finds with GetComponentInChildren<UITexture>(): its first child.
        public static UITexture Background(GameObject panel)
        {
            // The same 1800 by 768 WordSearchPanel.Awake sets. It must be added before any other
            // UITexture child of the panel.
            return Texture(panel, "Background", 1800, 768);
        }

        public static UISprite Sprite(GameObject parent, string name, int width, int height, float x = 0, float y = 0)
        {
            GameObject go = Child(parent, name, x, y);
            UISprite sprite = go.AddComponent<UISprite>();
            sprite.width = width;
            sprite.height = height;
            return sprite;
        }

        // What each button does when pressed ("Component.Method", as NGUI's button message would call it).
        static readonly Dictionary<GameObject, string> s_actions = new Dictionary<GameObject, string>();

        /// <summary>
        /// Entries are static and keyed by GameObject, so they outlive a scene until
        /// ForgetDestroyed drops them. A null button gives null.
        /// </summary>
        public static string ActionOf(GameObject button)
        {
            string action;
            return button != null && s_actions.TryGetValue(button, out action) ? action : null;
        }

        // The toggle whose click calls that action, on an active object (NGUI flips it before calling).
        public static UIToggle ToggleFor(string action)
        {
            // The first match in dictionary order wins. Inactive toggles are skipped so that a
            // hidden one is never flipped.
            foreach (var kv in s_actions)
                if (kv.Value == action && kv.Key != null && kv.Key.activeInHierarchy && kv.Key.GetComponent<UIToggle>() != null)
                    return kv.Key.GetComponent<UIToggle>();
            return null;
        }

        // Drops the entries of destroyed buttons (a new scene is built).
        public static void ForgetDestroyed()
        {
            // Destroyed objects compare equal to null but remain keys, so Remove still finds their
            // entries. The keys are copied first because the dictionary cannot change while it is
            // being enumerated.
            foreach (GameObject go in new List<GameObject>(s_actions.Keys))
                if (go == null) s_actions.Remove(go);
        }

        // A button: a sprite with a label on it; pressing it calls action (the public method `tap` calls).
        public static UISprite Button(GameObject parent, string name, string text, string action, float x, float y, int width = 300)
        {
            UISprite sprite = Sprite(parent, name, width, 80, x, y);
            Label(sprite.gameObject, "Label", text);
            // Registered on the sprite, the label's parent, which is where Program.Show looks
            // actions up. The label must stay a direct child named "Label", since ButtonLabel
            // finds it by that name.
            s_actions[sprite.gameObject] = action;
            return sprite;
        }

        public static UILabel ButtonLabel(UISprite button) { return button.transform.Find("Label").GetComponent<UILabel>(); }

        public static UIToggle Toggle(GameObject parent, string name, string text, string action, float x, float y, bool value = false)
        {
            UISprite sprite = Sprite(parent, name, 60, 60, x, y);
            UIToggle toggle = sprite.gameObject.AddComponent<UIToggle>();
            toggle.value = value;
            // The text sits 200 units to the right of the 60-unit box.
            Label(sprite.gameObject, "Label", text, 200, 0);
            s_actions[sprite.gameObject] = action;
            return toggle;
        }

        // Moves a widget between its landscape and portrait places: where the orientation wants it when it
        // wakes (the object must be asleep here, so that the places are set first), then on each change.
        public static void Offsets(GameObject go, Vector2 landscape, Vector2 portrait)
        {
            OrientationOffsets offsets = go.AddComponent<OrientationOffsets>();
            offsets.m_landscape = landscape;
            offsets.m_portrait = portrait;
        }

        // The tile prefab LetterTile expects: an inactive object with the UITexture whose uvRect picks
        // the letter and its colour out of the letter atlas.
        public static LetterTile LetterTilePrefab(string name, int size)
        {
            GameObject go = Asleep(name);
            UITexture texture = go.AddComponent<UITexture>();
            texture.mainTexture = Blank;
            texture.width = size;
            texture.height = size;
            return go.AddComponent<LetterTile>();
        }

        public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

        public static List<T> List<T>(params T[] items) { return new List<T>(items); }
    }
}
