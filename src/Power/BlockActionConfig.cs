/*
 * Serializable settings: a sprite, its size, an instance count and an overlap flag.
 */
using System;
using UnityEngine;

namespace Power
{
    [Serializable]
    public class BlockActionConfig
    {
	    public Sprite Sprite;
	    public Vector2 Size;
		public int NumberInstance;
		public bool IsOverlap;
    }
}
