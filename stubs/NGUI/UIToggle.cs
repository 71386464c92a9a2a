// Stand-in for NGUI's UIToggle: a checkbox-like value; a change runs the onChange delegates
// (with UIToggle.current set to the toggle that changed).
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    /// <summary>The toggle whose onChange delegates are running.</summary>
    public static UIToggle current;

    [SerializeField] bool mIsActive;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    public bool value
    {
        get { return mIsActive; }
        set { Set(value); }
    }

    void Set(bool state)
    {
        // No radio groups here, unlike NGUI's toggle.
        if (mIsActive == state) return;
        mIsActive = state;
        if (current == null)
        {
            UIToggle before = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = before;
        }
    }
}
