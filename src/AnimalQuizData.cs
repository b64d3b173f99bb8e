/// <summary>
/// One animal true-or-false question: Nature is the animal's real type, Question the claim shown.
/// </summary>
public struct AnimalQuizData
{
	public string Name;
	public string Nature;
	public string Question;
	public bool IsCorrect;
}
