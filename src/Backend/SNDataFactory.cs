/*
 * Builds one missing-number question. It draws numbers and operators and computes their result,
 * then removes one random number, moves the result to the front and makes every operator a
 * subtraction, so the removed number becomes the correct answer. The set also gets answer choices,
 * flash texts with slots, a time limit and a shuffled button grid.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Backend
{
	public class SNDataFactory : MathDataFactory
	{
		protected override MathSet CreateASetData()
		{
			var set = new MathSet();
			// Adding one makes Max inclusive, because integer Random.Range excludes its upper
			// bound.
			var totalSegs = Random.Range(Variables.MathCategoryVariable.C_SegCount.Min, Variables.MathCategoryVariable.C_SegCount.Max + 1);
			var btnCount = Variables.GeneralVariable.G_BtnCount1;
			var numRange = Variables.MathCategoryVariable.C_NumRange;
			var numbers = Ulti.ListIntInRange(numRange, totalSegs);
			var operators = Ulti.RandomListFromList(Operators, totalSegs - 1);
			var result = CalculateResult(numbers, operators);
			int temp = Ulti.RandomFromList(numbers);
			numbers.Remove(temp);
			numbers.Insert(0, result);
			result = temp;
			for (int i = 0; i < operators.Count; i++)
			{
				operators[i] = MathOperator.SUBTRACTION;
			}

			set.CorrectAnswer = temp;
			var answers = Ulti.ListSatelliteValue(result, btnCount, 5);
			Debug.Log(answers.ToString());
			set.Answers = answers;
			set.FlashTexts = GetFlashTexts(numbers, operators);
			set.FlashTextSlots = Ulti.RandomListFromList(Ulti.ListSufferedIndex(5), set.FlashTexts.Count);
			// The time is one flash per segment plus one, then the answer timer: 3 segments, 1 s
			// flashes and a 5 s timer give 9 s.
			set.Time = (totalSegs + 1) * Variables.GeneralVariable.G_FlashTime + Variables.GeneralVariable.G_Timer;
			set.FlashTime = Variables.GeneralVariable.G_FlashTime;
			set.RowColumn = Ulti.CalculateRowColumn(btnCount);
			set.ShuffledList = Ulti.ListSufferedIndex(set.RowColumn.Row * set.RowColumn.Column);
			return set;
		}
	}
}
