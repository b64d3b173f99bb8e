/*
 * Builds 50 shape code puzzles for the current level. It first pairs every colour of the level,
 * except Black, with every shape of the level, naming each pair from ColorPack and ShapePack. Each
 * set then picks its button options from those pairs and its secret code from the options. GetData
 * hands the sets out in turn and wraps around.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Backend
{
    public class GTCSDataFactory : DataFactory
    {
        public GeneralConfig GeneralConfig;
        public ColorPack ColorPack;
        public ShapePack ShapePack;
        public ShapeConfig ShapeConfig;
        public ColorConfig ColorConfig;

        private int numberButton;
        private int numberSlot;
        [NonSerialized] public List<GTCSSet> DataPool = new List<GTCSSet>();
        private List<ColorShapeSimple> ColorShapes = new List<ColorShapeSimple>();

        public override void CreateDataPool()
        {
            // Counts are read before any set is built, since CreateGTCSSet uses them.
            numberButton = GeneralConfig.GeneralVariables[GameData.Instance.Level].gvar_code_guess_btn_count;
            numberSlot = GeneralConfig.GeneralVariables[GameData.Instance.Level].gvar_code_guess_slots;
            base.CreateDataPool();

            // Must run before the loop, because the sets draw from ColorShapes.
            GetColorShapeList();
            DataPool.Clear();
            for (int i = 0; i < 50; i++)
            {
                DataPool.Add(CreateGTCSSet());
            }
        }

        private GTCSSet CreateGTCSSet()
        {
            var gtcsSet = new GTCSSet();
            gtcsSet.ColorShapeOptions = Ulti.RandomUniqueListFromList<ColorShapeSimple>(ColorShapes, numberButton);
            // Codes are picked from the options, so each code entry has a button showing it.
            gtcsSet.ColorShapeCodes = Ulti.RandomUniqueListFromList<ColorShapeSimple>(gtcsSet.ColorShapeOptions, numberSlot);
            gtcsSet.RowColumn = Ulti.CalculateRowColumn(numberButton);
            gtcsSet.ShuffledList = Ulti.ListSufferedIndex(gtcsSet.RowColumn.Row * gtcsSet.RowColumn.Column);

            return gtcsSet;
        }

        public GTCSSet GetData()
        {
            var data = DataPool[DataIndex % DataPool.Count];
            DataIndex++;
            return data;
        }

        void GetColorShapeList()
        {
            ColorShapes.Clear();
            // Forms a cross product. With the colours Red, Black and Blue and two shapes, Black is
            // skipped and four pairs result.
            foreach (ColorId color in ColorConfig.Colors[GameData.Instance.Level].ColorNames )
            {
                if (color == ColorId.Black) continue;
                foreach (ShapeId shape in ShapeConfig.Shapes[GameData.Instance.Level].ShapeNames)
                {
                    ColorShapes.Add(GetColorShape(color,shape));
                }
            }
        }

        ColorShapeSimple GetColorShape(ColorId colorId, ShapeId shapeId)
        {
            var result = new ColorShapeSimple();

            var colorVar = new ColorVariable();
            // A linear scan in which the last matching entry wins. If none matches, the fresh
            // ColorVariable's Name is used. The shape lookup below works the same way.
            foreach (var cv in ColorPack.ColorValues)
            {
                if (cv.ColorId == colorId)
                {
                    colorVar = cv;
                }
            }
            var shapeVar = new ShapeVariable();
            foreach (var sv in ShapePack.ShapeVariables)
            {
                if (sv.ShapeId == shapeId)
                {
                    shapeVar = sv;
                }
            }
            result.ColorId = colorId;
            result.ColorName = colorVar.Name;
            result.ShapeId = shapeId;
            result.ShapeName = shapeVar.Name;
            return result;
        }
    }
}
