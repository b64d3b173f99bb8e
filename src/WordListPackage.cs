using System;
using UnityEngine;

public class WordListPackage : ScriptableObject
{
    public string[] AttackVerbs = new string[] { "attacked", "whacked", "slapped", "bashed", "tackled",
                                                    "pounded", "blasted", "bombed", "stormed", "harassed" };
    public string[] DefenseVerbs = new string[] { "defended", "protected", "shielded", "guarded", "covered" };

    public string GetAttackVerb()
    {
        // The int Range upper bound is exclusive, so every entry can be picked; each list needs at
        // least one.
        return AttackVerbs[UnityEngine.Random.Range(0, AttackVerbs.Length)];
    }

    public string GetDefenseVerb()
    {
        return DefenseVerbs[UnityEngine.Random.Range(0, DefenseVerbs.Length)];
    }
}
