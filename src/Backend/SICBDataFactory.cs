/*
 * Builds fifty country-or-city rounds for the current level. CreateDataPool gathers the countries
 * from the level's unlocked packs that have a capital, a continent and a flag, then calls
 * CreateSetSICB fifty times. Each set lists fifteen random country names, with a parallel flag per
 * name saying whether the country itself or its capital is shown, and two answer options in a
 * single row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Backend
{

    public class SICBDataFactory : DataFactory
    {

        public GeneralConfig GeneralConfig;
        public CountryConfig CountryConfig;
        public CountryPackage CountryPackage;

        [NonSerialized]
        public List<SICBSet> DataPool = new List<SICBSet>();

        private GeneralVariable currentGeneralVariable;

        [NonSerialized]
        private List<int> avaiableIndex = new List<int>();

        List<Country> Countries = new List<Country>();
        List<string> Continents;

        public override void CreateDataPool()
        {
            base.CreateDataPool();
            // The level index also selects the GeneralVariable below, so both config lists need an
            // entry for it.
            Countries = GetCountry(CountryConfig.UnlockedPacks[GameData.Instance.Level].Packs);

            currentGeneralVariable = GeneralConfig.GeneralVariables[GameData.Instance.Level];

            Continents = Countries.Select(item => item.Continent).Distinct().ToList();

            DataPool.Clear();
            for (int index = 0; index < 50; index++)
            {
                DataPool.Add(CreateSetSICB());
            }
        }

        private SICBSet CreateSetSICB()
        {
            SICBSet result = new SICBSet();
            int series = 15;
            List<int> avaiableContinents = Ulti.ListSufferedIndex(Continents.Count);

            // Option order matters: index 0 is "country" and index 1 is "city", and SICBTentacle
            // and SICBBot both treat button 0 as the country answer.
            result.Options = new List<string>() { "country", "city" }; ;
            result.QueueCountries = new List<string>();
            result.IsCountry = new List<bool>();

            for (int index = 0; index < series; index++)
            {
                // Names are drawn with replacement, so one country may appear several times, even
                // back to back.
                result.QueueCountries.Add(Countries[UnityEngine.Random.Range(0, Countries.Count())].Name);
                // Range(0, 100) yields 0..99 and only 51..99 pass, so about 49 in 100 entries show
                // the country name and the rest show its capital.
                result.IsCountry.Add(UnityEngine.Random.Range(0, 100) > 50 ? true : false);
            }

            result.RowColumn = new RowColumn(1, 2);
            result.ShuffledList = Ulti.ListSufferedIndex(result.RowColumn.Row * result.RowColumn.Column);

            return result;
        }

        public List<string> GetCellValue(string values)
        {
            string temp = values.Replace(" ", string.Empty);

            char[] arraychar = temp.ToCharArray();

            var temp2 = new List<string>();
            foreach (var item in arraychar)
            {
                temp2.Add(item.ToString());
            }

            return temp2;
        }

        /// <summary>
        /// Loops over packs first, so results are grouped in pack order, and a pack listed twice
        /// adds its countries twice. A country also needs a non-empty Capital, since capitals are
        /// shown for city questions.
        /// </summary>
        List<Country> GetCountry(List<string> packs)
        {
            List<Country> result = new List<Country>();
            foreach (var pack in packs)
            {
                foreach (var country in CountryPackage.Countries)
                {
                    if (country.Pack == pack && country.Capital != string.Empty && country.Continent != null && country.FlagImage != null)
                    {
                        result.Add(country);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a random entry of avaiableIndex and removes it, refilling the list from
        /// Ulti.NumberSeries when it is empty.
        /// </summary>
        int GetAvaiableIndex()
        {
            if (avaiableIndex.Count <= 0)
            {
                avaiableIndex = Ulti.NumberSeries(Countries.Count);
            }
            int randomIndex = UnityEngine.Random.Range(0, avaiableIndex.Count);
            int result = avaiableIndex[randomIndex];
            avaiableIndex.RemoveAt(randomIndex);

            return result;
        }

        /// <summary>
        /// Searches every packaged country by name; when nothing matches, it returns a new default
        /// Country.
        /// </summary>
        Country GetCountryFromName(string name)
        {
            foreach (var country in CountryPackage.Countries)
            {
                if (country.Name == name)
                {
                    return country;
                }
            }
            return new Country();
        }
    }
}
