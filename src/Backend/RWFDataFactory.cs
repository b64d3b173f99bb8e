/*
 * Fills DataPool with 50 sets of five country-and-flag pairings for the current level, each
 * showing either the country's own flag or another country's; GetData hands them out in order and
 * wraps around.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Backend
{
	public class RWFDataFactory : DataFactory
	{
		public CountryConfig CountryConfig;
		public CountryPackage CountryPackage;
		[System.NonSerialized]
		public List<RWFSet> DataPool = new List<RWFSet>();
		private List<int> avaiableIndex=new List<int>();
		private List<string> Countries = new List<string>();

		public override void CreateDataPool () {
			base.CreateDataPool ();
			Countries=GetCountry(CountryConfig.UnlockedPacks[GameData.Instance.Level].Packs);
			DataPool.Clear();
			for (int i=0;i<50;i++) {
				DataPool.Add(CreateSetRWF());
			}
		}

		public RWFSet GetData () {
			// Modulo by the pool size: with 50 sets, call 51 returns set 0.
			RWFSet result=DataPool[DataIndex%DataPool.Count];
			DataIndex++;
			return result;
		}

		private RWFSet CreateSetRWF () {
			RWFSet result;
			result=new RWFSet();

			result.SetValues=new List<RWFSubSet>();
			List<string> names= Ulti.RandomUniqueListFromList(Countries,5);
			for (int i=0;i<5;i++) {
				result.SetValues.Add(CreateSubSet(names[i]));					
			}

			
			return result;
		}

		

		private RWFSubSet CreateSubSet (string name) {
			RWFSubSet result;
			result=new RWFSubSet();
			// Integer Random.Range excludes 100, so values 51 to 99 give a matching flag, 49
			// chances in 100.
			bool isCorrect=Random.Range(0,100)>50?true:false;
			result.IsCorrect=isCorrect;
			result.CountryName=name;
			if (isCorrect) {
				result.FlagName=name;
			}
			else {

				result.FlagName=Ulti.RandomFromList(Countries,name);

			}

			return result;
		}

		private List<string> GetCountry(List<string> packs) {
			List<string> result=new List<string>();
			foreach (string str in packs) {
				foreach (Country spec in CountryPackage.Countries) {
					// Only countries with a capital, a continent and a flag image are kept; a pack
					// listed twice adds its countries twice.
					if ((spec.Pack==str)&&(spec.Capital!=string.Empty)&&(spec.Continent!=null)
					    &&(spec.FlagImage!=null)) {
						result.Add(spec.Name);
					}

				}
			}
			return result;
		}
	}
}
