// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenScale, TweenTransform): each moves,
// scales or transforms its object from 'from' to 'to' over 'duration' seconds (after 'delay'),
// frame by frame in Update with Time.deltaTime and the chosen easing, then runs onFinished.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
    }

    /// <summary>The tween whose onFinished delegates are running.</summary>
    public static UITweener current;

    public Method method = Method.Linear;
    public float delay = 0f;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    bool mStarted;
    float mDelayLeft;
    float mFactor;

    /// <summary>Starts (or restarts) a tween of type T on the object.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.mFactor = 0f;
        comp.duration = duration;
        comp.OnBegin();
        comp.enabled = true;
        return comp;
    }

    /// <summary>Called by Begin before the tween runs again.</summary>
    protected virtual void OnBegin() { }

    protected virtual void Update()
    {
        float delta = Time.deltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mDelayLeft = delay;
        }
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= delta;
            if (mDelayLeft > 0f) return;
            delta = -mDelayLeft;   // what is left of this frame after the delay
            mDelayLeft = 0f;
        }

        mFactor += (duration > 0f ? 1f / duration : 1000f) * delta;
        if (duration <= 0f || mFactor >= 1f)
        {
            mFactor = 1f;
            Sample(1f, true);
            enabled = false;
            Finish();
        }
        else
        {
            Sample(mFactor, false);
        }
    }

    /// <summary>Puts the object where the tween is at the given factor (0..1), with easing.</summary>
    public void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        switch (method)
        {
            case Method.EaseIn:
                val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
                break;
            case Method.EaseOut:
                val = Mathf.Sin(0.5f * Mathf.PI * val);
                break;
            case Method.EaseInOut:
                const float pi2 = Mathf.PI * 2f;
                val = val - Mathf.Sin(val * pi2) / pi2;
                break;
        }
        OnUpdate(val, isFinished);
    }

    /// <summary>Applies the eased factor to the object.</summary>
    protected abstract void OnUpdate(float factor, bool isFinished);

    void Finish()
    {
        if (current != null) return;   // NGUI does not nest onFinished calls
        UITweener before = current;
        current = this;
        List<EventDelegate> ran = onFinished;
        onFinished = new List<EventDelegate>();
        EventDelegate.Execute(ran);
        // what was not one-shot stays for the next run (without duplicates)
        foreach (EventDelegate ed in ran)
            if (ed != null && !ed.oneShot) EventDelegate.Add(onFinished, ed, false);
        current = before;
    }
}

/// <summary>What TweenPosition and TweenScale share: a Vector3 value tweened from 'from' to 'to'.</summary>
public abstract class TweenVector3<T> : UITweener where T : TweenVector3<T>
{
    public Vector3 from;
    public Vector3 to;

    /// <summary>The value the tween changes.</summary>
    public abstract Vector3 value { get; set; }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = from * (1f - factor) + to * factor;
    }

    /// <summary>Takes the value from what it is to target over duration seconds.</summary>
    public static T Begin(GameObject go, float duration, Vector3 target)
    {
        T comp = Begin<T>(go, duration);
        comp.from = comp.value;
        comp.to = target;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}

public class TweenPosition : TweenVector3<TweenPosition>
{
    /// <summary>The object's local position.</summary>
    public override Vector3 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }
}

public class TweenScale : TweenVector3<TweenScale>
{
    /// <summary>The object's local scale.</summary>
    public override Vector3 value
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }
}

public class TweenTransform : UITweener
{
    /// <summary>Where to start (null: where the object was when the tween began).</summary>
    public Transform from;
    /// <summary>Where to end: its world position and rotation and its local scale.</summary>
    public Transform to;

    bool mCaptured;
    Vector3 mPos;
    Quaternion mRot;
    Vector3 mScale;

    protected override void OnBegin()
    {
        mCaptured = false;
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (to == null) return;
        Transform t = transform;
        if (!mCaptured)
        {
            mCaptured = true;
            mPos = t.position;
            mRot = t.rotation;
            mScale = t.localScale;
        }
        Vector3 p0 = from != null ? from.position : mPos;
        Quaternion r0 = from != null ? from.rotation : mRot;
        Vector3 s0 = from != null ? from.localScale : mScale;
        t.position = p0 * (1f - factor) + to.position * factor;
        t.localScale = s0 * (1f - factor) + to.localScale * factor;
        t.rotation = Slerp(r0, to.rotation, factor);
    }

    public static TweenTransform Begin(GameObject go, float duration, Transform to)
    {
        return Begin(go, duration, null, to);
    }

    public static TweenTransform Begin(GameObject go, float duration, Transform from, Transform to)
    {
        TweenTransform comp = Begin<TweenTransform>(go, duration);
        comp.from = from;
        comp.to = to;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }

    static Quaternion Slerp(Quaternion a, Quaternion b, float t)
    {
        float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
        if (dot < 0f) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
        float wa, wb;
        if (dot > 0.9995f)
        {
            wa = 1f - t;
            wb = t;
        }
        else
        {
            float theta = (float)Math.Acos(dot);
            float sin = (float)Math.Sin(theta);
            wa = (float)Math.Sin((1f - t) * theta) / sin;
            wb = (float)Math.Sin(t * theta) / sin;
        }
        var q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
        float len = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
        return len > 0f ? new Quaternion(q.x / len, q.y / len, q.z / len, q.w / len) : Quaternion.identity;
    }
}
