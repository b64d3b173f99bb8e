/*
 * Builds a pool of 50 country questions for the current level. CreateDataPool first reads the
 * level's GeneralVariable and the eligible country names, then builds each set: it picks a target
 * name through a shrinking index list that refills when empty, forms the answers from the pack and
 * the level's button count, and sizes a grid and timer. GetData then hands the sets out in turn
 * and wraps around.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Backend
{
    public class CountryDataFactory : DataFactory
    {
        public GeneralConfig GeneralConfig;
        public CountryConfig CountryConfig;
        public CountryPackage CountryPackage;

        private GeneralVariable currentGeneralVariable;

        private List<string> CountryPack;

        [NonSerialized] public List<CountrySet> DataPool = new List<CountrySet>();
        [NonSerialized] private List<int> avaiableIndex = new List<int>();
        

        public override void CreateDataPool()
        {
            currentGeneralVariable = GeneralConfig.GeneralVariables[GameData.Instance.Level];
            // Cleared so the next draw refills it for the new CountryPack. Indices left over from
            // a larger pack would otherwise run past this one.
            avaiableIndex.Clear();
            CountryPack = GetCountryNames(CountryConfig.UnlockedPacks[GameData.Instance.Level].Packs);
            DataPool.Clear();
            for (int i = 0; i < 50; i++)
            {
                DataPool.Add(CreateCountrySet());
            }
        }

        CountrySet CreateCountrySet()
        {
            var countSet = new CountrySet();
            countSet.CountryName = CountryPack[GetAvaiableIndex()];
            int btns = currentGeneralVariable.G_BtnCount1;
            countSet.Answers = Ulti.RandomUniqueListFromListThenAdd(CountryPack,btns,new List<string>(){countSet.CountryName});
            countSet.RowColumn = Ulti.CalculateRowColumn(countSet.Answers.Count);
            countSet.ShuffledList = Ulti.ListSufferedIndex(countSet.RowColumn.Row * countSet.RowColumn.Column);
            countSet.Time = currentGeneralVariable.G_Timer;

            return countSet;
        }

        public CountrySet GetData()
        {
            // Wraps around the pool. With 50 sets, DataIndex 50 returns set 0 again.
            var data = DataPool[DataIndex%DataPool.Count];

            DataIndex++;
            return data;
        }


        int GetAvaiableIndex()
        {
            // Draws indices without replacement, and the list is refilled only once it is empty.
            // With [4, 7, 9] and Random.Range(0, 3) giving 1, the result is 7 and [4, 9] remains.
            if (avaiableIndex.Count <=0)
            {
                avaiableIndex = Ulti.NumberSeries(CountryPack.Count);
            }
            int i = UnityEngine.Random.Range(0,avaiableIndex.Count);
            int q = avaiableIndex[i];
            avaiableIndex.RemoveAt(i);
            return q;
        }

        List<string> GetCountryNames(List<string> packs)
        {
            List<string> result = new List<string>();
            foreach (var country in CountryPackage.Countries)
            {
                // Keeps only countries whose Capital and Continent are both set and whose Pack is
                // one of the unlocked packs.
                if (country.Capital != string.Empty && country.Continent != string.Empty && packs.Contains(country.Pack))
                {
                    result.Add(country.Name);
                }
            }
            return result;
        }
    }
}
