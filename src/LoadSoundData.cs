/*
 * Asset pairing a file name with a list of audio clips.
 */
using System.Collections.Generic;
using UnityEngine;


public class LoadSoundData : ScriptableObject
{
	public string FileName;
	public List<AudioClip> ListSoundData;
}
