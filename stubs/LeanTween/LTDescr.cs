// Stands in for LeanTween's LTDescr (one running tween) and LeanTweenType: the chain setters the game calls and the ease curves it names.
using System;
using UnityEngine;

/// <summary>
/// Unity's LeanTweenType has many more members, such as easeInQuad and easeInOutSine, but only
/// these exist in this stub, so any other curve name fails to compile against it.
/// </summary>
public enum LeanTweenType
{
    notUsed, linear, easeOutQuad, easeOutQuart, easeOutQuint, easeInQuint, easeInOutQuint,
    easeInCirc, easeInBack, easeOutBack, easeInOutBack, easeOutElastic, easeOutBounce
}

public class LTDescr
{
    public int id;

    internal UnityEngine.Object target;        // the object acted on; a destroyed one drops the tween
    internal GameObject gameObject;            // what cancel(GameObject) matches
    internal Func<Action<float>> init;         // reads the start value when the tween starts, returns the setter of the eased ratio
    internal Action<float> apply;
    internal float duration, delay, passed;
    internal bool started, removed, pingPong;
    internal int legs = 1, leg;                // legs < 0: endless; a ping-pong loop is two legs
    internal LeanTweenType ease = LeanTweenType.linear;
    internal Action onComplete, onStart;

    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
    public LTDescr setDelay(float seconds) { delay = seconds; return this; }
    public LTDescr setOnComplete(Action action) { onComplete = action; return this; }
    public LTDescr setOnStart(Action action) { onStart = action; return this; }
    public LTDescr setLoopClamp() { pingPong = false; legs = -1; return this; }
    public LTDescr setLoopCount(int loops) { legs = loops <= 0 ? -1 : (pingPong ? 2 * loops : loops); return this; }
    public LTDescr setLoopPingPong() { return setLoopPingPong(-1); }
    public LTDescr setLoopPingPong(int loops) { pingPong = true; legs = loops <= 0 ? -1 : 2 * loops; return this; }

    const float Eps = 1e-5f;

    // One frame of this tween: wait out the delay, start (read the start value), move, loop, complete.
    internal void Step(float dt)
    {
        if (removed) return;
        if (target is object && target == null) { LeanTween.Drop(this); return; }
        passed += dt;
        if (!started)
        {
            if (passed + Eps < delay) return;
            passed -= delay;
            started = true;
            if (init != null)
                try { apply = init(); } catch { LeanTween.Drop(this); throw; }
            if (onStart != null) onStart();
            if (removed) return;
        }
        float d = duration;
        while (d > 0 && passed + Eps >= d && (legs < 0 || leg + 1 < legs)) { passed -= d; leg++; }
        bool done = d <= 0 || passed + Eps >= d;
        float r = done ? 1f : Math.Max(0f, Math.Min(1f, passed / d));
        if (pingPong && leg % 2 == 1) r = 1f - r;
        if (apply != null) apply(Ease(ease, r));
        if (done)
        {
            LeanTween.Drop(this);
            if (onComplete != null) onComplete();
        }
    }

    internal static float Ease(LeanTweenType type, float t)
    {
        const float s = 1.70158f;
        switch (type)
        {
            case LeanTweenType.easeOutQuad: return -t * (t - 2f);
            case LeanTweenType.easeOutQuart: { float u = 1f - t; return 1f - u * u * u * u; }
            case LeanTweenType.easeOutQuint: { float u = t - 1f; return 1f + u * u * u * u * u; }
            case LeanTweenType.easeInQuint: return t * t * t * t * t;
            case LeanTweenType.easeInOutQuint:
                if (t < 0.5f) return 16f * t * t * t * t * t;
                { float u = t - 1f; return 1f + 16f * u * u * u * u * u; }
            case LeanTweenType.easeInCirc: return 1f - (float)Math.Sqrt(Math.Max(0f, 1f - t * t));
            case LeanTweenType.easeInBack: return t * t * ((s + 1f) * t - s);
            case LeanTweenType.easeOutBack: { float u = t - 1f; return u * u * ((s + 1f) * u + s) + 1f; }
            case LeanTweenType.easeInOutBack:
                {
                    float k = s * 1.525f, u = t * 2f;
                    if (u < 1f) return 0.5f * (u * u * ((k + 1f) * u - k));
                    u -= 2f;
                    return 0.5f * (u * u * ((k + 1f) * u + k) + 2f);
                }
            case LeanTweenType.easeOutElastic:
                if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
                return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * (2 * Math.PI) / 0.3) + 1);
            case LeanTweenType.easeOutBounce:
                if (t < 1f / 2.75f) return 7.5625f * t * t;
                if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
            default: return t;
        }
    }
}
