using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public class OneDataCharacter{
	public string Name ;
	public Sprite imgSprite;
	public Sprite imgCharacter;
}

/// <summary>
/// Asset grouping a power package with the list of characters, each with name and sprites.
/// </summary>
public class LoadCharacter : ScriptableObject{
	public string FileName ;
	public PowerPackage PowerPackage;
	public List<OneDataCharacter> ListCharacter ;
}
