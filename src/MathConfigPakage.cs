/*
 * A ScriptableObject asset holding the array of MathCategoryVariable entries.
 */
using System;
using UnityEngine;

[Serializable]
public class MathConfigPakage : ScriptableObject
{
    public MathCategoryVariable[] MathCategoryVariables;
}
