using UnityEngine;

/// <summary>
/// Asset holding the general tuning values, one entry per level.
/// </summary>
[System.Serializable]
public class GeneralConfig : ScriptableObject
{
	/// <summary>
	/// Indexed by GameData.Instance.Level, so it needs an entry for every level from 0 to 24.
	/// </summary>
	public GeneralVariable[] GeneralVariables;
}
