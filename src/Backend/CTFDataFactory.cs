/*
 * Pre-generates 50 defusing sets and hands them out in turn through GetData. Each set has three
 * fuse entries that share the current level's defuse zone and speed, while each gets its own
 * random start delay.
 */
using System.Collections.Generic;
using Backend;
using UnityEngine;

namespace Backend
{
    public class CTFDataFactory : DataFactory
    {
        public DTBDefuseConfig DefuseConfig;

        [System.NonSerialized]
        public List<CTFSet> DataPool = new List<CTFSet>();
        
		public override void CreateDataPool()
		{
			base.CreateDataPool ();
			DataPool.Clear();
			for (int i = 0; i < 50; i++)
			{
				DataPool.Add(CreateCTFSet());
			}
		}

        private CTFSet CreateCTFSet()
        {
            CTFSet ctfSet = new CTFSet();
            ctfSet.SetValues = new List<CTFData>();
            // The level is read when each set is built, so the pool reflects the level in effect
            // when CreateDataPool runs.
            var defuseData = DefuseConfig.DefuseValues[GameData.Instance.Level];
            for (int i = 0; i < 3; i++)
            {
                CTFData ctfData = new CTFData();
                ctfData.DefuseZone = defuseData.DefuseZone;
                ctfData.Speed = defuseData.Speed;
                // The float Random.Range includes both ends, so each fuse's delay lies between 0
                // and 1 inclusive.
                ctfData.Delay = Random.Range(0f,1f);
                ctfSet.SetValues.Add(ctfData);
            }
            return ctfSet;
        }

        public CTFSet GetData()
        {
            // The modulo wraps the index; with 50 sets, DataIndex 50 returns set 0 again.
            CTFSet returnData = DataPool[(DataIndex) % (DataPool.Count)];
            DataIndex++;
            return returnData;
        }
    }
}
