/*
 * Asset that holds an array of ShapeList entries and nothing else.
 */
using UnityEngine;

[System.Serializable]
public class ShapeConfig : ScriptableObject
{
	public ShapeList[] Shapes;
}
