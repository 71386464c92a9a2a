// Stand-in for NGUI's UIScrollView and UIPanel: a scroll view moves its own transform (and with it
// its content, its children) and shifts its panel's clip offset the other way, so the clipped
// window stays where it is on screen while the content slides through it.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    [SerializeField] Vector2 mClipOffset = Vector2.zero;
    [SerializeField] Vector2 mClipSize = Vector2.zero;

    /// <summary>Offset of the clip window from the panel's position, in panel space.</summary>
    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    /// <summary>Size of the clip window (0,0: no clipping, everything is visible).</summary>
    public Vector2 clipSize
    {
        get { return mClipSize; }
        set { mClipSize = value; }
    }

    /// <summary>Whether any part of the widget lies inside the clip window.</summary>
    public bool IsVisible(UIWidget w)
    {
        if (w == null || !w.gameObject.activeInHierarchy) return false;
        if (mClipSize.x <= 0f || mClipSize.y <= 0f) return true;
        Vector3 p = transform.InverseTransformPoint(w.transform.position);
        Vector3 s = w.transform.lossyScale;
        Vector3 ps = transform.lossyScale;
        float hw = w.width * 0.5f * (ps.x != 0f ? s.x / ps.x : 1f);
        float hh = w.height * 0.5f * (ps.y != 0f ? s.y / ps.y : 1f);
        float cx = mClipOffset.x, cy = mClipOffset.y;
        return p.x + hw > cx - mClipSize.x * 0.5f && p.x - hw < cx + mClipSize.x * 0.5f
            && p.y + hh > cy - mClipSize.y * 0.5f && p.y - hh < cy + mClipSize.y * 0.5f;
    }
}

public class UIScrollView : MonoBehaviour
{
    UIPanel mPanel;

    /// <summary>The panel that clips the scroll view (on the same object; added when missing).</summary>
    public UIPanel panel
    {
        get
        {
            if (mPanel == null)
            {
                mPanel = GetComponent<UIPanel>();
                if (mPanel == null) mPanel = gameObject.AddComponent<UIPanel>();
            }
            return mPanel;
        }
    }

    /// <summary>Moves the content by the given amount (in the scroll view's parent space).</summary>
    public virtual void MoveRelative(Vector3 relative)
    {
        transform.localPosition = transform.localPosition + relative;
        Vector2 co = panel.clipOffset;
        co.x -= relative.x;
        co.y -= relative.y;
        panel.clipOffset = co;
    }
}
