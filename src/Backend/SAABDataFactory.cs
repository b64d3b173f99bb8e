/*
 * Builds a pool of 50 question sets for the current level, each asking which animal has a given
 * number of legs. CreateDataPool first loads the level's tuning values and the animals in its
 * unlocked pack into fields. CreateSetSAAB then reads those fields for every set, so they must be
 * filled before any set is made. Each set holds five subquestions, and each subquestion has one
 * correct animal name followed by a growing number of wrong names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Backend;

namespace Backend
{
    public class SAABDataFactory : DataFactory
    {
        public AnimalPackage AnimalPackage;
        public AnimalConfig AnimalConfig;
        public GeneralConfig GeneralConfig;
        /// <summary>
        /// Filled by CreateDataPool from the entry at the current level's index; CreateSetSAAB
        /// reads G_BtnCount1 from it to size each subquestion.
        /// </summary>
        GeneralVariable generalVariable;

        [NonSerialized] public List<SAABSet> DataPool = new List<SAABSet>();
        /// <summary>
        /// Animals of the level's unlocked pack, replaced on each CreateDataPool call and shared by
        /// every set built in that call.
        /// </summary>
        List<AnimalSpecificity> Animals;

        public override void CreateDataPool()
        {
            base.CreateDataPool();

            generalVariable = GeneralConfig.GeneralVariables[GameData.Instance.Level];

            UnlockedPacks pack = AnimalConfig.UnlockedPacks[GameData.Instance.Level];
            Animals = AnimalPackage.GetAnimalsInPack(pack);

            DataPool.Clear();
            for (int i = 0; i < 50; i++)
            {
                DataPool.Add(CreateSetSAAB());
            }
        }

        private SAABSet CreateSetSAAB()
        {
            SAABSet set = new SAABSet();
            int SubQuestionCount = 5;

            set.SubSets = new List<SAABSubSet>();
            // One leg count per animal type, taken from that type's first animal, with negative
            // counts left out. Types that share a count each add it, so a shared count is drawn
            // more often.
            List<int> legs = (List<int>)Animals.Where(t => t.LegsCount >= 0).GroupBy(q => q.Type).Select(g => g.First().LegsCount).ToList();
            int animalLegCount = legs[UnityEngine.Random.Range(0, legs.Count)];
            set.AnimalCountLegs = animalLegCount;

            // animalCorrect cannot be empty here, because the drawn count was read from an animal
            // in the same list.
            List<AnimalSpecificity> animalCorrect = (List<AnimalSpecificity>)Animals.Where(p => p.LegsCount == animalLegCount).ToList();
            List<AnimalSpecificity> animalWrong = (List<AnimalSpecificity>)Animals.Where(p => p.LegsCount != animalLegCount).ToList();

            int OptionCount = 0;

            for (int i = 0; i < SubQuestionCount; i++)
            {
                SAABSubSet subset = new SAABSubSet();
                subset.Options = new List<string>();

                // Each subquestion gets one more option than the one before. With G_BtnCount1 = 5
                // the counts for i = 0 to 4 are 3, 4, 5, 6 and 7, and the next line caps them at
                // the number of wrong animals.
                OptionCount = Mathf.RoundToInt((generalVariable.G_BtnCount1 + 1) / 2) + (i);
                OptionCount = OptionCount >= animalWrong.Count ? animalWrong.Count : OptionCount;

                string NameAnimalCorrect = animalCorrect[UnityEngine.Random.Range(0, animalCorrect.Count)].Name;
                subset.NameAnimalCorrect = NameAnimalCorrect;
                // The correct name always sits first in Options, before any wrong names.
                subset.Options.Add(NameAnimalCorrect);

                // Adds OptionCount - 1 wrong names after the correct one, so the subquestion shows
                // OptionCount names in total.
                List<AnimalSpecificity> optionAnimalNameWrong = Ulti.RandomUniqueListFromList(animalWrong, OptionCount - 1);
                foreach (var item in optionAnimalNameWrong)
                {
                    subset.Options.Add(item.Name);
                }
                // The grid is fixed at 3 by 3, so ListSufferedIndex is always given nine cells
                // whatever the option count.
                subset.RowColumn = new RowColumn(3, 3);
                subset.ShuffledList = Ulti.ListSufferedIndex(subset.RowColumn.Row * subset.RowColumn.Column);
                set.SubSets.Add(subset);
            }
            return set;
        }

    }
}
