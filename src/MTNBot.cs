/*
 * Bot for the MTN mode that answers each code digit when in AI mode. It keeps the shared pool and
 * takes the current set when AILoveWork runs. On each subquestion it finds the button position
 * holding that digit, builds simulated responses aimed at that position and starts responding.
 */
using System.Collections.Generic;
using UnityEngine;

public class MTNBot : MultiQuestionBot
{
    private MTNSet currentSet;
    [System.NonSerialized]
    public List<MTNSet> DataPool = new List<MTNSet>();
    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        DataPool = (List<MTNSet>)data;
    }

    protected override void OnStartAQuestion(int index)
    {
        if (!enabled)
        {
            return;
        }
        base.OnStartAQuestion(index);
    }

    protected override void OnStartASubQuestion(int subQuestionIndex)
    {
        if (!enabled || !AIMode)
        {
            return;
        }
        base.OnStartASubQuestion(subQuestionIndex);
        UserResponses.Clear();
        int code = currentSet.Codes[subQuestionIndex];
        // The options are distinct and the code is drawn from them, so IndexOf finds the single
        // correct button.
        int correctResponseIndex = currentSet.Options.IndexOf(code);
        UserResponses = SimpleUserResponse(correctResponseIndex, currentSet.Options.Count);
        StartResponse(currentQuestionIndex);
    }

    protected override void AILoveWork()
    {
        base.AILoveWork();
        currentSet = DataPool[currentQuestionIndex];
    }
}
