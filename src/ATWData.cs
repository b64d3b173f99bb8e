using UnityEngine;

/// <summary>
/// Asset holding every country; a player's IndexFlag indexes this array.
/// </summary>
[System.Serializable]
public class ATWData : ScriptableObject
{
	public Country[] Country;
}
