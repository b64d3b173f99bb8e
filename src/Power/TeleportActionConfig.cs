/*
 * Inspector settings for the teleport action: seconds for a chosen button to shrink away and
 * seconds for it to grow back.
 */
using System;
using UnityEngine;

namespace Power
{
    [Serializable]
    public class TeleportActionConfig : ButtonActionConfig
    {
        [Header("Teleport Config")]
        [Tooltip("Fade out time in second")]
        public float FadeOutTime;

        [Tooltip("Fade out time in second")]
        public float FadeInTime;
    }
}
