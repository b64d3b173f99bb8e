// Stands in for LeanTween's static entry points that the game calls: tweens of transforms, colours and alphas, delayed calls, cancel; ticked once a frame by the engine stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static int lastId;
    static bool hooked;

    /// <summary>
    /// Unlike LeanTween, which runs its tweens from the Update of a GameObject it creates in init,
    /// this stub ticks them from Engine.FrameTick, subscribed on first use. It also drops every
    /// tween on Engine.WorldReset.
    /// </summary>
    static void Hook()
    {
        if (hooked) return;
        hooked = true;
        Engine.FrameTick += Tick;
        Engine.WorldReset += () => { foreach (var t in tweens) t.removed = true; tweens.Clear(); };
    }

    static void Tick()
    {
        if (tweens.Count == 0) return;
        float dt = Time.deltaTime;
        // A callback that throws is reported and the other tweens still run this frame.
        foreach (var t in tweens.ToArray())
            try { t.Step(dt); } catch (Exception e) { Engine.Report(e); }
    }

    internal static void Drop(LTDescr t)
    {
        t.removed = true;
        tweens.Remove(t);
    }

    static LTDescr Add(GameObject go, UnityEngine.Object target, float time, Func<Action<float>> init)
    {
        Hook();
        // As in the engine, an object that is null or destroyed can't be reached (delayed calls have none).
        if (init != null && target == null) throw new NullReferenceException("LeanTween: the object to tween is null or destroyed");
        var t = new LTDescr { id = ++lastId, gameObject = go, target = target, duration = time, init = init };
        tweens.Add(t);
        return t;
    }

    static float F(float a, float b, float r) { return a + (b - a) * r; }
    static Vector3 V(Vector3 a, Vector3 b, float r) { return new Vector3(F(a.x, b.x, r), F(a.y, b.y, r), F(a.z, b.z, r)); }

    // Position, scale and rotation: each reads its start value when the tween starts.
    static LTDescr Vec(GameObject go, float time, Vector3 to, Func<Transform, Vector3> get, Action<Transform, Vector3> set)
    {
        return Add(go, go, time, () =>
        {
            var tr = go.transform;
            var a = get(tr);
            return r => set(tr, V(a, to, r));
        });
    }

    static LTDescr Axis(GameObject go, float time, float to, int axis, Func<Transform, Vector3> get, Action<Transform, Vector3> set)
    {
        return Add(go, go, time, () =>
        {
            var tr = go.transform;
            float a = Get(get(tr), axis);
            return r => set(tr, Set(get(tr), axis, F(a, to, r)));
        });
    }

    static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
    static Vector3 Set(Vector3 v, int axis, float f) { if (axis == 0) v.x = f; else if (axis == 1) v.y = f; else v.z = f; return v; }

    static Vector3 Pos(Transform t) { return t.position; }
    static void Pos(Transform t, Vector3 v) { t.position = v; }
    static Vector3 LPos(Transform t) { return t.localPosition; }
    static void LPos(Transform t, Vector3 v) { t.localPosition = v; }
    static Vector3 Scl(Transform t) { return t.localScale; }
    static void Scl(Transform t, Vector3 v) { t.localScale = v; }
    static Vector3 Eul(Transform t) { return t.eulerAngles; }
    static void Eul(Transform t, Vector3 v) { t.eulerAngles = v; }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time) { return Vec(gameObject, time, to, Pos, Pos); }
    public static LTDescr moveX(GameObject gameObject, float to, float time) { return Axis(gameObject, time, to, 0, Pos, Pos); }
    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) { return Vec(gameObject, time, to, LPos, LPos); }
    public static LTDescr moveLocalX(GameObject gameObject, float to, float time) { return Axis(gameObject, time, to, 0, LPos, LPos); }
    public static LTDescr moveLocalY(GameObject gameObject, float to, float time) { return Axis(gameObject, time, to, 1, LPos, LPos); }
    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) { return Vec(gameObject, time, to, Scl, Scl); }
    public static LTDescr scaleX(GameObject gameObject, float to, float time) { return Axis(gameObject, time, to, 0, Scl, Scl); }
    public static LTDescr scaleY(GameObject gameObject, float to, float time) { return Axis(gameObject, time, to, 1, Scl, Scl); }
    public static LTDescr rotate(GameObject gameObject, Vector3 to, float time) { return Vec(gameObject, time, to, Eul, Eul); }
    public static LTDescr rotateZ(GameObject gameObject, float to, float time) { return Axis(gameObject, time, to, 2, Eul, Eul); }

    // A RectTransform moves by its anchored position.
    public static LTDescr move(RectTransform rect, Vector3 to, float time)
    {
        return Add(rect.gameObject, rect, time, () =>
        {
            Vector3 a = rect.anchoredPosition;
            return r => rect.anchoredPosition = V(a, to, r);
        });
    }

    public static LTDescr move(GameObject gameObject, LTBezierPath path, float time)
    {
        return Add(gameObject, gameObject, time, () =>
        {
            var tr = gameObject.transform;
            return r => tr.position = path.point(r);
        });
    }

    // Turns by degrees about a local axis, from the rotation at the start.
    public static LTDescr rotateAroundLocal(GameObject gameObject, Vector3 axis, float add, float time)
    {
        return Add(gameObject, gameObject, time, () =>
        {
            var tr = gameObject.transform;
            var a = tr.localRotation;
            return r => tr.localRotation = a * Quaternion.AngleAxis(add * r, axis);
        });
    }

    public static LTDescr alphaCanvas(CanvasGroup canvasGroup, float to, float time)
    {
        return Add(canvasGroup.gameObject, canvasGroup, time, () =>
        {
            float a = canvasGroup.alpha;
            return r => canvasGroup.alpha = F(a, to, r);
        });
    }

    // On a GameObject: the Graphics and SpriteRenderers there and below, else its CanvasGroup.
    public static LTDescr alpha(GameObject gameObject, float to, float time)
    {
        return Add(gameObject, gameObject, time, () =>
        {
            var gs = gameObject.GetComponentsInChildren<Graphic>();
            var ss = gameObject.GetComponentsInChildren<SpriteRenderer>();
            if (gs.Length + ss.Length == 0)
            {
                var cg = gameObject.GetComponent<CanvasGroup>();
                if (cg != null) { float a = cg.alpha; return r => cg.alpha = F(a, to, r); }
            }
            return Tint(gs, ss, new Color(0f, 0f, 0f, to), true);
        });
    }

    public static LTDescr alphaText(RectTransform rect, float to, float time)
    {
        return Add(rect.gameObject, rect, time, () => Tint(new Graphic[] { rect.GetComponent<Text>() }, null, new Color(0f, 0f, 0f, to), true));
    }

    public static LTDescr color(GameObject gameObject, Color to, float time)
    {
        return Add(gameObject, gameObject, time, () => Tint(gameObject.GetComponentsInChildren<Graphic>(), gameObject.GetComponentsInChildren<SpriteRenderer>(), to, false));
    }

    public static LTDescr color(RectTransform rect, Color to, float time)
    {
        return Add(rect.gameObject, rect, time, () => Tint(new Graphic[] { rect.GetComponent<Graphic>() }, null, to, false));
    }

    public static LTDescr colorText(RectTransform rect, Color to, float time)
    {
        return Add(rect.gameObject, rect, time, () => Tint(new Graphic[] { rect.GetComponent<Text>() }, null, to, false));
    }

    static Color Mix(Color a, Color b, float r, bool alphaOnly)
    {
        if (alphaOnly) return new Color(a.r, a.g, a.b, F(a.a, b.a, r));
        return new Color(F(a.r, b.r, r), F(a.g, b.g, r), F(a.b, b.b, r), F(a.a, b.a, r));
    }

    static Action<float> Tint(Graphic[] gs, SpriteRenderer[] ss, Color to, bool alphaOnly)
    {
        gs = gs ?? new Graphic[0];
        ss = ss ?? new SpriteRenderer[0];
        var g0 = new Color[gs.Length];
        var s0 = new Color[ss.Length];
        for (int i = 0; i < gs.Length; i++) if (gs[i] != null) g0[i] = gs[i].color;
        for (int i = 0; i < ss.Length; i++) if (ss[i] != null) s0[i] = ss[i].color;
        return r =>
        {
            for (int i = 0; i < gs.Length; i++) if (gs[i] != null) gs[i].color = Mix(g0[i], to, r, alphaOnly);
            for (int i = 0; i < ss.Length; i++) if (ss[i] != null) ss[i].color = Mix(s0[i], to, r, alphaOnly);
        };
    }

    // Calls back after that many seconds of simulated time.
    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        return Add(null, null, delayTime, null).setOnComplete(callback);
    }

    public static bool isTweening(GameObject gameObject) { return tweens.Exists(t => ReferenceEquals(t.gameObject, gameObject) && !t.removed); }

    public static void cancel(GameObject gameObject) { cancel(gameObject, false); }

    public static void cancel(GameObject gameObject, bool callOnComplete)
    {
        Hook();
        if (ReferenceEquals(gameObject, null)) return;
        foreach (var t in tweens.ToArray())
            if (ReferenceEquals(t.gameObject, gameObject) && !t.removed) Stop(t, callOnComplete);
    }

    public static void cancel(int uniqueId) { cancel(uniqueId, false); }

    public static void cancel(int uniqueId, bool callOnComplete)
    {
        Hook();
        foreach (var t in tweens.ToArray())
            if (t.id == uniqueId && !t.removed) Stop(t, callOnComplete);
    }

    static void Stop(LTDescr t, bool callOnComplete)
    {
        Drop(t);
        if (callOnComplete && t.onComplete != null) t.onComplete();
    }
}
