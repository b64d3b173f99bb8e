/*
 * Holds a pair of colors plus a lighter version of each; Suff swaps Same and Diff half the time,
 * because Random.Range(0, 100) gives 0 to 99 and 50 of those values are under 50.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public struct ColorSet
{
    public Color32 Same;
    public Color32 SameLighter;
    public Color32 Diff;
    public Color32 DiffLighter;

    public void Suff()
    {
        int random = Random.Range(0, 100);
        if (random < 50)
        {
            // Only Same and Diff are swapped, so after a swap the Lighter fields no longer match
            // their base colors.
            Color32 temp = this.Same;
            Same = Diff;
            Diff = temp;
        }
    }
}
