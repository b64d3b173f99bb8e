/*
 * Builds the arithmetic questions for one game and turns a list of numbers and operators into
 * text. CreateDataPool resets the per-game variables from the config entries at
 * GameData.Instance.Level, then fills DataPool with 50 sets from CreateASetData, which subclasses
 * override to make real questions. The static helpers take the same number and operator lists in
 * two ways: GetFlashTexts makes the pieces shown one by one, and ConvertToExpressString makes a
 * string that NCalc evaluates in CalculateResult.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NCalc;

namespace Backend
{
    public class MathDataFactory : DataFactory
    {
        public MathConfig MathConfig;
        public MathVariable Variables;
        public List<MathOperator> Operators;

        /// <summary>
        /// Kept out of serialization, so the pool exists only while the game runs and is rebuilt by
        /// CreateDataPool.
        /// </summary>
        [NonSerialized]
        public List<MathSet> DataPool = new List<MathSet>();

        public override void CreateDataPool()
        {
            base.CreateDataPool();

            // reset the Variables for new game
            Variables = new MathVariable();
            // Level is used directly as an index, so it must be a valid position in both config
            // lists; ConfigSceneBehaviours clamps it to 0..24 before loading the game scene.
            Variables.GeneralVariable = MathConfig.GeneralConfig.GeneralVariables[GameData.Instance.Level];
            Variables.MathCategoryVariable = MathConfig.MathConfigPackage.MathCategoryVariables[GameData.Instance.Level];


            // Clearing first keeps the pool at exactly 50 sets when a new game starts, instead of
            // adding to the previous game's sets.
            DataPool.Clear();
            for (int i = 0; i < 50; i++)
            {
                DataPool.Add(CreateASetData());
            }
        }

        /// <summary>
        /// The base version returns an empty MathSet; a subclass must override it to fill in
        /// numbers, answers and flash data.
        /// </summary>
        protected virtual MathSet CreateASetData()
        {
            // override
            MathSet s = new MathSet();
            return s;
        }

        /// <summary>
        /// Needs at least one more number than operators. For example, numbers [3,4,2] with
        /// operators [ADDITION, MULTIPLICATION] give "3", "+4", "×2".
        /// </summary>
        public static List<string> GetFlashTexts(List<int> listNumber, List<MathOperator> listOperator)
        {
            List<string> flashTexts = new List<string>();

            // first text only show number
            flashTexts.Add(listNumber[0].ToString());

            for (int i = 0; i < listOperator.Count; i++)
            {
                string t = ConvertMathOperatorToDisplayString(listOperator[i]);
                // Adding string.Empty changes nothing, so the operator sign is joined directly to
                // the number.
                t += string.Empty + listNumber[i + 1].ToString();
                flashTexts.Add(t);
            }

            return flashTexts;
        }

        public static List<string> GetFlashTexts(List<int> listNumber)
        {
            List<string> flashTexts = new List<string>();

            foreach(int num in listNumber)
            {
                flashTexts.Add(num.ToString());
            }

            return flashTexts;
        }

        protected int CalculateResult(List<int> listNumber, List<MathOperator> listOperator)
        {
            // For [3,4,2] with [ADDITION, MULTIPLICATION] the string is "3+4*2", and NCalc follows
            // normal operator precedence, so the result is 11, not 14.
            Expression expresion = new Expression(ConvertToExpressString(listNumber, listOperator));
            int result = (int)expresion.Evaluate();
            return result;
        }

        public static string ConvertToExpressString(List<int> listNumber, List<MathOperator> listOperator)
        {
            string expression = string.Empty;

            // Each pass writes a number and then the operator after it; the last number has no
            // operator after it, so it is added once the loop ends.
            for (int i = 0; i < listOperator.Count; i++)
            {
                expression += listNumber[i].ToString();
                expression += ConvertMathOperatorToString(listOperator[i]);
            }

            expression += listNumber[listNumber.Count - 1];

            return expression;
        }
        
        /// <summary>
        /// Gives the ASCII signs NCalc parses. An unknown operator gives an empty string, which
        /// joins two numbers into one in the expression.
        /// </summary>
        public static string ConvertMathOperatorToString(MathOperator op)
        {
            switch (op)
            {
                case MathOperator.ADDITION:
                    return "+";

                case MathOperator.SUBTRACTION:
                    return "-";

                case MathOperator.MULTIPLICATION:
                    return "*";
                    
                case MathOperator.DIVISION:
                    return "/";
                    
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gives the signs the player sees, × and ÷ instead of * and /, so its output must never be
        /// passed to NCalc.
        /// </summary>
        public static string ConvertMathOperatorToDisplayString(MathOperator op)
        {
            switch (op)
            {
                case MathOperator.ADDITION:
                    return "+";

                case MathOperator.SUBTRACTION:
                    return "-";

                case MathOperator.MULTIPLICATION:
                    return "×";

                case MathOperator.DIVISION:
                    return "÷";

                default:
                    return string.Empty;
            }
        }
    }
}
