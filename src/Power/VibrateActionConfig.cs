/*
 * Inspector settings for the vibrate action: how fast buttons move, which kind of shake to use,
 * and how far they swing to each side horizontally or vertically.
 */
using System;
using UnityEngine;

namespace Power
{
    [Serializable]
    public class VibrateActionConfig : ButtonActionConfig
    {
        [Header("Vibrate Config")]
        [Tooltip("pixcel per second")]
        public float Speed;

        public VibrateType Type;

        [Tooltip("Horizontal max distance in pixcel")]
        public float HorizontalDistance;

        [Tooltip("Vertical max distance in pixcel")]
        public float VerticalDistance;
    }
}
