/*
 * Builds the pool of fifty country-to-continent rounds for the current level. CreateDataPool
 * filters CountryPackage down to the countries in the level's unlocked packs, derives the
 * continent list and the button count from the level's settings, and then calls CreateSetSICA
 * fifty times. Each set reads the Countries, Continents and numberButton fields that
 * CreateDataPool has just filled, so CreateDataPool must run first. A set holds the continent
 * labels for its buttons, fifteen country names to sort and a one-row button layout with its index
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Backend
{

    public class SICADataFactory : DataFactory
    {

        public GeneralConfig GeneralConfig;
        public CountryConfig CountryConfig;
        public CountryPackage CountryPackage;

        [NonSerialized]
        public List<SICASet> DataPool = new List<SICASet>();

        private GeneralVariable currentGeneralVariable;

        [NonSerialized]
        private List<int> avaiableIndex = new List<int>();

        List<Country> Countries = new List<Country>();

        List<string> Continents;

        /// <summary>
        /// Number of continent buttons per set, kept between 2 and 4; written by CreateDataPool and
        /// read by every CreateSetSICA call.
        /// </summary>
        int numberButton;

        public override void CreateDataPool()
        {
            base.CreateDataPool();
            // GameData.Instance.Level indexes both UnlockedPacks and GeneralVariables, so both
            // config lists need an entry for the current level.
            Countries = GetCountry(CountryConfig.UnlockedPacks[GameData.Instance.Level].Packs);
            currentGeneralVariable = GeneralConfig.GeneralVariables[GameData.Instance.Level];

            // Countries with an empty continent contribute no button label; each continent appears
            // once.
            Continents = Countries.Where(a => a.Continent != string.Empty).Select(item => item.Continent).Distinct().ToList();

            // Half of G_BtnCount1, rounded up, then clamped to 2..4. Example: G_BtnCount1 = 5
            // gives Ceil(2.5) = 3 buttons; 1 gives 1, raised to 2; 10 gives 5, lowered to 4.
            numberButton = (int)Mathf.Ceil(currentGeneralVariable.G_BtnCount1 / 2.0f);
            if (numberButton < 2)
            {
                numberButton = 2;
            }
            else if (numberButton > 4)
            {
                numberButton = 4;
            }

            // With fewer than four buttons, Oceania is dropped from the continent choices, so it
            // can appear only on four-button sets.
            if (numberButton != 4)
            {
                Continents.Remove("Oceania");
            }

            // Clearing first makes a repeated call replace the fifty sets instead of adding fifty
            // more.
            DataPool.Clear();

            for (int index = 0; index < 50; index++)
            {
                DataPool.Add(CreateSetSICA());
            }
        }

        private SICASet CreateSetSICA()
        {
            SICASet result = new SICASet();
            int series = 15;

            // The first numberButton entries of this index list become the set's continents, and
            // each taken entry is removed so no list position is used twice. Continents must hold
            // at least numberButton items, or the [0] lookup fails.
            List<int> avaiableContinents = Ulti.ListSufferedIndex(Continents.Count);

            result.Continents = new List<string>();
            for (int index = 0; index < numberButton; index++)
            {
                result.Continents.Add(Continents[avaiableContinents[0]]);
                avaiableContinents.RemoveAt(0);
            }

            //Create country by continent

            Dictionary<string, List<string>> contries = new Dictionary<string, List<string>>();

            // Groups the unlocked country names under each chosen continent, so every country
            // drawn below belongs to one of this set's buttons.
            foreach (var continent in result.Continents)
            {
                List<string> countriesByContinent = new List<string>();
                foreach (var country in Countries)
                {

                    if (country.Continent == continent)
                    {
                        countriesByContinent.Add(country.Name);
                    }
                }
                contries.Add(continent, countriesByContinent);
            }

            result.Countries = new List<string>();
            string tempContinent = string.Empty;
            // Draws fifteen countries: first a random chosen continent, then a random country
            // within it. With int arguments, Random.Range excludes its upper bound.
            for (int index = 0; index < series; index++)
            {
                string tmpContinent = contries.ElementAt(UnityEngine.Random.Range(0, contries.Count)).Key;

                string tmpCountry;
                int randomCountry = UnityEngine.Random.Range(0, contries[tmpContinent].Count);
                tmpCountry = contries[tmpContinent][randomCountry];
                if (index > 0)
                {
                    // Redraws while the pick repeats the previous country from the same continent,
                    // so no country appears twice in a row; repeats further apart are allowed.
                    while (tmpCountry == result.Countries[result.Countries.Count - 1] && tmpContinent == tempContinent)
                    {
                        tmpContinent = contries.ElementAt(UnityEngine.Random.Range(0, contries.Count)).Key;
                        randomCountry = UnityEngine.Random.Range(0, contries[tmpContinent].Count);
                        tmpCountry = contries[tmpContinent][randomCountry];
                    }
                }

                // Remembers this continent for the repeat check on the next draw.
                tempContinent = tmpContinent;
                result.Countries.Add(tmpCountry);

                if (contries[tmpContinent].Count == 0)
                {
                    contries.Remove(tmpContinent);
                }
            }

            // All buttons sit in one row, so the index list is built for Row * Column =
            // numberButton cells.
            result.RowColumn = new RowColumn(1, numberButton);
            result.ShuffledList = Ulti.ListSufferedIndex(result.RowColumn.Row * result.RowColumn.Column);

            return result;
        }

        /// <summary>
        /// Strips every space and returns each remaining character as its own string: "A B" gives
        /// ["A", "B"], and an empty or all-space input gives an empty list.
        /// </summary>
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
        /// Keeps countries whose Pack is in packs and which have both a continent and a flag image,
        /// in CountryPackage order; each country is added at most once.
        /// </summary>
        List<Country> GetCountry(List<string> packs)
        {

            List<Country> result = new List<Country>();
            foreach (var country in CountryPackage.Countries)
            {
                if (packs.Contains(country.Pack)
                && country.Continent != null
                && country.FlagImage != null)
                {
                    result.Add(country);
                }

            }
            return result;
        }

        /// <summary>
        /// Returns a random entry of avaiableIndex and removes it, so each entry comes out at most
        /// once; when the list is empty it is first refilled from
        /// Ulti.NumberSeries(Countries.Count).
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
        /// Linear search over all of CountryPackage.Countries, not just the unlocked ones. It
        /// returns the first name match, or a new default Country when nothing matches.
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
