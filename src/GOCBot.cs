using Backend;
using Frontend;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Simulated opponent for the guide-object practice. It presses the correct direction for every
/// step of the path.
/// </summary>
public class GOCBot : Bot
{
    [System.NonSerialized]
    public List<GOCSet> DataPool = new List<GOCSet>();

    private GOCSet currentSet;

    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        DataPool = (List<GOCSet>)data;
    }


    protected override void OnStartAQuestion(int index)
    {
        if (!enabled)
            return;
        base.OnStartAQuestion(index);

        // t counts from the start of the question and only ever increases.
        float t = 0;

        for (int i = 0; i < currentSet.Directions.Count; i++)
        {
            // Buttons holds each direction exactly once, so IndexOf finds the button for this
            // step.
            int index1 = currentSet.Buttons.IndexOf(currentSet.Directions[i]);

            UserResponse ur = new UserResponse();

            ur.ButtonIndex = index1;

            // Each gap is 0.6 to 1.3s. For example, gaps of 0.7 and 1.0 give press times of 0.7
            // and 1.7.
            t+= UnityEngine.Random.Range(0.3f, 1f)+0.3f;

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
