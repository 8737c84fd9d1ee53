// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenScale): Begin adds or reuses the
// component, which moves the transform from its current value to the target over the duration.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
    public enum Style { Once, Loop, PingPong }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
    public float delay = 0f;
    public float duration = 1f;

    bool mStarted;
    float mWaited, mDuration, mAmountPerDelta = 1000f, mFactor;

    float amountPerDelta
    {
        get
        {
            if (duration == 0f) return 1000f;
            if (mDuration != duration)
            {
                mDuration = duration;
                mAmountPerDelta = MathF.Abs(1f / duration) * (mAmountPerDelta < 0f ? -1f : 1f);
            }
            return mAmountPerDelta;
        }
    }

    // Called by the engine by name; NGUI samples once at Start.
    protected void Start() { Update(); }

    protected void Update()
    {
        if (!enabled) return;
        float delta = Time.deltaTime;
        if (!mStarted) { delta = 0f; mStarted = true; mWaited = 0f; }
        mWaited += delta;
        if (mWaited < delay) return;

        mFactor += amountPerDelta * delta;
        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= MathF.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - MathF.Floor(mFactor));
                mAmountPerDelta = -mAmountPerDelta;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= MathF.Floor(mFactor);
                mAmountPerDelta = -mAmountPerDelta;
            }
        }

        if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Clamp01(mFactor);
            Sample(mFactor);
            enabled = false;
        }
        else Sample(mFactor);
    }

    void Sample(float factor)
    {
        float val = Clamp01(factor);
        float pi2 = MathF.PI * 2f;
        switch (method)
        {
            case Method.EaseIn: val = 1f - MathF.Sin(0.5f * MathF.PI * (1f - val)); break;
            case Method.EaseOut: val = MathF.Sin(0.5f * MathF.PI * val); break;
            case Method.EaseInOut: val = val - MathF.Sin(val * pi2) / pi2; break;
            case Method.BounceIn: val = Bounce(val); break;
            case Method.BounceOut: val = 1f - Bounce(1f - val); break;
        }
        OnUpdate(animationCurve != null ? animationCurve.Evaluate(val) : val);
    }

    internal static float Clamp01(float v) { return v < 0f ? 0f : v > 1f ? 1f : v; }

    static float Bounce(float val)
    {
        if (val < 0.363636f) return 7.5685f * val * val;
        if (val < 0.727272f) { val -= 0.545454f; return 7.5625f * val * val + 0.75f; }
        if (val < 0.90909f) { val -= 0.818181f; return 7.5625f * val * val + 0.9375f; }
        val -= 0.9545454f; return 7.5625f * val * val + 0.984375f;
    }

    protected abstract void OnUpdate(float factor);

    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mAmountPerDelta = MathF.Abs(comp.amountPerDelta);
        comp.style = Style.Once;
        comp.animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
        comp.enabled = true;
        return comp;
    }

    protected static void Finish(UITweener comp, float duration)
    {
        if (duration > 0f) return;
        comp.Sample(1f);
        comp.enabled = false;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

    protected override void OnUpdate(float factor) { value = from * (1f - factor) + to * factor; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = comp.value;
        comp.to = pos;
        Finish(comp, duration);
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;

    public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

    protected override void OnUpdate(float factor) { value = from * (1f - factor) + to * factor; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = comp.value;
        comp.to = scale;
        Finish(comp, duration);
        return comp;
    }
}
