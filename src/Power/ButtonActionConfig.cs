/*
 * Serializable Inspector settings for a button power: a minimum and maximum effect and the seconds
 * between attacks.
 */
using System;
using UnityEngine;

namespace Power
{
    [Serializable]
    public class ButtonActionConfig
    {
        [Header("Button Config")]
        [Tooltip("Min button effect")]
        public int Min;
        [Tooltip("Max button effect")]
        public int Max;
        [Tooltip("Duration between each attack in second")]
        public float DurationPerAttack;
    }
}
