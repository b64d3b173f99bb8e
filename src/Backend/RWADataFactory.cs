/*
 * Builds the pool of true-or-false animal statements for the current level. CreateDataPool reads
 * the level's unlocked packs and collects usable animal names, plus the distinct types and leg
 * counts found in those packs. It then fills DataPool with 50 sets of five statements. Each
 * statement pairs an animal name with either a true fact about that animal or a fact drawn from
 * the type or leg-count lists. GetData hands the sets out in order.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace Backend
{
	public class RWADataFactory : DataFactory
	{
		public GeneralConfig GeneralConfig;
		public AnimalConfig AnimalConfig;
		public AnimalPackage AnimalPackage;
		
		private GeneralVariable currentGeneralVariable;
		
		private List<AnimalSpecificity> animals;
		[System.NonSerialized]
		public List<RWASet> DataPool = new List<RWASet>();
		[System.NonSerialized]
		private List<int> avaiableIndex = new List<int>();
		private List<string> AnimalNames = new List<string>();
		private List<string> animalTypes;
		private List<int> animalLegCounts;

		public override void CreateDataPool() {
			base.CreateDataPool();
			currentGeneralVariable = GeneralConfig.GeneralVariables[GameData.Instance.Level];
			AnimalNames=GetAnimalName(AnimalConfig.UnlockedPacks[GameData.Instance.Level].Packs);
			animals=GetAnimalInPack(AnimalConfig.UnlockedPacks[GameData.Instance.Level].Packs);
			// Distinct known types, with empty and "Others" left out; wrong type statements are
			// drawn from this list.
			animalTypes=animals.Where(a=>(a.Type!=string.Empty)&&(a.Type!="Others")).Select(p=>p.Type).GroupBy(g=>g).Select(g=>g.Key).ToList();
			// Distinct leg counts, skipping -1, 0, 5 and 8; wrong leg statements use only these
			// values.
			animalLegCounts=animals.Where(a=>(a.LegsCount!=-1)&&(a.LegsCount!=0)&&(a.LegsCount!=8)&&(a.LegsCount!=5)).Select(p=>p.LegsCount).GroupBy(g=>g).Select(g=>g.Key).ToList();
			DataPool.Clear();
			for (int i=0;i<50;i++) {
				DataPool.Add(CreateRWASet());
			}
		}

		private RWASet CreateRWASet() {
			RWASet result=new RWASet();
			result.SetValues=new List<RWASubSet>();
			// The loop reads names[0] to names[4], so this call must return at least five names.
			List<string> names=Ulti.RandomUniqueListFromList(AnimalNames,5);
			for (int i=0;i<5; i++) {
				result.SetValues.Add(CreateSubSet(names[i]));
			}
			return result;
		}

		private RWASubSet CreateSubSet(string name) {
			RWASubSet result=new RWASubSet();
			// Unity's integer Random.Range excludes the upper bound, so values 51 to 99 make a
			// true statement, 49 chances in 100.
			bool correct=Random.Range(0,100)>50?true:false;

			result.IsCorrect=correct;
			AnimalSpecificity as1=GetAnimalFromName(name);
			result.Question1=as1.Name;
			if (correct) {
				result.Question2=GetStringForCorrectQuestion(as1);
			}
			else {
				result.Question2=GetStringForWrongQuestion(as1);
			}
			return result;
		}

		/// <summary>
		/// Picks a fact the animal really has: 0 is its type, 1 its leg count and 2 its wings.
		/// Options with no known value are removed first. A Bird with LegsCount 2 and HasWings 1
		/// keeps all three options and may yield "is a bird", "has 2 legs" or "has wings"; only
		/// "Insect" takes "an".
		/// </summary>
		private string GetStringForCorrectQuestion(AnimalSpecificity specificity) {
			List<int> simpleList=new List<int>(){0,1,2};
			string result=string.Empty;

			if ((specificity.Type==string.Empty) || (specificity.Type=="Others")) {
				simpleList.Remove(0);
			}
			if (specificity.LegsCount==-1) {
				simpleList.Remove(1);
			}
			if ((specificity.HasWings==-1) || (specificity.HasWings==0)) {
				simpleList.Remove(2);
			}
			int i=Random.Range(0,simpleList.Count);
			Debug.Log(specificity.Name);
			switch (simpleList[i]) {
			case 0:
				if (specificity.Type=="Insect") {
					result="is an "+specificity.Type.ToLower();
				}
				else {
					result="is a "+specificity.Type.ToLower();
				}
			break;
			case 1:
				if (specificity.LegsCount>=2) {
					result="has "+specificity.LegsCount+" legs";
				}
				else {
					result="has "+specificity.LegsCount+" leg";
				}
			break;
			case 2:
				result="has wings";
			break;
			}
		
			return result;
		}

		/// <summary>
		/// Builds a statement meant to be false. Type (0) and leg count (1) are drawn through
		/// Ulti.RandomFromList, which is given the animal's own value. "Has wings" stays possible
		/// only when HasWings is not 1, type "Others" drops the type option, and the leg option is
		/// always kept.
		/// </summary>
		private string GetStringForWrongQuestion(AnimalSpecificity specificity) {
			string result=string.Empty;
			List<int> simpleList=new List<int>(){0,1,2};
			if (specificity.HasWings==1) {
				simpleList.Remove(2);
			}
			if (specificity.Type=="Others") {
				simpleList.Remove(0);
			}
			int i=Random.Range(0,simpleList.Count);
			switch (simpleList[i]) {
			case 0:
				string rs=Ulti.RandomFromList(animalTypes,specificity.Type);
				if (rs=="Insect") {
					result="is an "+rs.ToLower();
				}
				else {
					result="is a "+rs.ToLower();
				}
			break;
			case 1:
				int rl=Ulti.RandomFromList(animalLegCounts,specificity.LegsCount);
				if (rl>=2) {
					result="has "+rl+" legs";
				}
				else {
					result="has "+rl+" leg";
				}
			break;
			case 2:
				result="has wings";
			break;
			}


			return result;
		}

		/// <summary>
		/// DataIndex wraps modulo the pool size, so with 50 sets the 51st call returns set 0 again.
		/// </summary>
		public RWASet GetData() {
			RWASet result=DataPool[DataIndex%DataPool.Count];
			DataIndex++;
			return result;
		}

		private List<AnimalSpecificity> GetAnimalInPack(List<string> packs) {
			List<AnimalSpecificity> result=new List<AnimalSpecificity>();
			foreach (AnimalSpecificity spec in AnimalPackage.param) {
				if (packs.Contains(spec.Pack)) {
					result.Add(spec);
				}
			}
			return result;
		}

		private List<string> GetAnimalName(List<string> packs) {
			List<string> result=new List<string>();
			foreach (AnimalSpecificity spec in AnimalPackage.param) {
				// Animals of type "Others" and this fixed set of names never become the subject of
				// a statement.
				if ((packs.Contains(spec.Pack))&&(spec.Type != "Others")&&(spec.Name!="Pillbug")&&
				    (spec.Name!="Caterpillar")&&(spec.Name!="Millipede")&&(spec.Name!="Centipede")&&
				    (spec.Name!="Kangaroo")) {
					result.Add(spec.Name);
				}
			}
			return result;
		}

		/// <summary>
		/// Draws indexes without repeats, refilling from Ulti.NumberSeries sized by
		/// AnimalNames.Count once the list is empty.
		/// </summary>
		private int GetAvaiableIndex() {
			if (avaiableIndex.Count<=0) {
				avaiableIndex=Ulti.NumberSeries(AnimalNames.Count);
			}
			
			int randomIndex=UnityEngine.Random.Range(0,avaiableIndex.Count);
			int result=avaiableIndex[randomIndex];
			avaiableIndex.RemoveAt(randomIndex);
			return result;
		}

		private AnimalSpecificity GetAnimalFromName(string name) {
			foreach (AnimalSpecificity spec in AnimalPackage.param) {
				if (spec.Name==name) {
					return spec;
				}
			}
			// A name with no match yields a default AnimalSpecificity rather than null.
			return new AnimalSpecificity();
		}

	}
}
