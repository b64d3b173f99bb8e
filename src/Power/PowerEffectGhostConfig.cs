using System;
using UnityEngine;

namespace Power
{
    /// <summary>
    /// Chance and length of the stun an attack gives the hit player, one entry per classification.
    /// </summary>
    [Serializable]
    public class PowerEffectGhostConfig : ScriptableObject
    {
        public PowerRating[] Ratings;
    }

    /// <summary>
    /// Probabilities are in percent and stun times in percent of the power's duration; each Max is
    /// exclusive, as Random.Range with ints.
    /// </summary>
    [Serializable]
    public class PowerRating
    {
        public PowerClassiﬁcation Rating;
        public int MinEffectProbability;
        public int MaxEffectProbability;
        public int MinStunTime;
        public int MaxStunTime;
    }
}
