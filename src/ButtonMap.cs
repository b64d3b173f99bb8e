using System;
using UnityEngine;

/// <summary>
/// Pairs a button type with the prefab that shows it.
/// </summary>
[Serializable]
public struct ButtonMap
{
	public ButtonType Type;
	public GameObject ButtonPrefab;
}
