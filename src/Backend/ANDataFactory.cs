/*
 * Builds one mental-arithmetic question. It draws a segment count, that many numbers and one fewer
 * operators, then computes the answer and surrounds it with nearby decoy values for the buttons.
 * It picks which of five slots shows each flashed number. The time allowed is one flash per
 * segment plus one extra flash, plus the timer; for example 3 segments, a flash time of 1 and a
 * timer of 5 give 9.
 */
using UnityEngine;
using System.Collections.Generic;

using Backend;

namespace Backend
{
public class ANDataFactory : MathDataFactory
{
	protected override MathSet CreateASetData (){		
		MathSet mathSet = new MathSet();
		// The integer Random.Range excludes its maximum, so +1 makes Max reachable; Min 2 and Max
		// 4 give 2, 3 or 4.
		int SegsCount = Random.Range(Variables.MathCategoryVariable.C_SegCount.Min, Variables.MathCategoryVariable.C_SegCount.Max+1);
		int ButtonsCount = Variables.GeneralVariable.G_BtnCount1;
		RangeInt NumRange = Variables.MathCategoryVariable.C_NumRange;
		// numbers
		List<int> nums = Ulti.ListIntInRange(NumRange,SegsCount);

		// operands
		List<MathOperator> operands = Ulti.RandomListFromList(Operators,SegsCount-1);

		// answer
		int answer = CalculateResult(nums,operands);
        mathSet.CorrectAnswer = answer;

        List<int> rawAnswers = Ulti.ListSatelliteValue(answer,ButtonsCount,5);
		Debug.Log(rawAnswers.ToString());
		mathSet.Answers = rawAnswers;
		mathSet.FlashTexts = GetFlashTexts(nums);
		// The flashed texts take distinct slots drawn from a shuffled list of slot indexes 0 to 4.
		mathSet.FlashTextSlots = Ulti.RandomListFromList(Ulti.ListSufferedIndex(5),mathSet.FlashTexts.Count);
		//Time, speed
		mathSet.Time = (SegsCount+1)*Variables.GeneralVariable.G_FlashTime+Variables.GeneralVariable.G_Timer;
		mathSet.FlashTime = Variables.GeneralVariable.G_FlashTime;

		mathSet.RowColumn = Ulti.CalculateRowColumn(ButtonsCount);
		// The shuffled index list covers every grid cell, which can be more than the number of
		// buttons.
		mathSet.ShuffledList = Ulti.ListSufferedIndex(mathSet.RowColumn.Row*mathSet.RowColumn.Column);

		return mathSet;
	}
}
}
