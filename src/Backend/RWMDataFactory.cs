/*
 * Fills DataPool with 50 sets of five CheckMath equations for the current level and hands them out
 * in order, wrapping around after the last set.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Backend
{
	public class RWMDataFactory : DataFactory
	{
		public CheckMath CheckMath;
		[System.NonSerialized]
		public List<RWMSet> DataPool = new List<RWMSet>();

		public override void CreateDataPool () {
			base.CreateDataPool ();
			DataPool.Clear();
			for (int i=0;i<50;i++) {
				DataPool.Add(CreateRWMSet());
			}
		}

		private RWMSet CreateRWMSet () {
			RWMSet result;
			result=new RWMSet();
			
			result.SetValues=new List<CheckMathData>();
			for (int i=0;i<5;i++) {
				result.SetValues.Add(CheckMath.GetMathEquation(GameData.Instance.Level));
			}
			
			
			return result;
		}

		public RWMSet GetData () {
			// With 50 sets, the 51st call returns set 0.
			RWMSet result=DataPool[DataIndex%DataPool.Count];
			DataIndex++;
			return result;
		}

	}
}
