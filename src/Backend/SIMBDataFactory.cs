/*
 * Fills DataPool with 50 new sets for the above/below-average game and clears any earlier pool
 * first. Each set has 15 random values from 1 to 99, their average rounded down, a flag per value
 * saying whether it lies below that average, and a 1 by 2 button grid.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Backend
{
	public class SIMBDataFactory : DataFactory
	{
		public GeneralConfig GeneralConfig;
		public MathConfigPakage MathConfigPakage;
		public List<SIMBSet> DataPool = new List<SIMBSet>();

		private List<string> Continents;

		public override void CreateDataPool()
		{
			base.CreateDataPool();
			DataPool.Clear();
			for (int i = 0; i < 50; i++)
			{
				DataPool.Add(CreateSetSIMB());
			}
		}

		private SIMBSet CreateSetSIMB() {
			var set = new SIMBSet();
			var total = 15;
			set.Values = new List<int>();
			set.IsLessThan = new List<bool>();
			var numberAverage = 0;
			
			for (int i = 0; i < total; i++)
			{
				var tempValue = Random.Range(1, 100);
				set.Values.Add(tempValue);
				numberAverage += tempValue;
			}

			// Integer division already rounds down, so a sum of 752 gives 50.
			numberAverage = Mathf.FloorToInt(numberAverage / total);
			set.NumberAverage = numberAverage;
			for (int i = 0; i < total; i++)
			{
				var tempValue = set.Values[i];
				// A value equal to the average is raised by one, so it counts as above and no
				// value ties.
				if (tempValue == numberAverage) {
					tempValue++;
					set.Values[i] = tempValue;
				}
				set.IsLessThan.Add(tempValue < numberAverage);
			}
			set.RowColumn = new RowColumn(1, 2);
			set.ShuffledList = Ulti.ListSufferedIndex(set.RowColumn.Row * set.RowColumn.Column);

			return set;
		}
	}
}
