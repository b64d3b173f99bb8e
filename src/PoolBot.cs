using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bot playing from the data factory's pool of sets: it keeps the pool, takes the question's set when
/// the question starts and, unless it replays a recorded opponent, taps what AddResponses plans.
/// </summary>
public abstract class PoolBot<TSet> : Bot
{
    [System.NonSerialized]
    public List<TSet> DataPool = new List<TSet>();

    protected TSet currentSet;

    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        DataPool = (List<TSet>)data;
    }

    protected override void OnStartAQuestion(int index)
    {
        if (!enabled)
            return;
        base.OnStartAQuestion(index);
        // A recorded opponent already replays its logged clicks from the base.
        if (!AIMode)
            return;

        AddResponses();
        StartResponse(currentQuestionIndex);
    }

    /// <summary>
    /// Plans the taps of the current set into UserResponses.
    /// </summary>
    protected abstract void AddResponses();

    protected override void AILoveWork()
    {
        base.AILoveWork();
        currentSet = DataPool[currentQuestionIndex];
    }

    /// <summary>
    /// Taps the buttons in turn, each 0.6 to 1.3 s after the one before it.
    /// </summary>
    protected void TapInTurn(List<int> buttons)
    {
        float t = 0;
        foreach (int button in buttons)
        {
            t += Random.Range(0.3f, 1f) + 0.3f;
            AddResponse(button, t);
        }
    }

    protected void AddResponse(int buttonIndex, float timeFromStart)
    {
        UserResponse ur = new UserResponse();
        ur.ButtonIndex = buttonIndex;
        ur.TimeFromStart = timeFromStart;
        UserResponses.Add(ur);
    }
}
