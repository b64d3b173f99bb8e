using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ColorPack : ScriptableObject
{
	/// <summary>
	/// Serialized asset that holds the colour variables.
	/// </summary>
	public List<ColorVariable> ColorValues;
}
