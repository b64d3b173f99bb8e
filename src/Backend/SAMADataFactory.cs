/*
 * Builds the SAMA number puzzles for the current level. CreateDataPool reads the level's general
 * and math config, then fills the shared DataPool with 50 sets. Each set asks for the largest
 * number, the smallest number or a prime, and holds five subsets. Each subset in a set has one
 * more option than the one before, and its values come from the level range scaled by the subset's
 * position. The find helpers write the options and a parallel list of flags, where true marks the
 * correct option. CreateDataPool must run before CreateSetSAMA, because it sets the level config
 * fields that CreateSetSAMA reads.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

namespace Backend
{
    public class SAMADataFactory : DataFactory
    {
        public GeneralConfig GeneralConfig;
        public MathConfigPakage MathConfigPakage;

        private GeneralVariable generalVariable;
        private MathCategoryVariable mathCategoryVariables;
        /// <summary>
        /// This list is filled in place, never replaced. The brain and its challenge data hold this
        /// same reference.
        /// </summary>
        [System.NonSerialized] public List<SAMASet> DataPool = new List<SAMASet>();

        public override void CreateDataPool()
        {
            base.CreateDataPool();

            // Both config tables are indexed by the current level, so each needs an entry for that
            // level.
            generalVariable = GeneralConfig.GeneralVariables[GameData.Instance.Level];
            mathCategoryVariables = MathConfigPakage.MathCategoryVariables[GameData.Instance.Level];

            DataPool.Clear();
            // The integer overload of Random.Range excludes its upper bound, so the offset is 0, 1
            // or 2. It shifts where the question-type cycle starts.
            int randomIndex = UnityEngine.Random.Range(0, 3);
            for (int i = 0; i < 50; i++)
            {
                // Set i gets order i + offset. With offset 1, the first orders are 1, 2, 3, which
                // give Smallest, prime, Largest.
                DataPool.Add(CreateSetSAMA(i + randomIndex));
            }
        }

        /// <summary>
        /// Picks the question type from order: a multiple of 3 gives Largest, any other even order
        /// gives prime, and the rest give Smallest. Orders 0 through 5 give Largest, Smallest,
        /// prime, Largest, prime, Smallest, and the cycle repeats every 6.
        /// </summary>
        private SAMASet CreateSetSAMA(int order)
        {
            var set = new SAMASet();
            SAMAEnumNumber SAMAType = SAMAEnumNumber.MAX;
            if (order % 3 == 0)
            {
                set.Question = "Largest";
                SAMAType = SAMAEnumNumber.MAX;
            }
            else if (order % 2 == 0)
            {
                set.Question = "prime";
                SAMAType = SAMAEnumNumber.PRIME;
            }
            else
            {
                set.Question = "Smallest";
                SAMAType = SAMAEnumNumber.MIN;
            }
            
            int countSub = 5;
            set.SubSets = new List<SAMASubSet>();
            int numberButton;
            for (int i = 0; i < countSub; i++)
            {
                var subset = new SAMASubSet();
                subset.Options = new List<int>();
                subset.ListAnswers = new List<bool>();

                // The option count starts at half of G_BtnCount1 plus one and grows by one per
                // subset. With G_BtnCount1 = 5, the five subsets ask for 3, 4, 5, 6 and 7 options.
                numberButton = UnityEngine.Mathf.RoundToInt((generalVariable.G_BtnCount1 + 1) / 2) + i;
                int id = i+1;
                // Random.Range(Min*id, Max*id) can yield exactly |Min*id − Max*id| distinct
                // integers. For example, a range of 1..10 with id 2 gives 18 values, from 2 to 19.
                // Capping numberButton here lets randomNumberNotRepeat finish.
                int numberButtonFinal = Mathf.Abs(mathCategoryVariables.C_NumRange.Min*id - mathCategoryVariables.C_NumRange.Max*id);
                if (numberButton >= numberButtonFinal) numberButton = numberButtonFinal;
                List<int> listNumberOptions = randomNumberNotRepeat(mathCategoryVariables.C_NumRange, numberButton, id);

                if (SAMAType == SAMAEnumNumber.MAX)
                {
                    findMax(listNumberOptions, subset);
                }else if (SAMAType == SAMAEnumNumber.MIN)
                {
                    findMin(listNumberOptions, subset);
                }
                else
                {
                    // The prime branch ignores listNumberOptions and builds its own options over
                    // the same scaled range.
                    findPrime(mathCategoryVariables.C_NumRange, subset, id, numberButton);
                }

                // Every subset uses a 3×3 grid, so at most 9 options can be laid out.
                subset.RowColumn = new RowColumn(3, 3);
                subset.ShuffledList = Ulti.ListSufferedIndex(subset.RowColumn.Row * subset.RowColumn.Column);
                set.SubSets.Add(subset);
            }
            return set;
        }


        /// <summary>
        /// Copies the options in order and tracks the running maximum, starting from 0. Because the
        /// values are distinct, at most one flag ends up true.
        /// </summary>
        private void findMax(List<int> list, SAMASubSet subset)
        {
            int max = 0;
            
            for (var i = 0; i < list.Count; ++i)
            {
                int n = list[i];
                
                subset.Options.Add(n);

                if (max < n)
                {
                    max = n;
                }
            }
            
            for (var i = 0; i < list.Count; ++i)
            {
                subset.ListAnswers.Add(list[i] == max);
            }
        }
        /// <summary>
        /// Works like findMax but tracks the minimum, starting from 32000.
        /// </summary>
        private void findMin(List<int> list, SAMASubSet subset)
        {
            int min = 32000;
            
            for (var i = 0; i < list.Count; ++i)
            {
                int n = list[i];
                
                subset.Options.Add(n);

                if (min > n)
                {
                    min = n;
                }
            }
            
            for (var i = 0; i < list.Count; ++i)
            {
                subset.ListAnswers.Add(list[i] == min);
            }
        }
        /// <summary>
        /// Lists every integer in [Min*id, Max*id) and splits them into primes and non-primes. The
        /// correct option is one random prime, always placed at index 0. It is followed by up to
        /// numberButton − 1 distinct non-primes.
        /// </summary>
        private void findPrime(RangeInt range, SAMASubSet subset, int id, int numberButton)
        {
            List<int> listWithPrime = new List<int>();
            List<int> listPrime = new List<int>();
            List<int> listUnPrime = new List<int>();

            for (int i = range.Min*id; i < range.Max*id; i++)
            {
                listWithPrime.Add(i);
            }

            for (int i = 0; i < listWithPrime.Count; i++)
            {
                if (IsPrime(listWithPrime[i]))
                {
                    listPrime.Add(listWithPrime[i]);
                }
                else
                {
                    listUnPrime.Add(listWithPrime[i]);
                }
            }

            int id1 = listPrime[UnityEngine.Random.Range(0, listPrime.Count)];
            
            subset.Options.Add(id1);
            subset.ListAnswers.Add(true);
            
            // The count of distractors is the smaller of numberButton − 1 and the number of
            // non-primes available.
            int Max = listUnPrime.Count < numberButton - 1 ? listUnPrime.Count : numberButton - 1;
            for (int i = 0; i < Max; i++)
            {
                int id2 = UnityEngine.Random.Range(0, listUnPrime.Count);
                subset.Options.Add(listUnPrime[id2]);
                subset.ListAnswers.Add(false);
                // Each picked non-prime is removed, so no distractor repeats.
                listUnPrime.RemoveAt(id2);
            }
        }


        /// <summary>
        /// Draws values until number distinct ones are collected. A duplicate decrements i, so that
        /// draw is retried.
        /// </summary>
        private List<int> randomNumberNotRepeat(RangeInt range, int number, int id)
        {
            List<int> lst = new List<int>();
            for (int i = 0; i < number; i++)
            {
                int id1 = UnityEngine.Random.Range(range.Min*id, range.Max*id);
                if (checkRepeat(lst, id1))
                {
                    i--;
                }
                else
                {
                    lst.Add(id1);
                }
            }

            return lst;
        }

        /// <summary>
        /// Does a linear scan and returns true if n is already in the list.
        /// </summary>
        private bool checkRepeat(List<int> list, int n)
        {
            foreach (var i in list)
            {
                if (i == n)
                {
                    return true;
                }
            }

            return false;
        }

        private bool IsPrime(int candidate)
        {
            // Test whether the parameter is a prime number.
            if ((candidate & 1) == 0)
            {
                if (candidate == 2)
                    return true;
                return false;
            }
            // Only odd divisors up to the square root are tried.
            for (int i = 3; (i * i) <= candidate; i += 2)
            {
                if ((candidate % i) == 0)
                    return false;
            }
            // An odd number with no divisor is prime unless it is 1.
            return candidate != 1;
        }
    }
}
