using System.Collections.Generic;
using NCalc;
using UnityEngine;

/// <summary>
/// Makes the true-or-false equations of the right-or-wrong math games from the math config entry
/// of a level: numbers from C_NumRange, their count from C_SegCount, operators from C_EqnType.
/// </summary>
[System.Serializable]
public class CheckMath : ScriptableObject
{
	public MathConfigPakage MathConfigPackage;

	/// <summary>
	/// Builds an equation such as "12 × 3 + 5 = 41", right about half the time; a wrong one shows a
	/// result off by 1 to 3. IsCorrect says which.
	/// </summary>
	public CheckMathData GetMathEquation(int level)
	{
		MathCategoryVariable category = MathConfigPackage.MathCategoryVariables[level];

		// Integer Random.Range excludes its upper bound, so the + 1 lets Max itself be drawn.
		int segCount = Random.Range(category.C_SegCount.Min, category.C_SegCount.Max + 1);
		List<int> numbers = Ulti.ListIntInRange(category.C_NumRange, segCount);
		List<MathOperator> operators = Ulti.RandomListFromList(category.C_EqnType, segCount - 1);

		// Evaluated as the math games do (NCalc, usual precedence); a division gives a non-int
		// result there, so C_EqnType holds no DIVISION.
		int result = (int)new Expression(Backend.MathDataFactory.ConvertToExpressString(numbers, operators)).Evaluate();

		// Range(0, 100) yields 0 to 99, so values 51 to 99 are correct, as in the other true-or-false
		// questions.
		bool isCorrect = Random.Range(0, 100) > 50 ? true : false;
		int shownResult = result;
		if (!isCorrect)
		{
			int offset = Random.Range(1, 4);
			shownResult = Random.Range(0, 2) == 0 ? result - offset : result + offset;
		}

		CheckMathData data = new CheckMathData();
		data.Equation = GetEquationText(numbers, operators, shownResult);
		data.IsCorrect = isCorrect;
		return data;
	}

	private string GetEquationText(List<int> numbers, List<MathOperator> operators, int shownResult)
	{
		string text = numbers[0].ToString();
		for (int i = 0; i < operators.Count; i++)
		{
			text += " " + Backend.MathDataFactory.ConvertMathOperatorToDisplayString(operators[i]) + " " + numbers[i + 1];
		}
		text += " = " + shownResult;
		return text;
	}
}
