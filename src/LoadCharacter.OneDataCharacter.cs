/*
 * Serializable record of a character's name and two sprites, for Unity's inspector.
 */
using UnityEngine;

[System.Serializable]
public class OneDataCharacter{
	public string Name ;
	public Sprite imgSprite;
	public Sprite imgCharacter;
}
