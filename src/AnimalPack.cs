using UnityEngine;

/// <summary>
/// Animal pack asset referenced by the sort-the-animal factories; none of them reads a value from
/// it.
/// </summary>
[System.Serializable]
public class AnimalPack : ScriptableObject
{
}
