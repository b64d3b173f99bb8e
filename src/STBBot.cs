using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Computer opponent for the sorting game: it taps the buttons in ascending order of their values.
/// </summary>
public class STBBot : Bot
{
    [System.NonSerialized]
    public List<STBSet> DataPool = new List<STBSet>();

    private STBSet currentSet;

    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        DataPool = (List<STBSet>)data;
    }

    protected override void OnStartAQuestion(int index)
    {
        if (!enabled)
            return;
        base.OnStartAQuestion(index);
        // A recorded opponent already replays its logged clicks from the base.
        if (!AIMode)
            return;

        float t = 0;

        for (int i = 0; i < currentSet.SortedValue.Count; i++)
        {
            // The values are unique, so IndexOf finds the one button holding the next value.
            UserResponse ur = new UserResponse();
            ur.ButtonIndex = currentSet.Values.IndexOf(currentSet.SortedValue[i]);
            t += UnityEngine.Random.Range(0.3f, 1f) + 0.3f;
            ur.TimeFromStart = t;
            UserResponses.Add(ur);
        }

        StartResponse(currentQuestionIndex);
    }

    protected override void AILoveWork()
    {
        base.AILoveWork();
        currentSet = DataPool[currentQuestionIndex];
    }
}
