using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Makes the animal true-or-false questions of a level from the animals of its unlocked packs: a
/// claim about the animal's type that is right about half the time.
/// </summary>
[System.Serializable]
public class AnimalQuiz : ScriptableObject
{
	public AnimalPackage AnimalPackage;
	public AnimalConfig AnimalConfig;

	public AnimalQuizData CreateAAnimalQuiz(int level)
	{
		return CreateAAnimalQuiz(level, string.Empty, string.Empty);
	}

	/// <summary>
	/// Excludes the given name and nature, so consecutive questions differ in both when the unlocked
	/// animals allow it.
	/// </summary>
	public AnimalQuizData CreateAAnimalQuiz(int level, string exceptedName, string exceptedNature)
	{
		// Animals without a known type ("Others" or empty) cannot be asked about.
		List<AnimalSpecificity> animals = AnimalPackage.GetAnimalsInPack(AnimalConfig.UnlockedPacks[level])
			.Where(a => !string.IsNullOrEmpty(a.Type) && a.Type != "Others").ToList();
		List<string> natures = animals.Select(a => a.Type).Distinct().ToList();

		List<AnimalSpecificity> candidates = animals.Where(a => a.Name != exceptedName && a.Type != exceptedNature).ToList();
		if (candidates.Count == 0)
		{
			candidates = animals.Where(a => a.Name != exceptedName).ToList();
		}
		if (candidates.Count == 0)
		{
			candidates = animals;
		}
		AnimalSpecificity animal = candidates[Random.Range(0, candidates.Count)];

		// Range(0, 100) yields 0 to 99, so values 51 to 99 are correct, as in the other true-or-false
		// questions.
		bool isCorrect = Random.Range(0, 100) > 50 ? true : false;
		string claimedNature = animal.Type;
		if (!isCorrect)
		{
			List<string> otherNatures = natures.Where(n => n != animal.Type).ToList();
			if (otherNatures.Count > 0)
			{
				claimedNature = otherNatures[Random.Range(0, otherNatures.Count)];
			}
			else
			{
				// A single unlocked type leaves no wrong claim to make.
				isCorrect = true;
			}
		}

		AnimalQuizData data = new AnimalQuizData();
		data.Name = animal.Name;
		data.Nature = animal.Type;
		data.Question = animal.Name + "\n" + GetNatureText(claimedNature);
		data.IsCorrect = isCorrect;
		return data;
	}

	/// <summary>
	/// "is a mammal", "is an insect".
	/// </summary>
	private string GetNatureText(string nature)
	{
		string lower = nature.ToLower();
		return ("aeiou".IndexOf(lower[0]) >= 0 ? "is an " : "is a ") + lower;
	}
}
