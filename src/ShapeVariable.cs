/*
 * Pairs a shape with the name and sprite shown for it.
 */
using System;

[Serializable]
public struct ShapeVariable
{
	public ShapeId ShapeId;
	public string Name;
	public UnityEngine.Sprite Shape;
}
