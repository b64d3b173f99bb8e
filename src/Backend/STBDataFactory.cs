/*
 * Fills DataPool with 50 sorting sets and clears any earlier pool first. Each set draws the
 * level's button count of values from a number series capped by the level's ceiling, keeps an
 * ascending copy as the tap order, and sizes a shuffled grid. GetData hands the sets out in turn.
 */
using System.Collections.Generic;
using System.Linq;
using Backend;
using UnityEngine;

namespace Backend
{
    public class STBDataFactory : DataFactory
    {
        public GeneralConfig GeneralConfig;
        public SortNumberConfig NumberConfig;
        public List<STBSet> DataPool = new List<STBSet>();
		public override void CreateDataPool()
		{
			base.CreateDataPool();
			DataPool.Clear();
			for (int i = 0; i < 50; i++)
			{
				DataPool.Add(CreateASetData());
			}
		}
		
		private STBSet CreateASetData()
		{
			var set = new STBSet();
			set.Values = Ulti.RandomUniqueListFromList(Ulti.NumberSeries(NumberConfig.NumCeiling[GameData.Instance.Level]),
				GeneralConfig.GeneralVariables[GameData.Instance.Level].G_BtnCount1);
			Debug.Log(set.Values.Count);
			set.SortedValue =  new List<int>();
			for (int i = 0; i < set.Values.Count; i++)
			{
				set.SortedValue.Add(set.Values[i]);
			}
			set.SortedValue.Sort();
			set.RowColumn = Ulti.CalculateRowColumn(set.Values.Count);
			set.ShuffledList = Ulti.ListSufferedIndex(set.RowColumn.Row * set.RowColumn.Column);
			return set;
		}

		public STBSet GetData() {
			// Modulo wraps the index, so with 50 sets the 51st call returns the first set again.
			STBSet set = DataPool[DataIndex % DataPool.Count];
			DataIndex++;
			return set;
		}
    }
}
