/*
 * ScriptableObject asset holding the AudioElement array that AudioManager searches by Id.
 */
using UnityEngine;

[System.Serializable()]
public class AudioPackage : ScriptableObject
{
	public AudioElement[] AudioElements;
}
