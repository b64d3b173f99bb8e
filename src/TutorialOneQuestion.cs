/// <summary>
/// One tutorial question with its right and wrong answer texts.
/// </summary>
public struct TutorialOneQuestion
{
	public string Question;
	public string AnswerCorrect;
	public string AnswerWrong;
}
