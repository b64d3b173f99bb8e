/*
 * Builds 50 guess-the-country questions for the current level. CreateDataPool first caches the
 * level's general, pack and scroll settings. PickCountryPack then filters the country list to
 * unlocked packs and names within the character limit. Each set draws a country name without
 * repeats until the filtered list is exhausted, and gets its letters as cells, a per-set scroll
 * type, a timer and a shuffled 2 by 6 grid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Backend{
	public class GWCDataFactory: DataFactory
	{
		public GeneralConfig GeneralConfig;
		public CountryConfig CountryConfig;
		public CountryPackage CountryPackage;
		public GWConfig GWConfig;

		private List<string> CountryPack;

		[NonSerialized]
		private List<int> avaiableIndex = new List<int>();

		[NonSerialized]
		public List<GWCSet> DataPool = new List<GWCSet>();

		private GWConfigVar GWConfigVar;
		private GeneralVariable GeneralVariable;
		private UnlockedPacks UnlockedPack;

		public override void CreateDataPool()
		{
			base.CreateDataPool ();

			GeneralVariable = GeneralConfig.GeneralVariables [GameData.Instance.Level];
			UnlockedPack = CountryConfig.UnlockedPacks [GameData.Instance.Level];
			GWConfigVar = GWConfig.GWConfigVar [GameData.Instance.Level];

			// Clearing before the list is rebuilt makes the first draw refill from the new
			// CountryPack, so indexes from a previous list are not used.
			avaiableIndex.Clear ();
			// This depends on GeneralVariable and UnlockedPack having been set just above.
			PickCountryPack ();

			DataPool.Clear ();
			for (int i = 0; i < 50; i++) {
				DataPool.Add (CreateSetGWC ());
			}
		}

		private GWCSet CreateSetGWC()
		{
			GWCSet set = new GWCSet ();

			set.CountryName = CountryPack [GetAvaiableIndex ()];
			set.GWConfigVar = CreateGWConfigVar (GWConfigVar);
			set.CellValues = GetCellValue (set.CountryName);
			// Three times the level timer, for example G_Timer 8 gives 24.
			set.Time = GeneralVariable.G_Timer * 3;
			set.RowColumn = new RowColumn (2, 6);
			set.ShuffledList = Ulti.ListSufferedIndex (set.RowColumn.Row * set.RowColumn.Column);

			return set;
		}

		private GWConfigVar CreateGWConfigVar(GWConfigVar var)
		{
			GWScrollType scrollType;
			scrollType = var.ScrollType;

			// TypeRandom is replaced by a concrete type drawn separately for each set.
			if (var.ScrollType == GWScrollType.TypeRandom) {
				scrollType = Ulti.RandomEnum<GWScrollType> (GWScrollType.TypeRandom);
			}

			return new GWConfigVar (scrollType, var.StopPercentTime);
		}

		/// <summary>
		/// Each draw removes its entry, so no country repeats until every filtered country has been
		/// used, and then the list refills from Ulti.NumberSeries over CountryPack.Count.
		/// </summary>
		private int GetAvaiableIndex()
		{
			if (avaiableIndex.Count <= 0) {
				avaiableIndex = Ulti.NumberSeries (CountryPack.Count);
			}
				
			int index = UnityEngine.Random.Range (0, avaiableIndex.Count);
			int value = avaiableIndex [index];
			avaiableIndex.RemoveAt (index);

			return value;
		}

		/// <summary>
		/// Removes spaces, upper-cases and splits into single-character strings, for example "New
		/// Zealand" gives N, E, W, Z, E, A, L, A, N, D.
		/// </summary>
		public List<string> GetCellValue(string values)
		{
			string spaceRemovedValues = values.Replace (" ", string.Empty);
			char[] charArrays = (spaceRemovedValues.ToUpper()).ToCharArray ();

			List<string> ret = new List<string> ();

			foreach (char charValue in charArrays) {
				ret.Add (charValue.ToString());
			}

			return ret;
		}

		private void PickCountryPack()
		{
			CountryPack = new List<string> ();
			List<string> packName = UnlockedPack.Packs;

			foreach (Country country in CountryPackage.Countries) {
				// The length limit counts spaces as characters.
				if (packName.Contains (country.Pack) && country.Name.Length <= GeneralVariable.G_CharacterLimit) {
					CountryPack.Add (country.Name);
				}
			}
		}
	}
}
