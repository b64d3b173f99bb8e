/*
 * Builds fifty odd-or-even rounds. Each set holds fifteen random integers from 1 to 99, none equal
 * to the value just before it, together with a parallel list marking which are even and a
 * two-button single-row layout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Backend
{
    public class SIMADataFactory : DataFactory
    {
        public GeneralConfig GeneralConfig;
        public MathConfigPakage MathConfigPakage;

        List<string> Continents;

        public List<SIMASet> DataPool = new List<SIMASet>();

        public override void CreateDataPool()
        {
            base.CreateDataPool();

            DataPool.Clear();
            for (int index = 0; index < 50; index++)
            {
                DataPool.Add(CreateSetSIMA());
            }
        }

        private SIMASet CreateSetSIMA()
        {
            SIMASet result = new SIMASet();
            int series = 15;

            result.IsEvenNumber = new List<bool>();
            result.Values = new List<int>();

            for (int index = 0; index < series; index++)
            {
                // With int arguments, Random.Range(1, 100) gives 1..99. The loop redraws while the
                // value equals the previous one: 42 followed by 42 forces another draw.
                int randomValue = UnityEngine.Random.Range(1, 100);

                if (index >= 1)
                {
                    while (randomValue == result.Values[result.Values.Count - 1])
                    {
                        randomValue = UnityEngine.Random.Range(1, 100);
                    }
                }

                result.Values.Add(randomValue);
                // IsEvenNumber[i] always matches Values[i]: 42 gives true and 17 gives false.
                result.IsEvenNumber.Add(randomValue % 2 == 0);
            }

            result.RowColumn = new RowColumn(1, 2);
            result.ShuffledList = Ulti.ListSufferedIndex(result.RowColumn.Row * result.RowColumn.Column);
            return result;
        }
    }
}
