/*
 * Holds asset settings: countries, level, challenge type, category, a colour and the round count.
 */
using UnityEngine;

public class MadChampConfig : ScriptableObject
{
    public Country[] Country;
    public Level Level;
    public ChallengeType ChallengeType;
    public Category Category;
    public Color abc;
    public int NumberOfRound = 3; //default 3

}
