using System.Collections.Generic;
using System;
using System.Linq;

using UnityEngine;

namespace Backend
{
    public class DTMDataFactory : MathDataFactory
    {
        protected override MathSet CreateASetData()
        {
            MathSet set = new MathSet();

            // Integer Random.Range excludes its upper bound, so the + 1 lets Max itself be drawn.
            int segCount = UnityEngine.Random.Range(Variables.MathCategoryVariable.C_SegCount.Min, Variables.MathCategoryVariable.C_SegCount.Max + 1);

            int buttonCount = Variables.GeneralVariable.G_BtnCount1;

            RangeInt range = Variables.MathCategoryVariable.C_NumRange;

            List<int> allNumbers = Ulti.ListIntInRange(range, segCount);

            // segCount numbers need exactly segCount - 1 operators between them.
            List<MathOperator> allUsedOpes = Ulti.RandomListFromList(Operators, segCount-1);

            int correctValue = CalculateResult(allNumbers, allUsedOpes);

            set.CorrectAnswer = correctValue;

            List<int> answers = Ulti.ListSatelliteValue(correctValue, buttonCount, 5);

            Debug.Log(answers.ToString());

            set.Answers = answers;

            set.FlashTexts = GetFlashTexts(allNumbers, allUsedOpes);

            set.FlashTextSlots = Ulti.RandomListFromList(Ulti.ListSufferedIndex(5), set.FlashTexts.Count);

            // This allows one flash interval per segment plus one more, then the answer timer. For
            // example, 3 segments with a 1s flash and a 5s timer give 9s.
            set.Time = (segCount + 1) * Variables.GeneralVariable.G_FlashTime + Variables.GeneralVariable.G_Timer;
            set.FlashTime = Variables.GeneralVariable.G_FlashTime;
            set.RowColumn = Ulti.CalculateRowColumn(buttonCount);
            set.ShuffledList = Ulti.ListSufferedIndex(set.RowColumn.Row * set.RowColumn.Column);

            return set;
        }
    }
}
