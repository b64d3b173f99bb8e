// Stands in for UnityEngine's yield instructions, Coroutine and AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    // Yielded like a nested IEnumerator: the coroutine waits while keepWaiting is true.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done, implicitChild;
        internal int resumeFrame;
        internal double resumeTime = double.NegativeInfinity;
        internal AsyncOperation waitOp;
        internal Coroutine waitingOn;
        internal List<Coroutine> waiters;
        internal Coroutine() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_done;
        internal float m_progress;
        internal string sceneName;
        public bool isDone => m_done;
        public float progress => m_progress;
        /// <summary>
        /// A plain stored flag in this stub; in Unity, setting it false holds a scene load at
        /// progress 0.9, with isDone false, until it is set true.
        /// </summary>
        public bool allowSceneActivation { get; set; } = true;
        internal void Complete() { m_done = true; m_progress = 1; }
    }
}
