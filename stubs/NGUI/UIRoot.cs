// Stand-in for NGUI's UIRoot: the top of a UI hierarchy. With a fixed manualHeight it scales its
// transform by 2/manualHeight, so that manualHeight UI pixels span the 2 world units an orthographic
// UI camera of size 1 sees (what the game's GetTouchPoint code undoes with manualHeight * 0.5).
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    /// <summary>Height of the screen in UI pixels, whatever the real screen height.</summary>
    public int manualHeight = 720;

    /// <summary>The height the UI is laid out for (manualHeight, as with NGUI's FixedSize scaling).</summary>
    public int activeHeight { get { return manualHeight > 0 ? manualHeight : 720; } }

    protected virtual void Start()
    {
        UpdateScale();
    }

    protected virtual void Update()
    {
        UpdateScale();
    }

    public void UpdateScale()
    {
        float size = 2f / activeHeight;
        Vector3 ls = transform.localScale;
        if (ls.x != size || ls.y != size || ls.z != size)
            transform.localScale = new Vector3(size, size, size);
    }
}
