/*
 * Serializable data holders: ChallengeData carries two shared lists, LogQuestions and LogPowers,
 * and each subclass adds a single DataPool list whose element type differs per subclass, so every
 * object holds one pool type plus the shared logs.
 */
using System;
using UnityEngine;

/// <summary>
/// Unity serializes public fields of a class marked Serializable, but for plain fields it goes by
/// the declared type, so a field typed as ChallengeData keeps only the two log lists and drops a
/// subclass's DataPool.
/// </summary>
[Serializable]
public class ChallengeData
{
    /// <summary>
    /// Every subclass below inherits these two lists unchanged, so each challenge data object
    /// carries them alongside its own pool.
    /// </summary>
    public System.Collections.Generic.List<LogQuestion> LogQuestions;
    public System.Collections.Generic.List<LogPower> LogPowers;
}

[Serializable]
public class BTHChallengeData : ChallengeData
{
    /// <summary>
    /// Each subclass declares its own DataPool instead of the base declaring one, because the
    /// element type differs per subclass, so code reading the pool must know the concrete subclass;
    /// here the element type is RPSSet.
    /// </summary>
    public System.Collections.Generic.List<RPSSet> DataPool;
}

[Serializable]
public class CTFChallengeData : ChallengeData
{
    public System.Collections.Generic.List<CTFSet> DataPool;

}

[Serializable]
public class CountryChallengeData : ChallengeData
{
    public System.Collections.Generic.List<CountrySet> DataPool;

}

[Serializable]
public class MathChallengeData : ChallengeData
{
    public System.Collections.Generic.List<MathSet> DataPool;

}

[Serializable]
public class RWMChallengeData : ChallengeData
{
    public System.Collections.Generic.List<RWMSet> DataPool;

}

[Serializable]
public class RWSChallengeData : ChallengeData
{
    public System.Collections.Generic.List<RWSSet> DataPool;

}

[Serializable]
public class RWAChallengeData : ChallengeData
{
    public System.Collections.Generic.List<RWASet> DataPool;
}

[Serializable]
public class MTNChallengeData : ChallengeData
{
    public System.Collections.Generic.List<MTNSet> DataPool;
}

[Serializable]
public class MTSChallengeData : ChallengeData
{
    public System.Collections.Generic.List<MTSSet> DataPool;
}

[Serializable]
public class GTCChallengeData : ChallengeData
{
    public System.Collections.Generic.List<GTCSet> DataPool;
}

[Serializable]
public class STBChallengeData : ChallengeData
{
    public System.Collections.Generic.List<STBSet> DataPool;
}

[Serializable]
public class GWCChallengeData : ChallengeData
{
    public System.Collections.Generic.List<GWCSet> DataPool;
}

/// <summary>
/// GWCBChallengeData does not derive from GWCChallengeData; both derive directly from
/// ChallengeData, so their pools hold unrelated element types.
/// </summary>
[Serializable]
public class GWCBChallengeData : ChallengeData
{
    public System.Collections.Generic.List<GWCBSet> DataPool;
}

[Serializable]
public class GWAChallengeData : ChallengeData
{
    public System.Collections.Generic.List<GWASet> DataPool;
}

[Serializable]
public class SICAChallengeData : ChallengeData
{
    public System.Collections.Generic.List<SICASet> DataPool;

}

[Serializable]
public class SICBChallengeData : ChallengeData
{
    public System.Collections.Generic.List<SICBSet> DataPool;

}

[Serializable]
public class SIMAChallengeData : ChallengeData
{
    public System.Collections.Generic.List<SIMASet> DataPool;

}

[Serializable]
public class SIMBChallengeData : ChallengeData
{
    public System.Collections.Generic.List<SIMBSet> DataPool;

}

[Serializable]
public class SAAAChallengeData : ChallengeData
{
    public System.Collections.Generic.List<SAAASet> DataPool;

}

[Serializable]
public class SAMAChallengeData : ChallengeData
{
    public System.Collections.Generic.List<SAMASet> DataPool;

}

[Serializable]
public class SAMBChallengeData : ChallengeData
{
    public System.Collections.Generic.List<SAMBSet> DataPool;

}

[Serializable]
public class SIAAChallengeData : ChallengeData
{
    public System.Collections.Generic.List<SIAASet> DataPool;

}

[Serializable]
public class SIABChallengeData : ChallengeData
{
    public System.Collections.Generic.List<SIABSet> DataPool;

}

[Serializable]
public class SAABChallengeData : ChallengeData
{
    public System.Collections.Generic.List<SAABSet> DataPool;

}

[Serializable]
public class SAACChallengeData : ChallengeData
{
    public System.Collections.Generic.List<SAACSet> DataPool;

}

[Serializable]
public class SAADChallengeData : ChallengeData
{
    public System.Collections.Generic.List<SAADSet> DataPool;

}

[Serializable]
public class SACCChallengeData : ChallengeData
{
    public System.Collections.Generic.List<SACCSet> DataPool;

}

[Serializable]
public class SASAChallengeData : ChallengeData
{
    public System.Collections.Generic.List<SASASet> DataPool;

}

/// <summary>
/// Like every other subclass in this file, RWFChallengeData derives straight from ChallengeData
/// rather than from the other RW-prefixed classes, and adds nothing beyond its DataPool.
/// </summary>
[Serializable]
public class RWFChallengeData : ChallengeData
{
    public System.Collections.Generic.List<RWFSet> DataPool;

}
