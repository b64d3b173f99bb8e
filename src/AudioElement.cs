using System;
using UnityEngine;

/// <summary>
/// Pairs an audio id with its clip.
/// </summary>
[Serializable]
public struct AudioElement
{
	public AudioId Id;
	public AudioClip AudioClip;
}
