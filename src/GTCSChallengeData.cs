/*
 * Serializable challenge record that also stores the shape code puzzle pool.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class GTCSChallengeData : ChallengeData
{
    public List<GTCSSet> DataPool;
}
