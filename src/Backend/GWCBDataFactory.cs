/*
 * Builds 50 questions, each a run of three to seven distinct random lowercase letters. Each
 * letter's 1-based alphabet position goes into the hint, and the letters become both the cells and
 * the answer. Every set gets a timer from the current level and a shuffled 2 by 6 grid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Backend{
	public class GWCBDataFactory: DataFactory
	{
		public GeneralConfig GeneralConfig;

		public List<GWCBSet> DataPool = new List<GWCBSet>();

		private List<int> avaiableIndex = new List<int>();
		private List<string> alphabet = new List<String>() {
			"a","b","c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n",
			"o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z"
		};

		public override void CreateDataPool()
		{
			base.CreateDataPool ();

			DataPool.Clear ();
			for (int i = 0; i < 50; i++) {
				DataPool.Add (CreateSetGWCB ());
			}
		}

		private GWCBSet CreateSetGWCB()
		{
			GWCBSet set = new GWCBSet ();

			// Indexes into alphabet still available for this set. Removing each one after use
			// keeps letters distinct within a set.
			List<int> curAlphabet = Ulti.NumberSeries (alphabet.Count);
			// Unity's integer Random.Range excludes the upper bound, so a set has 3 to 7 letters.
			int randomCount = UnityEngine.Random.Range (3,8);

			set.CellValues = new List<string> ();

			set.Hint = string.Empty;
			set.CompleteString = string.Empty;
			
			for (int i = 0; i < randomCount; i++) {
				int index = UnityEngine.Random.Range (0, curAlphabet.Count);

				set.CellValues.Add (alphabet [curAlphabet[index]]);
				set.CompleteString += alphabet [curAlphabet [index]];

				if (i < randomCount - 1) {
					// Hints list positions, not letters. Picking "c" then "a" gives alphabet
					// indexes 2 and 0, so Hint "3, 1" and CompleteString "ca".
					set.Hint += (1 + curAlphabet [index]).ToString () + ", ";
				} else {
					set.Hint += (1 + curAlphabet [index]).ToString ();
				}

				curAlphabet.RemoveAt (index);
			}

			// The level's timer is read again for every set, and the time is three times G_Timer.
			set.Time = GeneralConfig.GeneralVariables [GameData.Instance.Level].G_Timer * 3;
			set.RowColumn = new RowColumn (2, 6);
			set.ShuffledList = Ulti.ListSufferedIndex (set.RowColumn.Row * set.RowColumn.Column);

			return set;
		}
	}
}
