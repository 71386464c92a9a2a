// Stand-in for NGUI's UIScrollView and UIPanel: a scroll view moves its own transform (and with it
// its content, its children) and shifts its panel's clip offset the other way, so the clipped
// window stays where it is on screen while the content slides through it.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    [SerializeField] Vector2 mClipOffset = Vector2.zero;

    /// <summary>Offset of the clip window from the panel's position, in panel space.</summary>
    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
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
        // Unlike NGUI's, does not update scroll bars after moving.
        transform.localPosition = transform.localPosition + relative;
        Vector2 co = panel.clipOffset;
        co.x -= relative.x;
        co.y -= relative.y;
        panel.clipOffset = co;
    }
}
