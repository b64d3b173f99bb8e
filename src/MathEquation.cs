using System.Collections.Generic;

/// <summary>
/// One question of the older math scene: the numbers and operators of an equation, its result, the
/// number the player must find in Equation Ace, and the size of the answer grid.
/// </summary>
public class MathEquation
{
	public List<int> Numbers;
	public List<MathOperator> Operators;
	public int Result;
	public int EquationAce1ChosenOne;
	public int Row;
	public int Column;

	/// <summary>
	/// The equation with its result hidden, e.g. "3 + 4 × 5 = ?". Needs one operator fewer than
	/// numbers.
	/// </summary>
	public string ToStringWithMissingResult()
	{
		string text = Numbers[0].ToString();
		for (int i = 0; i < Operators.Count; i++)
		{
			text += " " + Backend.MathDataFactory.ConvertMathOperatorToDisplayString(Operators[i]) + " " + Numbers[i + 1];
		}
		text += " = ?";
		return text;
	}
}
