/*
 * Settings that VisibilityHandler passes whole to PowerManager.CreateVisibilityImage: the image,
 * its tint, its alpha from 0 to 1, and its fade-out timing.
 */
using System;
using UnityEngine;
namespace Power
{
    [Serializable]
    public class VisibilityActionConfig
    {
        public Sprite Sprite;

        public Color Color;

        [Range(0, 1)]
        public float Alpha;

        public float DelayBeforeFadeOut;

        public float FadeOutDuration;
    }
}
