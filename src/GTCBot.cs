using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;

/// <summary>
/// Bot for the digit code game. It presses the code's digits in order, one slot after another.
/// </summary>
public class GTCBot : Bot
{
    [System.NonSerialized]
    public List<GTCSet> DataPool = new List<GTCSet>();

    private GTCSet currentSet;

    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        DataPool = (List<GTCSet>)data;
    }

    protected override void OnStartAQuestion(int index)
    {
        if (!enabled)
            return;
        base.OnStartAQuestion(index);
        // In log mode the base has already replayed the recorded clicks.
        if (!AIMode)
            return;

        float t = 0;
        for (int i = 0; i < currentSet.Codes.Count; i++)
        {
            // The code is drawn from the options, so each digit has its button.
            UserResponse ur = new UserResponse();
            ur.ButtonIndex = currentSet.Options.IndexOf(currentSet.Codes[i]);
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
