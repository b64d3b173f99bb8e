/*
 * Builds the SASA "spot the colored shape" sets for the current level. CreateDataPool first makes
 * every pairing of a non-black color with one of the level's shapes. It then fills DataPool with
 * 50 sets. Each set picks one pairing as the target and keeps all pairings of other colors as
 * distractors. Each of its five subsets has the target first, marked correct, followed by random
 * distinct distractors, with one more option per subset. GetColorShape resolves ids to display
 * names, and GetColorShapeCore resolves them to the actual color and shape assets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Backend
{
    public class SASADataFactory : DataFactory
    {
        public GeneralConfig GeneralConfig;
        public DTBColorShape ColorShape;
        public ColorPack ColorConfigPack;
        public ShapePack ShapeConfigPackage;
        public ShapeConfig ShapeConfig;

        private GeneralVariable generalVariable;
        /// <summary>
        /// This list is cleared and refilled in place, and the brain's challenge data holds this
        /// same reference.
        /// </summary>
        [System.NonSerialized] public List<SASASet> DataPool = new List<SASASet>();
        /// <summary>
        /// Holds the pairings for the current level only. CreateDataPool rebuilds it before any set
        /// is made.
        /// </summary>
        private List<ColorShapeSimple> ColorShapes = new List<ColorShapeSimple>();

        public override void CreateDataPool()
        {
            base.CreateDataPool();

            generalVariable = GeneralConfig.GeneralVariables[GameData.Instance.Level];

            // Rebuilds ColorShapes for the current level.
            ColorShapes.Clear();
            getDataColorShape();

            DataPool.Clear();
            for (int i = 0; i < 50; i++)
            {
                DataPool.Add(CreateSetSASA());
            }

            
        }

        /// <summary>
        /// Adds one entry per non-black color for each shape in the level's list. For example, 4
        /// colors and 3 shapes give 12 pairings.
        /// </summary>
        private void getDataColorShape()
        {
            foreach (var colorVariable in ColorConfigPack.ColorValues)
            {
                if (colorVariable.ColorId == ColorId.Black) continue;
                foreach (var shapeId in ShapeConfig.Shapes[GameData.Instance.Level].ShapeNames)
                {
                    ColorShapes.Add(GetColorShape(colorVariable.ColorId, shapeId));
                }
            }
        }

        private SASASet CreateSetSASA()
        {
            var set = new SASASet();
            
            int countSub = 5;
            set.SubSets = new List<SASASubSet>();
            
            ColorShapeSimple rd = ColorShapes[UnityEngine.Random.Range(0, ColorShapes.Count)];
            set.NameOfShape = rd.ShapeName;
            set.ColorOfShape = rd.ColorName;

            // Distractors never share the target's color, though they can share its shape. With 4
            // colors and 3 shapes, 9 candidates remain.
            List<ColorShapeSimple> shapes =
                ColorShapes.Where(p => p.ColorName != rd.ColorName).ToList();
            int numberButton = 0;
            // This is the base option count for the first subset, and each later subset adds one.
            int defaultNumber = UnityEngine.Mathf.RoundToInt((generalVariable.G_BtnCount1 + 1) / 2);

            
            // The target is resolved once, and that same object is the correct option in all five
            // subsets.
            ColorShapeCore colorShapeCore = GetColorShapeCore(rd);
            for (int i = 0; i < countSub; i++)
            {
                var subset = new SASASubSet();
                subset.Options = new List<ColorShapeCore>();
                subset.IsCorrects = new List<bool>();
                
                numberButton = defaultNumber + i;
                // The count is capped at the number of distractor candidates. Since the target is
                // added on top, a subset can hold one more option than this cap.
                numberButton = numberButton >= shapes.Count ? shapes.Count : numberButton;

                subset.IsCorrects.Add(true);
                subset.Options.Add(colorShapeCore);
                
                // Takes numberButton − 1 distinct distractors, because the target fills the
                // remaining slot.
                List<ColorShapeSimple> colorShapeSimples = Ulti.RandomUniqueListFromList(shapes, numberButton - 1);
                foreach (var colorShapeSimple in colorShapeSimples)
                {
                    ColorShapeCore other = GetColorShapeCore(colorShapeSimple);
                    subset.Options.Add(other);
                    subset.IsCorrects.Add(false);
                }
                
                // Every subset uses a 3×3 grid of 9 cells.
                subset.RowColumn = new RowColumn(3, 3);
                subset.ShuffledList = Ulti.ListSufferedIndex(subset.RowColumn.Row*subset.RowColumn.Column);
                set.SubSets.Add(subset);
            }

            return set;
        }

        /// <summary>
        /// Scans the color and shape configs for the given ids, and the last match wins. If no id
        /// matches, the names come from freshly constructed config objects.
        /// </summary>
        private ColorShapeSimple GetColorShape(ColorId colorId, ShapeId shapeId)
        {
            ColorShapeSimple colorShapeCore = new ColorShapeSimple();

            var colorVariable = new ColorVariable();
            foreach (var color in ColorConfigPack.ColorValues)
            {
                if (color.ColorId == colorId)
                {
                    colorVariable = color;
                }
            }
            
            var shape = new ShapeVariable();
            foreach (var shapes in ShapeConfigPackage.ShapeVariables)
            {
                if (shapes.ShapeId == shapeId)
                {
                    shape = shapes;
                }
            }
            colorShapeCore.ColorId = colorId;
            colorShapeCore.ColorName = colorVariable.Name;
            colorShapeCore.ShapeId = shapeId;
            colorShapeCore.ShapeName = shape.Name;

            return colorShapeCore;
        }

        /// <summary>
        /// Does the same id lookup as GetColorShape but copies the Color and Shape values that the
        /// buttons display.
        /// </summary>
        private ColorShapeCore GetColorShapeCore(ColorShapeSimple colorShapeSimple)
        {
            ColorShapeCore colorShapeCore = new ColorShapeCore();

            var colorVariable = new ColorVariable();
            foreach (var color in ColorConfigPack.ColorValues)
            {
                if (color.ColorId == colorShapeSimple.ColorId)
                {
                    colorVariable = color;
                }
            }

            colorShapeCore.Color = colorVariable.Color;

            var shape = new ShapeVariable();
            foreach (var shapes in ShapeConfigPackage.ShapeVariables)
            {
                if (shapes.ShapeId == colorShapeSimple.ShapeId)
                {
                    shape = shapes;
                }
            }

            colorShapeCore.Shape = shape.Shape;

            return colorShapeCore;
        }
    }
}
