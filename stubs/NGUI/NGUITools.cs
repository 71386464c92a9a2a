// Stand-in for NGUI's NGUITools helpers the game calls: SetActive (NGUI's recursive activation),
// FindInParents and SetLayer.
using UnityEngine;

public static class NGUITools
{
    /// <summary>
    /// Activates or deactivates the object as NGUI does: deactivating turns the object off (and so its
    /// whole hierarchy); activating turns it on and, when none of its children is active, turns on
    /// all the children too, recursively, so a hierarchy switched off piece by piece comes back whole.
    /// </summary>
    public static void SetActive(GameObject go, bool state)
    {
        if (go == null) return;
        if (state) Activate(go.transform);
        else go.SetActive(false);
    }

    static void Activate(Transform t)
    {
        t.gameObject.SetActive(true);
        foreach (Transform child in t)
            if (child.gameObject.activeSelf) return;   // children keep their own active state
        foreach (Transform child in t)
            Activate(child);
    }

    /// <summary>The component T on the object or the nearest of its parents, or null.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        return FindInParents<T>(go.transform);
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    /// <summary>Puts the object and all its children on the layer.</summary>
    public static void SetLayer(GameObject go, int layer)
    {
        if (go == null) return;
        go.layer = layer;
        foreach (Transform child in go.transform)
            SetLayer(child.gameObject, layer);
    }
}
