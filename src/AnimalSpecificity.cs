using System;

/// <summary>
/// One animal row of the animal package. LegsCount is -1 when unknown; HasWings is 1 (yes), 0 (no)
/// or -1 (unknown).
/// </summary>
[Serializable]
public class AnimalSpecificity
{
	public string Pack;
	public string Name;
	public string Type;
	public int LegsCount;
	public int HasWings;
	public string Trivia;
}
