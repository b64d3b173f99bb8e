using System.Collections.Generic;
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
	/// Builds an equation such as "12 ÷ 3 + 5 = 9", right about half the time; a wrong one shows a
	/// result off by 1 to 3. IsCorrect says which.
	/// </summary>
	public CheckMathData GetMathEquation(int level)
	{
		MathCategoryVariable category = MathConfigPackage.MathCategoryVariables[level];

		// Integer Random.Range excludes its upper bound, so the + 1 lets Max itself be drawn.
		int segCount = Random.Range(category.C_SegCount.Min, category.C_SegCount.Max + 1);

		List<int> numbers = new List<int>();
		for (int i = 0; i < segCount; i++)
		{
			numbers.Add(Random.Range(category.C_NumRange.Min, category.C_NumRange.Max + 1));
		}

		List<MathOperator> operators = new List<MathOperator>();
		for (int i = 0; i < segCount - 1; i++)
		{
			operators.Add(category.C_EqnType[Random.Range(0, category.C_EqnType.Count)]);
		}

		MakeDivisionsExact(numbers, operators);
		int result = Calculate(numbers, operators);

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

	/// <summary>
	/// Makes every division come out whole: when a product/quotient term is not divisible by the
	/// next divisor, the term's first number is multiplied by that divisor. A zero divisor becomes 1.
	/// </summary>
	private void MakeDivisionsExact(List<int> numbers, List<MathOperator> operators)
	{
		int termStart = 0;
		int term = numbers[0];
		for (int i = 0; i < operators.Count; i++)
		{
			int number = numbers[i + 1];
			switch (operators[i])
			{
				case MathOperator.ADDITION:
				case MathOperator.SUBTRACTION:
					termStart = i + 1;
					term = number;
					break;

				case MathOperator.MULTIPLICATION:
					term *= number;
					break;

				case MathOperator.DIVISION:
					if (number == 0)
					{
						number = 1;
						numbers[i + 1] = number;
					}
					if (term % number != 0)
					{
						numbers[termStart] *= number;
						term *= number;
					}
					term /= number;
					break;
			}
		}
	}

	/// <summary>
	/// Multiplication and division before addition and subtraction, left to right, as the other
	/// math games evaluate their expressions.
	/// </summary>
	private int Calculate(List<int> numbers, List<MathOperator> operators)
	{
		int total = 0;
		int sign = 1;
		int term = numbers[0];
		for (int i = 0; i < operators.Count; i++)
		{
			int number = numbers[i + 1];
			switch (operators[i])
			{
				case MathOperator.ADDITION:
					total += sign * term;
					sign = 1;
					term = number;
					break;

				case MathOperator.SUBTRACTION:
					total += sign * term;
					sign = -1;
					term = number;
					break;

				case MathOperator.MULTIPLICATION:
					term *= number;
					break;

				case MathOperator.DIVISION:
					term /= number;
					break;
			}
		}
		total += sign * term;
		return total;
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
