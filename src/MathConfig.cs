/*
 * A Config that adds one reference to a math category package.
 */
using UnityEngine;

public class MathConfig : Config
{
    public MathConfigPakage MathConfigPackage;
}
