/*
 * On start, gives each Brains transform a random scale from 0.5 to 0.8 and a random whole-degree
 * rotation from 0 to 179.
 */
using UnityEngine;

public class BrainPattern : MonoBehaviour 
{
	public Transform[] Brains;
	void Start () 
	{
		foreach (var brain in Brains)
		{
			float scale = Random.Range(0.5f, 0.8f);
			brain.localScale = new Vector2(scale, scale);
			float angle = (int)(Random.Range(0, 180));
			brain.localEulerAngles = new Vector3(0f, 0f, angle);
		}
	}
}
