// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenScale): Begin adds or reuses the
// component, which moves the transform from its current value to the target over the duration,
// after the delay, shaped by the method and the animation curve (once, or back and forth).
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, BounceIn }
    public enum Style { Once, PingPong }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
    public float delay = 0f;
    public float duration = 1f;

    float elapsed;

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        float t = duration <= 0f ? 1f : (elapsed - delay) / duration;
        // PingPong goes back and forth for ever; Once stops at the end.
        t = style == Style.PingPong ? 1f - Math.Abs(t % 2f - 1f) : Math.Min(t, 1f);
        // BounceIn: bounces off the start before heading to the end.
        if (method == Method.BounceIn) t = 1f - Bounce(1f - t);
        OnUpdate(animationCurve.Evaluate(t));
        if (style == Style.Once && elapsed - delay >= duration) enabled = false;
    }

    // A ball dropped on the end, bouncing three times with falling heights.
    static float Bounce(float t)
    {
        if (t < 4f / 11f) return 121f / 16f * t * t;
        if (t < 8f / 11f) { t -= 6f / 11f; return 121f / 16f * t * t + 0.75f; }
        if (t < 10f / 11f) { t -= 9f / 11f; return 121f / 16f * t * t + 0.9375f; }
        t -= 21f / 22f;
        return 121f / 16f * t * t + 0.984375f;
    }

    protected abstract void OnUpdate(float factor);

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>() ?? go.AddComponent<T>();
        comp.elapsed = 0f;
        comp.duration = duration;
        comp.enabled = true;
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void OnUpdate(float factor) { transform.localPosition = from * (1f - factor) + to * factor; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = go.transform.localPosition;
        comp.to = pos;
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;

    protected override void OnUpdate(float factor) { transform.localScale = from * (1f - factor) + to * factor; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = go.transform.localScale;
        comp.to = scale;
        return comp;
    }
}
