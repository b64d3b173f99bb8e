/*
 * Builds the pool of colour/shape combinations for a level and draws round data from it.
 * Initialize pairs every non-black colour in the colour pack with every shape listed for that
 * level. CreateColorShapeData then samples the button values and 4 codes from that pool, so
 * Initialize must run first.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DTBColorShape : ScriptableObject
{
    public ColorPack ColorConfigPack;
    public ShapePack ShapeConfigPackage;
    public ColorConfig ColorConfig;
    public ShapeConfig ShapeConfig;

    List<ColorShapeVariable> ColorShapes;

    public void Initialize(int level)
    {
        // The pool is rebuilt on each call; with 4 non-black colours and 3 shapes for the level it
        // holds 12 entries.
        ColorShapes = new List<ColorShapeVariable>();
        foreach (ColorVariable C in ColorConfigPack.ColorValues)
        {
            // Black never enters the pool.
            if (C.ColorId != ColorId.Black)
                foreach (ShapeId S in ShapeConfig.Shapes[level].ShapeNames)
                {
                    ColorShapes.Add(GetColorShape(C.ColorId, S));
                }
        }
    }

    ColorShapeVariable GetColorShape(ColorId colorId, ShapeId shapeId)
    {
        ColorShapeVariable variable = new ColorShapeVariable();
        ColorVariable color = new ColorVariable();
        // A linear search in which the last matching entry wins; with no match, the freshly
        // constructed ColorVariable is used.
        foreach (ColorVariable item in ColorConfigPack.ColorValues)
            if (item.ColorId == colorId) color = item;
        ShapeVariable shape = new ShapeVariable();
        foreach (ShapeVariable item in ShapeConfigPackage.ShapeVariables)
            if (item.ShapeId == shapeId) shape = item;
        variable.ColorId = colorId;
        variable.Color = color.Color;
        variable.ColorName = color.Name;
        variable.ShapeId = shapeId;
        variable.Shape = shape.Shape;
        variable.ShapeName = shape.Name;
        return variable;
    }

    public DTBColorShapeData CreateColorShapeData(int numberButton)
    {
        DTBColorShapeData data = new DTBColorShapeData();
        data.ColorShapeValues = Ulti.RandomUniqueListFromList(ColorShapes, numberButton);
        // Codes are drawn from the values placed on the buttons, so each code has a matching
        // button.
        data.ColorShapeCodes = Ulti.RandomUniqueListFromList(data.ColorShapeValues, 4);
        return data;
    }


}
