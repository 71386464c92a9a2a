// Stand-in for NGUI's UICamera: marks the camera that draws (and takes input for) the UI.
// UICamera.mainCamera is the camera of the first UICamera that is alive (active ones first).
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    static readonly List<UICamera> list = new List<UICamera>();

    /// <summary>The camera this UICamera is on.</summary>
    public Camera cachedCamera { get { return GetComponent<Camera>(); } }

    /// <summary>The UI camera that events come through: the first UICamera's camera.</summary>
    public static Camera mainCamera
    {
        get
        {
            UICamera fallback = null;
            for (int i = list.Count - 1; i >= 0; --i)
                if (list[i] == null) list.RemoveAt(i);   // destroyed
            foreach (UICamera c in list)
            {
                if (c.enabled && c.gameObject.activeInHierarchy) return c.cachedCamera;
                if (fallback == null) fallback = c;
            }
            // Unlike NGUI, which gives null, falls back to an inactive camera.
            return fallback != null ? fallback.cachedCamera : null;
        }
    }

    protected virtual void Awake()
    {
        if (!list.Contains(this)) list.Add(this);
    }

    protected virtual void OnDestroy()
    {
        list.Remove(this);
    }
}
