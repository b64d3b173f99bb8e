// Stands in for Unity's player loop (stand-in only): frames, lifecycle messages, coroutines, invokes, destruction, scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Engine
    {
        /// <summary>Exceptions thrown by game code inside the loop (also logged); the host fails when non-empty.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        /// <summary>Raised once per frame after LateUpdate (tween libraries tick here).</summary>
        public static event Action FrameTick;
        /// <summary>Raised once per frame after Start and before Update, where the event system takes input (the host's taps).</summary>
        public static event Action InputTick;
        /// <summary>The pointer (mouse button 0, or a finger) is pressed or released at that screen position (pixels from the
        /// bottom left) from the next frame on, as Input reads it.</summary>
        public static void Pointer(bool pressed, Vector3 screenPosition) => Input.Set(pressed, screenPosition);
        /// <summary>Raised by Reset after the world is cleared (libraries clear their state).</summary>
        public static event Action WorldReset;
        /// <summary>
        /// Each frame lasts this fixed simulated time, whereas Unity's frame length follows real
        /// elapsed time and the actual frame rate.
        /// </summary>
        public const float FrameSeconds = 1f / 30f;

        static readonly List<GameObject> gameObjects = new List<GameObject>();
        static readonly List<ScriptableObject> scriptableObjects = new List<ScriptableObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, double>> pendingDestroys = new List<KeyValuePair<Object, double>>();
        static readonly List<Component> deferred = new List<Component>();
        static int deferDepth;
        static bool inFrame;

        class Invocation { public MonoBehaviour owner; public string name; public double at; public float repeat; }

        internal static void Register(GameObject go) => gameObjects.Add(go);
        internal static IEnumerable<GameObject> LiveObjects() => gameObjects.Where(g => !g.destroyed).ToArray();
        internal static IEnumerable<Object> FindObjects(Type type)
        {
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return scriptableObjects.Where(s => !s.destroyed && type.IsInstanceOfType(s)).ToArray();
            if (type == typeof(GameObject)) return LiveObjects().Where(g => g.activeInHierarchy).ToArray();
            return LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.Where(c => !c.destroyed && type.IsInstanceOfType(c))).ToArray();
        }
        internal static ScriptableObject NewScriptableObject(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.m_name = "";
            scriptableObjects.Add(so);
            return so;
        }

        // ---- calling game methods ----
        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>The most derived instance method of that name with that many parameters (-1: any), private ones included.</summary>
        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            var key = (type, name, paramCount);
            if (methodCache.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && t != typeof(Object) && m == null; t = t.BaseType)
                m = t.GetMethods(AnyInstance).FirstOrDefault(x => x.Name == name && !x.IsGenericMethodDefinition && (paramCount < 0 || x.GetParameters().Length == paramCount));
            return methodCache[key] = m;
        }
        internal static object DefaultOf(Type t) => t.IsValueType ? Activator.CreateInstance(t) : null;

        /// <summary>Logs an exception thrown by game code and records it in Exceptions (for libraries' callbacks too).</summary>
        public static void Report(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogException(e);
        }

        /// <summary>Calls a message method (no parameter) if the object's type has one; IEnumerator results start as coroutines.</summary>
        internal static void CallMessage(Object target, string name)
        {
            var m = FindMethod(target.GetType(), name, 0);
            if (m != null) Invoke(target, m, null);
        }
        static void Invoke(Object target, MethodInfo m, object[] args)
        {
            try
            {
                var r = m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
                // Any message method that returns IEnumerator is started as a coroutine here,
                // including Awake, OnEnable and Update, whereas Unity runs only some messages,
                // such as Start, as coroutines.
                if (r is IEnumerator e && target is MonoBehaviour mb) StartCoroutine(mb, e, null);
            }
            catch (Exception e) { Report(e); }
        }

        internal static void SendMessage(GameObject[] targets, string name, object value, SendMessageOptions options)
        {
            bool received = false;
            // As the engine does, an inactive object gets no message.
            foreach (var g in targets.Where(t => t.activeInHierarchy))
                foreach (var c in g.components.ToArray())
                {
                    if (c.destroyed || !(c is MonoBehaviour)) continue;
                    var m = FindMethod(c.GetType(), name, 1);
                    if (m != null && (value == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
                        Invoke(c, m, new[] { value ?? DefaultOf(m.GetParameters()[0].ParameterType) });
                    else if ((m = FindMethod(c.GetType(), name, 0)) != null) Invoke(c, m, null);
                    else continue;
                    received = true;
                }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError($"SendMessage {name} has no receiver!");
        }

        // ---- lifecycle ----
        internal static void ComponentAdded(Component c)
        {
            if (deferDepth > 0) deferred.Add(c);
            else if (c.go.activeInHierarchy) Awaken(c);
        }
        static void Awaken(Component c)
        {
            if (c.awoken || c.destroyed) return;
            c.awoken = true;
            CallMessage(c, "Awake");
            if (!c.destroyed && c.IsEnabled && c.go.activeInHierarchy && !c.enabledCalled) { c.enabledCalled = true; CallMessage(c, "OnEnable"); }
        }
        internal static void BeginDefer() => deferDepth++;
        internal static void EndDefer()
        {
            if (--deferDepth > 0) return;
            while (deferred.Count > 0)
            {
                var list = deferred.ToArray();
                deferred.Clear();
                foreach (var c in list)
                    if (!c.destroyed && c.go.activeInHierarchy)
                    {
                        if (!c.awoken) Awaken(c);
                        else if (c.IsEnabled && !c.enabledCalled) { c.enabledCalled = true; CallMessage(c, "OnEnable"); }
                    }
            }
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            if (now) Activate(go); else Deactivate(go, true);
        }
        static void Activate(GameObject g)
        {
            if (!g.m_active) return;
            foreach (var c in g.components.ToArray())
            {
                if (c.destroyed || !g.activeInHierarchy) continue;
                if (deferDepth > 0) deferred.Add(c);
                else if (!c.awoken) Awaken(c);
                else if (c.IsEnabled && !c.enabledCalled) { c.enabledCalled = true; CallMessage(c, "OnEnable"); }
            }
            foreach (var child in g.transform.children.ToArray()) Activate(child.go);
        }
        static void Deactivate(GameObject g, bool root)
        {
            if (!g.m_active && !root) return;
            foreach (var c in g.components.ToArray())
            {
                if (c is MonoBehaviour mb) StopCoroutines(co => co.owner == mb);
                if (c.enabledCalled) { c.enabledCalled = false; CallMessage(c, "OnDisable"); }
            }
            foreach (var child in g.transform.children.ToArray()) Deactivate(child.go, false);
        }
        internal static void EnabledChanged(Behaviour b)
        {
            if (b.go == null || !b.awoken || b.destroyed || !b.go.activeInHierarchy) return;
            if (b.enabled && !b.enabledCalled) { b.enabledCalled = true; CallMessage(b, "OnEnable"); }
            else if (!b.enabled && b.enabledCalled) { b.enabledCalled = false; CallMessage(b, "OnDisable"); }
        }

        // ---- destruction ----
        internal static void ScheduleDestroy(Object o, float t) => pendingDestroys.Add(new KeyValuePair<Object, double>(o, Time.s_time + t));
        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                var all = go.SelfAndDescendants(true).ToArray();
                foreach (var g in all)
                    foreach (var c in g.components.ToArray())
                        if (c.enabledCalled) { c.enabledCalled = false; CallMessage(c, "OnDisable"); }
                foreach (var g in all)
                    foreach (var c in g.components.ToArray())
                        if (c.awoken && !c.destroyed) CallMessage(c, "OnDestroy");
                go.transform.m_parent?.children.Remove(go.transform);
                go.transform.m_parent = null;
                foreach (var g in all)
                {
                    foreach (var c in g.components) Forget(c);
                    g.destroyed = true;
                }
            }
            else if (o is Component c)
            {
                if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
                if (c.enabledCalled) { c.enabledCalled = false; CallMessage(c, "OnDisable"); }
                if (c.awoken) CallMessage(c, "OnDestroy");
                c.go.components.Remove(c);
                Forget(c);
            }
            else
            {
                if (o is ScriptableObject) { CallMessage(o, "OnDisable"); CallMessage(o, "OnDestroy"); }
                o.destroyed = true;
            }
        }
        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb) { StopCoroutines(co => co.owner == mb); CancelInvokes(mb, null); }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (owner.go == null || !owner.go.activeInHierarchy || owner.destroyed)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                return null;
            }
            if (routine == null) throw new NullReferenceException("routine is null");
            var co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(co);
            Advance(co);
            return co;
        }
        static void Advance(Coroutine co)
        {
            if (co.done) return;
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (co.done) return;
            if (!more) { Finish(co); return; }
            var y = co.routine.Current;
            co.waitOp = null; co.resumeTime = double.NegativeInfinity;
            co.resumeFrame = Time.frameCount + 1;
            switch (y)
            {
                case WaitForSeconds w: co.resumeTime = Time.s_time + w.m_Seconds; break;
                case AsyncOperation op: co.waitOp = op; break;
                case Coroutine child: WaitOn(co, child); break;
                case IEnumerator nested:
                    var c = new Coroutine { owner = co.owner, routine = nested, implicitChild = true };
                    coroutines.Add(c);
                    Advance(c);
                    WaitOn(co, c);
                    break;
            }
        }
        static void WaitOn(Coroutine co, Coroutine child)
        {
            if (child.done) return;
            co.waitingOn = child;
            (child.waiters ?? (child.waiters = new List<Coroutine>())).Add(co);
        }
        static void Finish(Coroutine co)
        {
            co.done = true;
            if (co.waiters == null) return;
            foreach (var w in co.waiters.ToArray())
                if (!w.done && w.waitingOn == co) { w.waitingOn = null; Advance(w); }
        }
        internal static void StopCoroutines(Func<Coroutine, bool> which)
        {
            foreach (var co in coroutines.ToArray())
                if (!co.done && which(co)) Stop(co);
        }
        static void Stop(Coroutine co)
        {
            co.done = true;
            if (co.waitingOn != null && co.waitingOn.implicitChild) Stop(co.waitingOn);
        }
        static bool Ready(Coroutine co) =>
            !co.done && co.waitingOn == null && Time.frameCount >= co.resumeFrame
            && Time.s_time >= co.resumeTime - 1e-6 && (co.waitOp == null || co.waitOp.isDone);

        // ---- invokes ----
        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float repeat) =>
            invokes.Add(new Invocation { owner = owner, name = name, at = Time.s_time + time, repeat = repeat });
        internal static void CancelInvokes(MonoBehaviour owner, string name) => invokes.RemoveAll(i => i.owner == owner && (name == null || i.name == name));
        internal static bool IsInvoking(MonoBehaviour owner, string name) => invokes.Any(i => i.owner == owner && (name == null || i.name == name));

        // ---- the frame ----
        static IEnumerable<Component> LiveComponents()
        {
            foreach (var g in gameObjects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                foreach (var c in g.components.ToArray())
                    if (!c.destroyed && c.awoken && c.IsEnabled && c.go.activeInHierarchy) yield return c;
            }
        }
        static void CallOnLive(string name, bool onlyStarted)
        {
            foreach (var c in LiveComponents())
            {
                if (onlyStarted && !c.started) continue;
                var m = FindMethod(c.GetType(), name, 0);
                if (m != null) Invoke(c, m, null);
            }
        }

        /// <summary>Runs one frame of 1/30 s (scaled by Time.timeScale).</summary>
        public static void Step()
        {
            inFrame = true;
            Time.Advance();
            Input.NewFrame();
            foreach (var c in LiveComponents())
                if (!c.started) { c.started = true; CallMessage(c, "Start"); }
            try { InputTick?.Invoke(); } catch (Exception e) { Report(e); }
            // FixedUpdate runs exactly once per frame here, just before Update, whereas Unity runs
            // it zero or more times per frame, once for each fixed step of Time.fixedDeltaTime
            // that has come due.
            CallOnLive("FixedUpdate", true);
            CallOnLive("Update", true);

            foreach (var co in coroutines.ToArray())
                if (Ready(co)) Advance(co);
            foreach (var inv in invokes.ToArray())
            {
                if (inv.at > Time.s_time + 1e-6 || !invokes.Contains(inv)) continue;
                if (inv.repeat > 0) inv.at += inv.repeat; else invokes.Remove(inv);
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                var m = FindMethod(inv.owner.GetType(), inv.name, 0);
                if (m == null) Debug.LogError($"Trying to Invoke method: {inv.owner.GetType().Name}.{inv.name} couldn't be called.");
                else Invoke(inv.owner, m, null);
            }

            CallOnLive("LateUpdate", true);
            try { FrameTick?.Invoke(); } catch (Exception e) { Report(e); }

            foreach (var d in pendingDestroys.ToArray())
                if (d.Value <= Time.s_time + 1e-6) { pendingDestroys.Remove(d); DestroyNow(d.Key); }
            SceneEndOfFrame();
            coroutines.RemoveAll(c => c.done);
            gameObjects.RemoveAll(g => g.destroyed);
            scriptableObjects.RemoveAll(s => s.destroyed);
            inFrame = false;
        }

        /// <summary>Steps until that many (unscaled) simulated seconds have passed.</summary>
        public static void Run(float seconds)
        {
            double end = Time.s_unscaledTime + seconds - 1e-6;
            while (Time.s_unscaledTime < end) Step();
        }

        /// <summary>Steps until cond() holds (checked before each frame) or maxSeconds passed; returns cond().</summary>
        public static bool RunUntil(Func<bool> cond, float maxSeconds)
        {
            double end = Time.s_unscaledTime + maxSeconds - 1e-6;
            while (!cond())
            {
                if (Time.s_unscaledTime >= end) return false;
                Step();
            }
            return true;
        }

        /// <summary>Destroys every object (DontDestroyOnLoad ones too), clears coroutines, invokes and ArrayCounts (FillDepth back to 5), time back to 0, the pointer up,
        /// PlayerPrefs re-read on next use, Exceptions cleared; then raises WorldReset. Random is not reseeded.</summary>
        public static void Reset()
        {
            deferDepth = 0; deferred.Clear();
            foreach (var g in gameObjects.ToArray())
                if (!g.destroyed && g.transform.parent == null) DestroyNow(g);
            foreach (var s in scriptableObjects.ToArray()) DestroyNow(s);
            gameObjects.Clear(); scriptableObjects.Clear(); coroutines.Clear(); invokes.Clear(); pendingDestroys.Clear();
            assets.Clear();
            ArrayCounts.Clear();
            FillDepth = 5;
            ResetScenes();
            Time.ResetClock();
            Input.Reset();
            inFrame = false;
            PlayerPrefs.Reload();
            Exceptions.Clear();
            WorldReset?.Invoke();
        }
    }
}
