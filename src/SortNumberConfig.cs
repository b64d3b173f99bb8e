using UnityEngine;

/// <summary>
/// Asset holding the highest number the sort games may draw, one entry per level.
/// </summary>
[System.Serializable]
public class SortNumberConfig : ScriptableObject
{
	public int[] NumCeiling;
}
