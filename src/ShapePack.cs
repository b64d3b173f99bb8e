/*
 * Asset holding a single serialized list of ShapeVariable entries.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ShapePack : ScriptableObject
{
	public List<ShapeVariable> ShapeVariables;
}
