/*
 * Inspector settings for the rotate action: spin speed in degrees per second and which axis to
 * spin around.
 */
using System;
using UnityEngine;

namespace Power
{
    [Serializable]
    public class RotateActionConfig : ButtonActionConfig
    {
        [Tooltip("Degree per second")]
        public float Speed;

        public RotateType Type;
    }
}
