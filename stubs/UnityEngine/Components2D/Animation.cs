// Stands in for UnityEngine's Animator and AnimationClip: the Animator keeps the state played and the triggers set; nothing animates.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        /// <summary>Seconds; a blank clip has none.</summary>
        public float length { get; set; }
    }

    public class Animator : Behaviour
    {
        readonly HashSet<string> triggers = new HashSet<string>();

        /// <summary>The state name last given to Play.</summary>
        public string currentState { get; private set; }

        public void Play(string stateName) { currentState = stateName; }
        public void SetTrigger(string name) { triggers.Add(name); }
        public void ResetTrigger(string name) { triggers.Remove(name); }
    }
}
