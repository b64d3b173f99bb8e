/*
 * Builds a pool of 50 question sets in which the player sorts animals by how many legs they have.
 * CreateDataPool calls getAllAnimal first, which picks a random group of leg counts from the
 * current level's unlocked animals and keeps the animals that match them. CreateSetSIAB then uses
 * those fields to make each set: the chosen leg counts become the buttons, and 15 random animals
 * become the names to sort. All sets in one pool share the same leg-count choices.
 */
using System;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

namespace Backend
{
    public class SIABDataFactory : DataFactory
    {
        public AnimalPack AnimalPack;
        public AnimalPackage AnimalPackage;
        public AnimalConfig AnimalConfig;

        /// <summary>
        /// Leg counts chosen for this pool. Each set copies them as its button values, in this
        /// order.
        /// </summary>
        private List<int> animalSelects;


        [NonSerialized]
        public List<SIABSet> DataPool = new List<SIABSet>();

        private List<AnimalSpecificity> allAnimals = new List<AnimalSpecificity>();
        public override void CreateDataPool()
        {
            base.CreateDataPool();
            DataPool.Clear();
            getAllAnimal();
            for (int k = 0; k < 50; k++)
            {
                DataPool.Add(CreateSetSIAB());
            }
        }

        void getAllAnimal()
        {
            UnlockedPacks currentUnlockPacks = AnimalConfig.UnlockedPacks[GameData.Instance.Level];
            List<AnimalSpecificity> animals = AnimalPackage.GetAnimalsInPack(currentUnlockPacks);
            // Drops the listed leg counts and the two named animals, then groups by LegsCount to
            // keep each count once.
            List<int> legCounts = animals
                .Where(y => (y.LegsCount != -1 && y.LegsCount != 0 && y.LegsCount != 5 && y.LegsCount != 8 && y.Name != "Wallaby" && y.Name != "Kangaroo"))
                .GroupBy(y => y.LegsCount).Select(g => g.Key)
                .ToList<int>();
            int animalselectcounts;
            if (legCounts.Count <= 2)
            {
                animalselectcounts = 2;
            }
            else
            {
                // Random.Range with int bounds excludes the upper bound, giving 2 to
                // legCounts.Count. For example, 5 counts gives 2 to 5, which the cap below reduces
                // to 2 or 3.
                animalselectcounts = UnityEngine.Random.Range(2, legCounts.Count + 1);
            }
            if (animalselectcounts >= 3)
                animalselectcounts = 3;
            animalSelects = Ulti.RandomUniqueListFromList<int>(legCounts, animalselectcounts);

            // The match is on leg count alone, checked against the full unfiltered list. The name
            // exclusions above only limit which counts can be picked.
            allAnimals.Clear();
            for (int i = 0; i < animals.Count; i++)
            {
                for (int j = 0; j < animalSelects.Count; j++)
                {
                    if (animals[i].LegsCount == animalSelects[j])
                    {
                        allAnimals.Add(animals[i]);
                    }
                }
            }

        }

        SIABSet CreateSetSIAB()
        {
            SIABSet set = new SIABSet();

            int questionCount = 15;
            set.NameAnimals = new List<string>();
            set.LegCountAnimals = new List<int>();
            set.AnswerLegCountCorrects = new List<int>();

            for (int i = 0; i < animalSelects.Count; i++)
            {
                set.LegCountAnimals.Add(animalSelects[i]);
            }

            int lastIndex = -1;
            // An index equal to the previous draw is retried with i--, so the same animal never
            // appears twice in a row.
            for (int i = 0; i < questionCount; ++i)
            {
                int index = UnityEngine.Random.Range(0, allAnimals.Count);
                if (lastIndex == index)
                {
                    i--;
                }
                else
                {
                    AnimalSpecificity animal = allAnimals[index];
                    set.NameAnimals.Add(animal.Name);
                    set.AnswerLegCountCorrects.Add(animal.LegsCount);
                    lastIndex = index;

                }
            }

            // One row with one button column per chosen leg count.
            set.RowColumn = new RowColumn(1, animalSelects.Count);
            set.ShuffledList = Ulti.ListSufferedIndex(set.RowColumn.Row * set.RowColumn.Column);
            return set;
        }
    }
}
