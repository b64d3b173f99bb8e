/*
 * Config asset holding the math config pack and the shape pack for this mini-game.
 */
using UnityEngine;

public class ROWConfig : Config {
    public MathConfigPakage MathConfigPakage;
    public ShapePack ShapeConfigPackage;


}
