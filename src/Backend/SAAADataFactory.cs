/*
 * Builds 50 animal-type sets from the animals unlocked at the current GameData level. Each set
 * draws one animal type at random and then builds seven subsets. Subset i holds one animal of that
 * type followed by 2 + i animals of other types, and each subset gets a 3×3 grid and a shuffled
 * index list for laying out its buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Backend
{
    public class SAAADataFactory : DataFactory
    {
        public AnimalPackage AnimalPackage;
        public AnimalConfig AnimalConfig;

        [NonSerialized]
        public List<SAAASet> DataPool = new List<SAAASet>();
        /// <summary>
        /// Filled by CreateDataPool, and CreateSetSAAA reads it, so the pool must be created before
        /// any set is built.
        /// </summary>
        List<AnimalSpecificity> Animals;

        public override void CreateDataPool()
        {
            base.CreateDataPool();
            // The unlocked packs are looked up by the current level, which decides the animals
            // that can appear.
            UnlockedPacks unlockedPacks = AnimalConfig.UnlockedPacks[GameData.Instance.Level];
            Animals = AnimalPackage.GetAnimalsInPack(unlockedPacks);
            DataPool.Clear();

            for (int i = 0; i < 50; i++)
            {
                DataPool.Add(CreateSetSAAA());
            }
        }

        SAAASet CreateSetSAAA()
        {
            var set = new SAAASet();
            var subsetQuantity = 7;
            set.SubSets = new List< SAAASubSet > ();


            // Grouping by Type gives one entry per distinct type, because each group's first
            // element has the group's type.
            var distinctAnimalTypes = Animals.GroupBy(q => q.Type).Select(g => { return g.First().Type; }).ToList();

            // The integer Random.Range excludes its upper bound, so any index from 0 to Count − 1
            // can come out.
            var animalType = distinctAnimalTypes[UnityEngine.Random.Range(0,distinctAnimalTypes.Count)];
            set.AnimalType = animalType;


            var subAnimalsByType = Animals.Where(p => p.Type == animalType).ToList();
            var subAnimalsNotByType = Animals.Where(p => p.Type != animalType).ToList();

            var optionsQuantity = 3;
            
            for (int i = 0; i < subsetQuantity; i++)
            {
                
                var subset = new SAAASubSet();
                subset.Options = new List<string>();

                // The option count grows with the subset index: subset 0 has 3 options and subset
                // 6 has 9, which fills the 3×3 grid.
                optionsQuantity = 3 + i;
                // The correct animal is drawn with replacement, so the same name can be the answer
                // in several subsets.
                var correctOption = subAnimalsByType[UnityEngine.Random.Range(0, subAnimalsByType.Count)].Name;

                // The correct name is always placed at Options[0]; the other options come after
                // it.
                subset.Options.Add(correctOption);

                var otherOptions = Ulti.RandomUniqueListFromList<AnimalSpecificity>(subAnimalsNotByType, optionsQuantity - 1);

                foreach (var item in otherOptions)
                {
                    subset.Options.Add(item.Name);
                }

                subset.RowColumn = new RowColumn(3, 3);
                // The shuffled indices cover all 9 grid cells, not just the options in use.
                subset.ShuffledList = Ulti.ListSufferedIndex(subset.RowColumn.Row * subset.RowColumn.Column);
                set.SubSets.Add(subset);
            }



            return set;
        }

    }
}
