/*
 * Builds right-or-wrong color and shape questions for a level. A public method picks a color id
 * and a shape id from that level's lists in ColorConfig and ShapeConfig. A private builder then
 * looks both up in the color and shape packs and fills the result. For 51 of 100 random outcomes
 * it swaps exactly one shown field for one from another pack entry and marks the question wrong.
 * The full variant carries Color and Shape values; the simple variant carries only ids and names.
 */
using UnityEngine;
using System;


public class ColorShape : ScriptableObject {
    public ColorPack ColorConfigPack;
    public ShapePack ShapeConfigPackage;

    public ColorConfig ColorConfig;
    public ShapeConfig ShapeConfig;

    /// <summary>
    /// level indexes ColorConfig.Colors and ShapeConfig.Shapes directly, so it must be below both
    /// array lengths or an IndexOutOfRangeException is thrown.
    /// </summary>
    public ColorShapeVariable GetAColorShape(int level) {
        ColorShapeVariable value = new ColorShapeVariable();


        ColorId color = Ulti.RandomFromList<ColorId>(ColorConfig.Colors[level].ColorNames);
        ShapeId shape = Ulti.RandomFromList<ShapeId>(ShapeConfig.Shapes[level].ShapeNames);

        CreateColorShapeVariable(ref value, color, shape);
        return value;
    }



    /// <summary>
    /// Works like the overload above, except that the given ids are passed to Ulti.RandomFromList
    /// as its extra argument; ROWDataFactory passes the previous pool item's ids here.
    /// </summary>
    public ColorShapeVariable GetAColorShape(int level, ColorId exceptedColorId, ShapeId exceptedShapeId) {
        ColorShapeVariable value = new ColorShapeVariable();
        ColorId color = Ulti.RandomFromList<ColorId>(ColorConfig.Colors[level].ColorNames, exceptedColorId);
        ShapeId shape = Ulti.RandomFromList<ShapeId>(ShapeConfig.Shapes[level].ShapeNames, exceptedShapeId);

        CreateColorShapeVariable(ref value, color, shape);
        return value;
    }


    private void CreateColorShapeVariable(ref ColorShapeVariable value, ColorId colorId, ShapeId shapeId) {
        ColorVariable colorVariable = new ColorVariable();
        // There is no break, so if several pack entries share the id the last one wins; if none
        // match, the default ColorVariable created above is kept, with Color and Name at their
        // defaults.
        foreach (ColorVariable variable in ColorConfigPack.ColorValues) {
            if (variable.ColorId == colorId) {
                colorVariable = variable;
            }
        }

        ShapeVariable shapeVariable = new ShapeVariable();
        foreach (ShapeVariable variable in ShapeConfigPackage.ShapeVariables) {
            if (variable.ShapeId == shapeId) {
                shapeVariable = variable;
            }
        }

        //Init a Color Shape Variable to setup our condition
        value.ColorId = colorId;
        value.Color = colorVariable.Color;
        value.ColorName = colorVariable.Name;
        value.ShapeId = shapeId;
        value.Shape = shapeVariable.Shape;
        value.ShapeName = shapeVariable.Name;

        // Random.Range with int arguments returns 0 to 99, and only 51 to 99 pass the > 50 test,
        // so 49 of the 100 outcomes give a correct question.
        bool isCorrect = UnityEngine.Random.Range(0, 100) > 50 ? true : false;
        if (!isCorrect) {
            //Change something about color or shape
            ColorVariable otherColor = Ulti.RandomFromList<ColorVariable>(ColorConfigPack.ColorValues, colorVariable);
            ShapeVariable otherShape = Ulti.RandomFromList<ShapeVariable>(ShapeConfigPackage.ShapeVariables, shapeVariable);

            // Exactly one field is changed: 0–24 the shown color, 25–49 the color name, 50–74 the
            // shape, 75–99 the shape name; ColorId and ShapeId keep the drawn values.
            int random = UnityEngine.Random.Range(0, 100);

            if (random < 25) {
                value.Color = otherColor.Color;
            } else if (random < 50) {
                value.ColorName = otherColor.Name;
            } else if (random < 75) {
                value.Shape = otherShape.Shape;
            } else {
                value.ShapeName = otherShape.Name;
            }
        }

        value.IsCorrect = isCorrect;
    }

    public ColorShapeSimple GetAColorShapeSimple(int level) {
        ColorShapeSimple value = new ColorShapeSimple();


        ColorId color = Ulti.RandomFromList<ColorId>(ColorConfig.Colors[level].ColorNames);
        ShapeId shape = Ulti.RandomFromList<ShapeId>(ShapeConfig.Shapes[level].ShapeNames);

        CreateColorShapeSimpleVariable(ref value, color, shape);
        return value;
    }


    public ColorShapeSimple GetAColorShapeSimple(int level, ColorId exceptedColorId, ShapeId exceptedShapeId) {
        ColorShapeSimple value = new ColorShapeSimple();
        ColorId color = Ulti.RandomFromList<ColorId>(ColorConfig.Colors[level].ColorNames, exceptedColorId);
        ShapeId shape = Ulti.RandomFromList<ShapeId>(ShapeConfig.Shapes[level].ShapeNames, exceptedShapeId);

        CreateColorShapeSimpleVariable(ref value, color, shape);
        return value;
    }


    /// <summary>
    /// Uses the same lookup and odds as CreateColorShapeVariable, but the result holds only ids and
    /// names, so a wrong question changes ColorId or ShapeId instead of a color or shape value.
    /// </summary>
    private void CreateColorShapeSimpleVariable(ref ColorShapeSimple value, ColorId colorId, ShapeId shapeId) {
        ColorVariable colorVariable = new ColorVariable();
        foreach (ColorVariable variable in ColorConfigPack.ColorValues) {
            if (variable.ColorId == colorId) {
                colorVariable = variable;
            }
        }

        ShapeVariable shapeVariable = new ShapeVariable();
        foreach (ShapeVariable variable in ShapeConfigPackage.ShapeVariables) {
            if (variable.ShapeId == shapeId) {
                shapeVariable = variable;
            }
        }

        //Init a Color Shape Variable to setup our condition
        value.ColorId = colorId;
        value.ColorName = colorVariable.Name;

        value.ShapeId = shapeId;
        value.ShapeName = shapeVariable.Name;

        bool isCorrect = UnityEngine.Random.Range(0, 100) > 50 ? true : false;
        if (!isCorrect) {
            //Change something about color or shape
            ColorVariable otherColor = Ulti.RandomFromList<ColorVariable>(ColorConfigPack.ColorValues, colorVariable);
            ShapeVariable otherShape = Ulti.RandomFromList<ShapeVariable>(ShapeConfigPackage.ShapeVariables, shapeVariable);

            int random = UnityEngine.Random.Range(0, 100);

            // Here the drawn id itself can be replaced, so on a wrong question ColorId or ShapeId
            // may no longer match the id chosen from the level lists.
            if (random < 25) {
                value.ColorId = otherColor.ColorId;
            } else if (random < 50) {
                value.ColorName = otherColor.Name;
            } else if (random < 75) {
                value.ShapeId = otherShape.ShapeId;
            } else {
                value.ShapeName = otherShape.Name;
            }
        }

        value.IsCorrect = isCorrect;
    }
}
