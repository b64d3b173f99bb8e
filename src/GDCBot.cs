using Backend;
using Frontend;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Simulated opponent for the route-to-flag practice. It answers with the set's CorrectIndex.
/// </summary>
public class GDCBot : Bot
{
    [System.NonSerialized]
    public List<GDCSet> DataPool = new List<GDCSet>();

    private GDCSet currentSet;

    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        DataPool = (List<GDCSet>)data;
    }
    protected override void OnStartAQuestion(int index)
    {
        if (!enabled)
            return;
        base.OnStartAQuestion(index);

        // currentSet is assigned in AILoveWork, which must already have run for
        // currentQuestionIndex.
        int correctIndex = currentSet.CorrectIndex;
        UserResponses = SimpleUserResponse(correctIndex, currentSet.CountryNames.Count);
        StartResponse(currentQuestionIndex);
    }

    protected void OnTimeUp()
    {
        // This stops every pending response coroutine on this component once time is up.
        StopAllCoroutines();
    }

    protected override void AILoveWork()
    {
        base.AILoveWork();
        currentSet = DataPool[currentQuestionIndex];
    }
}
