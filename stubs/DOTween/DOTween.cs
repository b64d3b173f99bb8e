// Stands in for DOTween (DG.Tweening) as the game calls it: DOText, DOLocalPath, DOPlay and the chain setters, ticked once a frame by the engine stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Unset, Linear, OutQuad }
    public enum ScrambleMode { None, Numerals }
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Ignore, Full3D }

    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal UnityEngine.Object target;        // a destroyed target drops the tween
        internal Func<Action<float>> init;         // reads the start value when the tween first plays
        internal Action<float> apply;
        internal float duration, elapsed;
        internal Ease ease = Ease.Unset;           // unset eases out (quad), as the library's default
        internal bool autoKill = true, paused, started, killed;
        internal TweenCallback onComplete;

        const float Eps = 1e-5f;

        internal void Step(float dt)
        {
            if (killed || paused) return;
            if (target is object && target == null) { Runner.Kill(this); return; }
            if (!started)
            {
                started = true;
                try { apply = init(); } catch { Runner.Kill(this); throw; }
            }
            elapsed += dt;
            bool done = duration <= 0f || elapsed + Eps >= duration;
            float r = done ? 1f : elapsed / duration;
            apply(ease == Ease.Linear ? r : -r * (r - 2f));
            if (done)
            {
                // A finished tween can't be replayed by anything the game calls, so it leaves the
                // list whether or not it auto-kills.
                Runner.Kill(this);
                if (onComplete != null) onComplete();
            }
        }
    }

    public class Tweener : Tween { }

    static class Runner
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static bool hooked;

        internal static Tweener Add(UnityEngine.Object target, float duration, Func<Action<float>> init)
        {
            if (!hooked)
            {
                hooked = true;
                Engine.FrameTick += () =>
                {
                    if (tweens.Count == 0) return;
                    float dt = Time.deltaTime;
                    foreach (var t in tweens.ToArray())
                        try { t.Step(dt); } catch (Exception e) { Engine.Report(e); }
                };
                Engine.WorldReset += () => { foreach (var t in tweens) t.killed = true; tweens.Clear(); };
            }
            if (target == null) throw new NullReferenceException("DOTween: the target is null or destroyed");
            var tw = new Tweener { target = target, duration = duration, init = init };
            tweens.Add(tw);
            return tw;
        }

        internal static void Kill(Tween t)
        {
            t.killed = true;
            tweens.Remove(t);
        }
    }

    public static class ShortcutExtensions
    {
        // Reveals the new text from the left over the duration; the old text's tail stays visible
        // past the revealed part until it is covered (no scrambled placeholder characters).
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            endValue = endValue ?? "";
            return Runner.Add(target, duration, () =>
            {
                string start = target.text ?? "";
                return r =>
                {
                    int n = r >= 1f ? endValue.Length : Math.Min(endValue.Length, (int)(endValue.Length * r));
                    target.text = endValue.Substring(0, n) + (start.Length > n ? start.Substring(n) : "");
                };
            });
        }

        // Moves the local position from where it is through the points at an even speed (straight segments).
        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            return Runner.Add(target, duration, () =>
            {
                var pts = new List<Vector3> { target.localPosition };
                pts.AddRange(path);
                var acc = new float[pts.Count];
                for (int i = 1; i < pts.Count; i++)
                {
                    Vector3 a = pts[i - 1], b = pts[i];
                    acc[i] = acc[i - 1] + (float)Math.Sqrt((b.x - a.x) * (b.x - a.x) + (b.y - a.y) * (b.y - a.y) + (b.z - a.z) * (b.z - a.z));
                }
                float total = acc[pts.Count - 1];
                return r =>
                {
                    float d = r * total;
                    int i = 1;
                    while (i < pts.Count - 1 && acc[i] < d) i++;
                    if (i >= pts.Count) { target.localPosition = pts[0]; return; }
                    float seg = acc[i] - acc[i - 1], k = seg > 0f ? (d - acc[i - 1]) / seg : 1f;
                    Vector3 p = pts[i - 1], q = pts[i];
                    target.localPosition = new Vector3(p.x + (q.x - p.x) * k, p.y + (q.y - p.y) * k, p.z + (q.z - p.z) * k);
                };
            });
        }

        // Plays the paused tweens of that target; returns how many.
        public static int DOPlay(this Component target)
        {
            int n = 0;
            foreach (var t in Runner.tweens)
                if (ReferenceEquals(t.target, target) && t.paused) { t.paused = false; n++; }
            return n;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T Pause<T>(this T t) where T : Tween { t.paused = true; return t; }
    }
}
