using UnityEngine;

/// <summary>
/// Asset holding the guess-word scroll settings, one entry per level.
/// </summary>
[System.Serializable]
public class GWConfig : ScriptableObject
{
	public GWConfigVar[] GWConfigVar;
}
