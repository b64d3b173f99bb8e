/*
 * ScriptableObject asset that stores a serialized list of UnlockedPacks entries.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable()]
public class AnimalConfig : ScriptableObject
{
	public List<UnlockedPacks> UnlockedPacks;
}
