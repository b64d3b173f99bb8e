/*
 * Inspector settings for the shuffle action, adding the speed used to time each button's move.
 */
using System;
using UnityEngine;

namespace Power
{
    [Serializable]
    public class ShuffleActionConfig : ButtonActionConfig
    {
        [Header("Shuffle Config")]
        [Tooltip("Pixcel per second")]
        public float Speed;
    }
}
