/*
 * Builds a pool of 50 question sets for the current level, each asking which animal has wings.
 * CreateDataPool first loads the level's tuning values and the unlocked pack's animals into
 * fields, and CreateSetSAAD reads them for every set. Each set has five subquestions with one
 * winged animal listed first, followed by a growing number of wingless ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Backend;

namespace Backend
{
    public class SAADDataFactory : DataFactory
    {
        public AnimalPackage AnimalPackage;
        public AnimalConfig AnimalConfig;
        public GeneralConfig GeneralConfig;
        /// <summary>
        /// Filled by CreateDataPool for the current level; G_BtnCount1 sets the option count in
        /// each subquestion.
        /// </summary>
        GeneralVariable generalVariable;

        [NonSerialized] public List<SAADSet> DataPool = new List<SAADSet>();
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
                DataPool.Add(CreateSetSAAD());
            }
        }

        private SAADSet CreateSetSAAD()
        {
            SAADSet set = new SAADSet();
            int SubQuestionCount = 5;

            set.SubSets = new List<SAADSubSet>();
            // An animal with HasWings equal to 1 is a correct answer, and one equal to 0 is a
            // wrong answer; any other value puts the animal in neither list.
            List<AnimalSpecificity> animalCorrect = (List<AnimalSpecificity>)Animals.Where(p => p.HasWings == 1).ToList();
            List<AnimalSpecificity> animalWrong = (List<AnimalSpecificity>)Animals.Where(p => p.HasWings == 0).ToList();


            int OptionCount = 0;
            for (int i = 0; i < SubQuestionCount; i++)
            {
                SAADSubSet subset = new SAADSubSet();
                subset.Options = new List<string>();

                // One more option per subquestion. With G_BtnCount1 = 5 the counts run 3, 4, 5, 6
                // and 7, capped at the number of wingless animals.
                OptionCount = Mathf.RoundToInt((generalVariable.G_BtnCount1 + 1) / 2) + (i);
                OptionCount = OptionCount > animalWrong.Count ? animalWrong.Count : OptionCount;

                // Requires at least one winged animal in the unlocked pack, and may pick the same
                // animal in several subquestions.
                string NameAnimalCorrect = animalCorrect[UnityEngine.Random.Range(0, animalCorrect.Count)].Name;
                subset.NameAnimalCorrect = NameAnimalCorrect;
                subset.Options.Add(NameAnimalCorrect);

                // OptionCount - 1 wingless names follow the correct name, giving OptionCount names
                // in all.
                List<AnimalSpecificity> optionAnimalNameWrong = Ulti.RandomUniqueListFromList(animalWrong, OptionCount - 1);
                foreach (var item in optionAnimalNameWrong)
                {
                    subset.Options.Add(item.Name);
                }
                // A fixed 3 by 3 grid, so nine cells are passed on whatever the number of options.
                subset.RowColumn = new RowColumn(3, 3);
                subset.ShuffledList = Ulti.ListSufferedIndex(subset.RowColumn.Row * subset.RowColumn.Column);
                set.SubSets.Add(subset);
            }
            return set;
        }

    }
}
