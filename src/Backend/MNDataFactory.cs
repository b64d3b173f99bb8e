/*
 * Builds one math question set: two numbers from the category's number range, one random operator
 * between them, the computed result as the correct answer, and NumberOfAnswers answer values built
 * around that result by Ulti.ListSatelliteValue. It also fills in the flash texts, slot indices
 * picked from a shuffled list of five, the timing and the button grid.
 */
using System.Collections.Generic;
using UnityEngine;
using Backend;
namespace Backend
{
    public class MNDataFactory : MathDataFactory
    {
        protected override MathSet CreateASetData()
        {
            MathSet set = new MathSet();
            int NumberOfOptions = 2;
            int NumberOfAnswers = Variables.GeneralVariable.G_BtnCount1;
            RangeInt range = Variables.MathCategoryVariable.C_NumRange;
            List<int> numbers = Ulti.ListIntInRange(range, NumberOfOptions);
            List<MathOperator> ops = Ulti.RandomListFromList(Operators, NumberOfOptions - 1);
            int result = CalculateResult(numbers, ops);
            set.CorrectAnswer = result;
            List<int> answers = Ulti.ListSatelliteValue(result, NumberOfAnswers, 5);
            Debug.Log(answers.ToString());
            set.Answers = answers;
            set.FlashTexts = GetFlashTexts(numbers);
            set.FlashTextSlots = Ulti.RandomListFromList(Ulti.ListSufferedIndex(5), set.FlashTexts.Count);
            // One flash interval per number plus one more, then the answer timer; e.g. flash time
            // 2 and timer 5 give (2+1)*2+5 = 11.
            set.Time = (NumberOfOptions + 1) * Variables.GeneralVariable.G_FlashTime + Variables.GeneralVariable.G_Timer;
            set.FlashTime = Variables.GeneralVariable.G_FlashTime;
            set.RowColumn = Ulti.CalculateRowColumn(NumberOfAnswers);
            set.ShuffledList = Ulti.ListSufferedIndex(set.RowColumn.Row * set.RowColumn.Column);
            return set;
        }
    }
}
