/*
 * Pre-generates a pool of 50 rock-paper-scissors rounds and hands them out in turn through
 * GetData. Each round is the three real hands in random order as the hands to beat. Its buttons
 * are those same three hands plus decoy hands, shuffled and laid out on a grid sized to the button
 * count. The level's button count decides how many decoys are added.
 */
using System.Collections.Generic;
using UnityEngine;
using Backend;
using System;

namespace Backend
{
    [Serializable]
    public class BTHDataFactory : DataFactory
    {
        public RPSPackage RPSPackage;
        public GeneralConfig GeneralConfig;

        /// <summary>
        /// These are the three hands that can be asked about and answered with; the decoys listed
        /// below only fill button slots.
        /// </summary>
        List<RPSId> RealId = new List<RPSId>{RPSId.Paper,RPSId.Rock,RPSId.Scissors};

        List<RPSId> FakeId = new List<RPSId>{RPSId.RockOn,RPSId.Salute};

		[NonSerialized]
		public  List<RPSSet> DataPool = new List<RPSSet>();

        
		public override void CreateDataPool()
		{
			base.CreateDataPool ();
			DataPool.Clear();
			// The pool always holds 50 rounds; GetData wraps around when more are needed.
			for (int i = 0; i < 50; i++)
			{
				DataPool.Add(CreateSetRPS());
			}
		}

        private RPSSet CreateSetRPS()
        {
            RPSSet rpsSet = new RPSSet();
            rpsSet.QuestionSet = new List<RPSId>();
            rpsSet.Buttons =  new List<RPSId>();

            List<RPSId> subList = new List<RPSId>();
            // Taking 3 unique hands from a list of 3 gives all of them in random order, so each
            // real hand appears exactly once in the buttons.
            subList = Ulti.RandomUniqueListFromList(RealId,3);
            for (int i = 0; i < subList.Count; i++)
            {
                rpsSet.QuestionSet.Add(subList[i]);
            }
            // The button count is capped at 6, and 3 is taken off for the real hands; 5 buttons
            // give 2 decoys, 8 give 3, and 3 or fewer give none.
            int fakeCount = GeneralConfig.GeneralVariables[GameData.Instance.Level].G_BtnCount1;
            fakeCount = fakeCount > 6? 6: fakeCount;
            fakeCount -= 3;
            if(fakeCount > 0)
            {
                for (int i = 0; i < fakeCount; i++)
                {
                    // Decoys are drawn with repeats allowed, so the same decoy hand can fill
                    // several buttons.
                    RPSId fakeId = Ulti.RandomFromList(FakeId);
                    subList.Add(fakeId);
                }
            }

            // Fisher-Yates shuffle: rand runs from i to Count-1 because the integer Random.Range
            // excludes its maximum.
            for (int i = 0; i < subList.Count; i++)
            {
                RPSId temp = subList[i];
                int rand = UnityEngine.Random.Range(i,subList.Count);
                subList[i] = subList[rand];
                subList[rand] = temp;
            }

            for (int i = 0; i < subList.Count; i++)
            {
                rpsSet.Buttons.Add(subList[i]);
            }

			rpsSet.RowColumn = CalRowColumn(rpsSet.Buttons.Count);
			rpsSet.ShuffledList = Ulti.ListSufferedIndex(rpsSet.RowColumn.Row*rpsSet.RowColumn.Column);

            return rpsSet;
        }

        public RPSSet GetData()
        {
            // The modulo wraps the index; with 50 sets, DataIndex 50 returns set 0 again.
            RPSSet returnData = DataPool[(DataIndex) % (DataPool.Count)];
            DataIndex++;
            return returnData;
        }

        private RowColumn CalRowColumn(int number)
        {
            RowColumn datatype = new RowColumn();
            // Up to 4 buttons use a 2x2 grid, and more use 2x3, which fits the cap of 6 buttons.
            if(number <= 4)
            {
                datatype.Row = 2;
                datatype.Column = 2;
            }
            else
            {
                datatype.Row = 2;
                datatype.Column = 3;
            }

            return datatype;
        }

        private RPS GetRPS(RPSId id)
        {
            // Linear search by id that returns null when no package entry matches.
            foreach(RPS rps in RPSPackage.Values)
            {
                if(id== rps.ID)
                {
                    return rps;
                }
            }
            return null;
        }
    }
}
