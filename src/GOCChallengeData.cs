using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Marked Serializable so that JsonUtility can write the question pool into the saved log.
/// </summary>
[Serializable]
public class GOCChallengeData : ChallengeData
{
    public List<GOCSet> DataPool;
}
