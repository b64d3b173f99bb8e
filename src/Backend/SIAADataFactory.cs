/*
 * Builds a pool of 50 question sets in which the player sorts animals into their types.
 * CreateDataPool first calls getAllAnimal, which reads the current level's unlocked packs and
 * settings, picks a random group of animal types and keeps only the animals of those types.
 * CreateSetSIAA then builds each set from that shared state: the chosen types become the answer
 * buttons, and 15 randomly drawn animals become the queue of names to sort. Because CreateSetSIAA
 * reads animalSelects and allAnimals, it must run only after getAllAnimal, and every set in one
 * pool shares the same type choices.
 */
using System;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

namespace Backend
{
    public class SIAADataFactory : DataFactory
    {
        public AnimalPack AnimalPack;
        public AnimalPackage AnimalPackage;
        public AnimalConfig AnimalConfig;
        public GeneralConfig GeneralConfig;

        /// <summary>
        /// Types picked for this pool by getAllAnimal. Each set copies them as its button labels,
        /// in this order.
        /// </summary>
        private List<string> animalSelects;
        private List<string> Continents;

        /// <summary>
        /// Animals whose type is in animalSelects. CreateSetSIAA draws its questions from this
        /// list.
        /// </summary>
        private List<AnimalSpecificity> allAnimals = new List<AnimalSpecificity>();
        private GeneralVariable generalVariable;

        /// <summary>
        /// Rebuilt by each CreateDataPool call. It is kept out of Unity serialization so the
        /// generated sets are never saved with the object.
        /// </summary>
        [NonSerialized]
        public List<SIAASet> DataPool = new List<SIAASet>();
        public override void CreateDataPool()
        {
            base.CreateDataPool();
            DataPool.Clear();
            getAllAnimal();
            for (int k = 0; k < 10 * 5; k++)
            {
                DataPool.Add(CreateSetSIAA());
            }
        }

        void getAllAnimal()
        {
            UnlockedPacks currentUnlockPacks = AnimalConfig.UnlockedPacks[GameData.Instance.Level];
            generalVariable = GeneralConfig.GeneralVariables[GameData.Instance.Level];
            List<AnimalSpecificity> animals = AnimalPackage.GetAnimalsInPack(currentUnlockPacks);
            // Distinct types, in the order they first appear in the unlocked animals.
            List<String> animaltypes = animals.GroupBy(q => q.Type).Select(g => g.First().Type).ToList();
            int animalselectcounts;
            if (animaltypes.Count <= 2)
                animalselectcounts = 2;
            else
                animalselectcounts = Mathf.RoundToInt((float)((generalVariable.G_BtnCount1 + 1) / 2)) + UnityEngine.Random.Range(0, 3);
            // The count is raised to at least the number of distinct types and then capped at 4.
            // With six types the result is always 4.
            if (animalselectcounts < animaltypes.Count)
                animalselectcounts = animaltypes.Count;
            if (animalselectcounts > 4)
                animalselectcounts = 4;
            animalSelects = Ulti.RandomUniqueListFromList(animaltypes, animalselectcounts);

            // The list is a reused field, so it is cleared before refilling; otherwise animals
            // from an earlier level would remain.
            allAnimals.Clear();
            for (int i = 0; i < animals.Count; i++)
            {
                for (int j = 0; j < animalSelects.Count; j++)
                {
                    if (animals[i].Type == animalSelects[j])
                    {
                        allAnimals.Add(animals[i]);
                    }
                }
            }
        }

        SIAASet CreateSetSIAA()
        {
            SIAASet set = new SIAASet();

            int questionCount = 15;
            set.NameAnimals = new List<string>();
            set.TypeAnimals = new List<string>();
            set.AnswerTypeCorrects = new List<string>();

            for (int i = 0; i < animalSelects.Count; i++)
            {
                set.TypeAnimals.Add(animalSelects[i]);
            }

            int lastIndex = -1;
            // An index equal to the previous one is rejected and i-- repeats the iteration. The
            // same animal never appears twice in a row, though it can come back later in the set.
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
                    set.AnswerTypeCorrects.Add(animal.Type);
                    lastIndex = index;

                }
            }

            // One row with one column per selected type, so there is one button for each type.
            set.RowColumn = new RowColumn(1, animalSelects.Count);
            // The shuffled index list has Row * Column entries, one for each button slot.
            set.ShuffledList = Ulti.ListSufferedIndex(set.RowColumn.Row * set.RowColumn.Column);
            return set;
        }
    }
}
