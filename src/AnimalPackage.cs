using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Asset holding every animal, with lookups by name and by unlocked packs.
/// </summary>
[System.Serializable]
public class AnimalPackage : ScriptableObject
{
	public List<AnimalSpecificity> param;

	/// <summary>
	/// First animal with that name, or null when no animal has it.
	/// </summary>
	public AnimalSpecificity GetAnimalByName(string name)
	{
		foreach (AnimalSpecificity animal in param)
		{
			if (animal.Name == name)
			{
				return animal;
			}
		}
		return null;
	}

	/// <summary>
	/// Animals whose pack is one of the unlocked packs, in package order.
	/// </summary>
	public List<AnimalSpecificity> GetAnimalsInPack(UnlockedPacks unlockedPacks)
	{
		List<AnimalSpecificity> result = new List<AnimalSpecificity>();
		foreach (AnimalSpecificity animal in param)
		{
			if (unlockedPacks.Packs.Contains(animal.Pack))
			{
				result.Add(animal);
			}
		}
		return result;
	}

	/// <summary>
	/// True when the named animal is of the given type; an unknown name is never a match.
	/// </summary>
	public bool IsMathType(string name, string type)
	{
		AnimalSpecificity animal = GetAnimalByName(name);
		return animal != null && animal.Type == type;
	}
}
