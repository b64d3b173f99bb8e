/*
 * Builds a pool of 50 question sets for the current level, each naming a continent and asking for
 * a country on it. CreateDataPool first loads the level's tuning values and calls getDataWorld to
 * gather the countries of the unlocked packs. CreateSetSACC then draws every set from that list.
 * Each subquestion lists one correct country first, then wrong countries from other continents,
 * with a parallel list of flags marking which option is correct.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Backend;

namespace Backend
{
    public class SACCDataFactory : DataFactory
    {
        public GeneralConfig GeneralConfig;
        public CountryPackage CountryPackage;
        public CountryConfig CountryConfig;
        /// <summary>
        /// Filled for the current level by CreateDataPool; G_BtnCount1 sizes each subquestion.
        /// </summary>
        GeneralVariable generalVariable;

        [System.NonSerialized] public List<SACCSet> DataPool = new List<SACCSet>();
        /// <summary>
        /// The list is cleared and refilled by getDataWorld on each call to CreateDataPool.
        /// </summary>
        List<Country> saveListCountry = new List<Country>();

        public override void CreateDataPool()
        {
            base.CreateDataPool();

            generalVariable = GeneralConfig.GeneralVariables[GameData.Instance.Level];

            getDataWorld();

            DataPool.Clear();
            for (int i = 0; i < 50; i++)
            {
                DataPool.Add(CreateSetSACC());
            }
        }

        /// <summary>
        /// Keeps each country whose Pack equals any unlocked pack name. The break stops at the
        /// first match, so a country is added once even when pack names repeat.
        /// </summary>
        private void getDataWorld()
        {
            saveListCountry.Clear();
            List<string> packs = CountryConfig.UnlockedPacks[GameData.Instance.Level].Packs;
            foreach (var idx in CountryPackage.Countries)
            {
                foreach (var item in packs)
                {
                    if (idx.Pack == item)
                    {
                        saveListCountry.Add(idx);
                        break;
                    }
                }
            }
        }

        private SACCSet CreateSetSACC()
        {
            SACCSet set = new SACCSet();
            int SubQuestionCount = 5;

            set.SubSets = new List<SACCSubSet>();
            // The continent is chosen through a random country, so continents with more unlocked
            // countries come up more often, and countryCorrect always has at least one entry.
            string nameC = saveListCountry[UnityEngine.Random.Range(0, saveListCountry.Count)].Continent;
            set.NameContinent = nameC;
            List<Country> countryCorrect = (List<Country>)saveListCountry.Where(p => p.Continent == nameC).ToList();
            List<Country> countryWrong = (List<Country>)saveListCountry.Where(p => p.Continent != nameC).ToList();

            // This starting value of 3 is overwritten on the first pass of the loop.
            int OptionCount = 3;
            for (int i = 0; i < SubQuestionCount; i++)
            {
                SACCSubSet subset = new SACCSubSet();
                subset.Options = new List<string>();
                // IsAnswerCorrect runs parallel to Options and in the same order: true for the
                // correct country at index 0, false for each wrong one. SACCBot reads these flags
                // to find the answer.
                subset.IsAnswerCorrect = new List<bool>();

                // With G_BtnCount1 = 5 the counts run 3, 4, 5, 6 and 7, capped at the number of
                // countries on other continents.
                OptionCount = Mathf.RoundToInt((generalVariable.G_BtnCount1 +1) / 2) + (i);
                OptionCount = OptionCount > countryWrong.Count ? countryWrong.Count : OptionCount;

                string NameCountryCorrect = countryCorrect[UnityEngine.Random.Range(0, countryCorrect.Count)].Name;
                subset.IsAnswerCorrect.Add(true);
                subset.Options.Add(NameCountryCorrect);

                // Adds OptionCount - 1 countries from other continents, each given a false flag to
                // keep both lists aligned.
                List<Country> optionCountryNameWrong = Ulti.RandomUniqueListFromList(countryWrong, OptionCount - 1);
                foreach (var item in optionCountryNameWrong)
                {
                    subset.Options.Add(item.Name);
                    subset.IsAnswerCorrect.Add(false);
                }
                // A fixed 3 by 3 grid, so nine cells are always passed to ListSufferedIndex.
                subset.RowColumn = new RowColumn(3, 3);
                subset.ShuffledList = Ulti.ListSufferedIndex(subset.RowColumn.Row * subset.RowColumn.Column);
                set.SubSets.Add(subset);
            }
            return set;
        }

    }
}
