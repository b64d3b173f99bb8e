/*
 * Builds a pool of 50 guess-the-animal questions for the current level. CreateDataPool reads the
 * level's general settings, unlocked packs and scroll settings, and filters the animal list down
 * to names from unlocked packs that fit the character limit. It then builds each set from a name
 * drawn without repeats, adding the animal's trivia as a hint, the letters as cells, a timer and a
 * shuffled 2 by 6 grid layout. GetAvaiableIndex shares the avaiableIndex list across draws, so
 * names repeat only after every filtered name has been used once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Backend{
	public class GWADataFactory: DataFactory
	{
		public GeneralConfig GeneralConfig;
		public AnimalConfig AnimalConfig;
		public AnimalPackage AnimalPackage;
		public GWConfig GWConfig;

		[NonSerialized]
		public List<GWASet> DataPool = new List<GWASet>();

		private GWConfigVar GWConfigVar;
		private GeneralVariable currentGeneralVariable;

		[NonSerialized]
		private List<int> avaiableIndex = new List<int>();
		private List<string> AnimalNames = new List<string>();

		public override void CreateDataPool()
		{
			base.CreateDataPool ();

			// This must come before GetAnimalName, which reads G_CharacterLimit from
			// currentGeneralVariable.
			currentGeneralVariable = GeneralConfig.GeneralVariables [GameData.Instance.Level];

			AnimalNames = GetAnimalName (AnimalConfig.UnlockedPacks [GameData.Instance.Level].Packs);
			GWConfigVar = GWConfig.GWConfigVar [GameData.Instance.Level];


			DataPool.Clear ();
			// Clearing leftover indexes forces the first draw to refill from the freshly filtered
			// name list, so no index from a previous, possibly longer list is reused.
			avaiableIndex.Clear ();
			for (int i = 0; i < 50; i++) {
				DataPool.Add (CreateSetGWA ());
			}
		}

		private GWASet CreateSetGWA()
		{
			GWASet set = new GWASet ();

			int index = GetAvaiableIndex ();

            Debug.Log("Debug index " + index);
            Debug.Log("Debug animal count " + AnimalNames.Count);

            string Name = AnimalNames[index];
            Debug.Log(Name);

			set.Hint = GetAnimalFromName (Name).Trivia;
			set.GWConfigVar = CreateGWConfigVar (GWConfigVar);
			// CompleteString drops spaces but keeps the name's case, while CellValues are
			// upper-cased.
			set.CompleteString = Name.Replace (" ", string.Empty);
			set.CellValues = GetCellValue (Name);
			// The per-question time is three times the level timer, for example G_Timer 10 gives
			// 30.
			set.Time = currentGeneralVariable.G_Timer * 3;
			set.RowColumn = new RowColumn (2, 6);
			// The shuffled order covers all 12 grid slots (2 rows times 6 columns), not just the
			// letters.
			set.ShuffledList = Ulti.ListSufferedIndex (set.RowColumn.Row * set.RowColumn.Column);

			return set;
		}

		/// <summary>
		/// Copies the level's scroll settings for one set. When the level asks for TypeRandom, each
		/// set draws its own concrete scroll type, so sets in one pool can scroll differently.
		/// </summary>
		private GWConfigVar CreateGWConfigVar(GWConfigVar var)
		{
			GWScrollType scrollType;
			scrollType = var.ScrollType;

			if (var.ScrollType == GWScrollType.TypeRandom) {
				scrollType = Ulti.RandomEnum<GWScrollType> (GWScrollType.TypeRandom);
			}

			return new GWConfigVar (scrollType, var.StopPercentTime);
		}

		/// <summary>
		/// Removes spaces, upper-cases, and splits into one string per character, for example "Sea
		/// Lion" gives S, E, A, L, I, O, N.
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

		private List<string> GetAnimalName(List<string> packs)
		{
            Debug.Log("the deo nao nhi !!!!!!!!!!!!!! " + AnimalPackage.param.Count);
			List<string> Names = new List<string> ();

			foreach (AnimalSpecificity animal in AnimalPackage.param) { 
				// The length limit counts spaces, even though spaces are later removed from the
				// answer.
				if (packs.Contains (animal.Pack) && animal.Name.Length <= currentGeneralVariable.G_CharacterLimit) {
					Names.Add (animal.Name);
				}
			}

            Debug.Log("fucking shitttt " + Names.Count);
            return Names;
		}

		/// <summary>
		/// Draws a random entry and removes it, so no entry is returned twice until the list
		/// empties and is refilled from Ulti.NumberSeries over the name count.
		/// </summary>
		private int GetAvaiableIndex()
		{
			if (avaiableIndex.Count <= 0) {
				avaiableIndex = Ulti.NumberSeries (AnimalNames.Count);
			}

			int index = UnityEngine.Random.Range (0, avaiableIndex.Count);
			int ret = avaiableIndex[index];

			avaiableIndex.RemoveAt (index);

			return ret;
		}

		private AnimalSpecificity GetAnimalFromName(string name)
		{
			foreach (AnimalSpecificity curAnimal in AnimalPackage.param) {
				if (curAnimal.Name == name) {
					return curAnimal;
				}
			}

			// An unknown name yields a fresh AnimalSpecificity instead of null.
			return new AnimalSpecificity ();
		}
	}
}
