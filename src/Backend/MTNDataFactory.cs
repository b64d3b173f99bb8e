/*
 * Pre-generates 50 MTN sets for the current level and serves them in turn. GetData wraps back to
 * the start after the last set. Each set takes numberButton distinct values from
 * Ulti.NumberSeries(10) as button options, picks four of them as the code to enter, and computes
 * the button grid for that count.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Backend
{
    public class MTNDataFactory : DataFactory
    {
        public GeneralConfig GeneralConfig;
        [System.NonSerialized]
        public List<MTNSet> DataPool = new List<MTNSet>();
        int numberButton;
        public override void CreateDataPool()
        {
            // The button count is 1.5 times the level's base count, truncated and capped at 9;
            // e.g. 4 gives 6, and 8 gives 12, capped to 9.
            numberButton = (int)(GeneralConfig.GeneralVariables[GameData.Instance.Level].G_BtnCount1 * 1.5f);
            numberButton = numberButton > 9 ? 9 : numberButton;
            base.CreateDataPool();
            DataPool.Clear();
            
            for (int i = 0; i < 50; i++)
            {
                DataPool.Add(CreateMTNSet());
            }
        }
        private MTNSet CreateMTNSet()
        {
            MTNSet set = new MTNSet();
            set.Options = Ulti.RandomUniqueListFromList(
                Ulti.NumberSeries(10), numberButton);
            set.Codes = Ulti.RandomUniqueListFromList(set.Options, 4);

            set.RowColumn = Ulti.CalculateRowColumn(numberButton);
            set.ShuffledList = Ulti.ListSufferedIndex(set.RowColumn.Row * set.RowColumn.Column);

            return set;
        }

        public MTNSet GetData()
        {
            var set = DataPool[DataIndex % DataPool.Count];
            DataIndex++;
            return set;
        }
    }
}
