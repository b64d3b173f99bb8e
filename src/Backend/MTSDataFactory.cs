/*
 * Pre-generates 50 color-and-shape sets for the current level and serves them in turn, wrapping
 * past the end. CreateDataPool first builds every pairing of a non-black color with the level's
 * shape names. Each set then takes numberButton distinct pairings as buttons and four of those as
 * the code. GetColorShape attaches display names to a pairing by looking up the color pack and the
 * shape pack.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Backend
{
    public class MTSDataFactory : DataFactory
    {
        public GeneralConfig GeneralConfig;
        public ColorPack ColorConfigPack;
        public ShapePack ShapeConfigPackage;
        public ShapeConfig ShapeConfig;
        [System.NonSerialized]
        public List<MTSSet> DataPool = new List<MTSSet>();
        int numberButton;
        private List<ColorShapeSimple> ColorShapes = new List<ColorShapeSimple>();
        public override void CreateDataPool()
        {
            ColorShapes.Clear();
            foreach (var color in ColorConfigPack.ColorValues)
            {
                // Black is left out; each other color is paired with every shape of the current
                // level, so 5 non-black colors and 3 shapes yield 15 pairings.
                if (color.ColorId != ColorId.Black)
                {
                    foreach (var shape in ShapeConfig.Shapes[GameData.Instance.Level].ShapeNames)
                    {

                        ColorShapes.Add(GetColorShape(color.ColorId, shape));

                    }
                }
            }
            // Same sizing rule as the buttons use: 1.5 times the level value, truncated, at most
            // 9.
            numberButton = (int)(GeneralConfig.GeneralVariables[GameData.Instance.Level].G_BtnCount1 * 1.5f);
            numberButton = numberButton > 9 ? 9 : numberButton;
            base.CreateDataPool();
            DataPool.Clear();

            for (int i = 0; i < 50; i++)
            {
                DataPool.Add(CreateMTSSet());
            }
        }
        private MTSSet CreateMTSSet()
        {
            MTSSet set = new MTSSet();
            set.ColorShapeValues = Ulti.RandomUniqueListFromList(
                ColorShapes, numberButton);
            set.ColorShapeCodes = Ulti.RandomUniqueListFromList(set.ColorShapeValues, 4);

            set.RowColumn = Ulti.CalculateRowColumn(numberButton);
            set.ShuffledList = Ulti.ListSufferedIndex(set.RowColumn.Row * set.RowColumn.Column);

            return set;
        }

        public MTSSet GetData()
        {
            var set = DataPool[DataIndex % DataPool.Count];
            DataIndex++;
            return set;
        }
        private ColorShapeSimple GetColorShape(ColorId colorId, ShapeId shapeId)
        {
            ColorShapeSimple css = new ColorShapeSimple();
            ColorVariable color = new ColorVariable();
            // The whole pack is scanned and the last match is kept; with no match, the name comes
            // from a default-constructed ColorVariable.
            foreach (ColorVariable item in ColorConfigPack.ColorValues)
            {
                if (item.ColorId == colorId)
                {
                    color = item;
                }
            }
            ShapeVariable shape = new ShapeVariable();
            foreach (var item in ShapeConfigPackage.ShapeVariables)
            {
                if (item.ShapeId == shapeId)
                {
                    shape = item;
                }
            }
            css.ColorId = colorId;
            css.ColorName = color.Name;
            css.ShapeId = shapeId;
            css.ShapeName = shape.Name;
            return css;
        }

    }
}
