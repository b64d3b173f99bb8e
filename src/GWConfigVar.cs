/*
 * Pairs a scroll type with a stop time given as a percent value.
 */
using System;
using UnityEngine;

[Serializable]
public struct GWConfigVar
{
    public GWScrollType ScrollType;
    public float StopPercentTime;

    public GWConfigVar(GWScrollType type, float time)
    {
        this.ScrollType = type;
        this.StopPercentTime = time;
    }
}
