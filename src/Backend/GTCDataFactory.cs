/*
 * Builds 50 digit code puzzles for the current level. Each set gets numberButton options picked by
 * Ulti from NumberSeries(10) and numberSlot code entries picked from those options. It also gets a
 * grid sized for the buttons and a shuffled cell list. GetData hands the sets out in turn and
 * wraps around.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Backend
{
    public class GTCDataFactory : DataFactory
    {
        public GeneralConfig GeneralConfig;
        [NonSerialized] public List<GTCSet> DataPool = new List<GTCSet>();

        private int numberButton;
        private int numberSlot;

        public GTCDataFactory()
        {

        }



        public override void CreateDataPool()
        {
            // Button and slot counts are read first because CreateGTCSet uses them for every set.
            numberButton = GeneralConfig.GeneralVariables[GameData.Instance.Level].gvar_code_guess_btn_count;
            numberSlot = GeneralConfig.GeneralVariables[GameData.Instance.Level].gvar_code_guess_slots;
            base.CreateDataPool();
            DataPool.Clear();
            for (int i = 0; i < 50; i++)
            {
                DataPool.Add(CreateGTCSet());
            }
        }

        private GTCSet CreateGTCSet()
        {
            var gtcSet = new GTCSet();
            gtcSet.Options = Ulti.RandomUniqueListFromList(Ulti.NumberSeries(10), numberButton);
            // The code is picked from Options, so every code digit has a button.
            gtcSet.Codes = Ulti.RandomUniqueListFromList(gtcSet.Options, numberSlot);
            gtcSet.RowColumn = Ulti.CalculateRowColumn(numberButton);
            gtcSet.ShuffledList = Ulti.ListSufferedIndex(gtcSet.RowColumn.Row*gtcSet.RowColumn.Column);

            return gtcSet;
        }

        public GTCSet GetData()
        {
            var data = DataPool[DataIndex % DataPool.Count];
            DataIndex++;
            return data;
        }
    }
}
