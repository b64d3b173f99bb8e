/*
 * ScriptableObject with a sprite field, a float field and a method that writes three debug log
 * lines.
 */
using UnityEngine;

[System.Serializable()]
public class TestSourceTree : ScriptableObject {
	
	public Sprite Sprite;

	public float Float;

	public void DoStupid()
	{
		Debug.Log("Halo asdas");
		Debug.Log("fuck dsadasdas");
		Debug.Log("fuck 12312312312312321");
	}
}
