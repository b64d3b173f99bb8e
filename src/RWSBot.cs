/*
 * Bot that plays the RWS mode. When AI mode is on, it reads the current item's IsCorrect flag at
 * the start of each sub-question, targets button 1 for true or button 0 for false, and starts
 * responding. The set it reads comes from DataPool at the current question index.
 */
using System;
using System.Collections.Generic;
using Backend;
using UnityEngine;

public class RWSBot : MultiQuestionBot
{
    RWSSet currentSet;
    [NonSerialized]
    public List<RWSSet> DataPool = new List<RWSSet>();

    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        DataPool = (List<RWSSet>)data;
    }

    protected override void OnStartAQuestion(int index)
    {
        if (!enabled) return;
        base.OnStartAQuestion(index);
    }


    protected override void OnStartASubQuestion(int subQuestionIndex)
    {
        // Does nothing unless the bot is enabled and in AI mode.
        if (!enabled || !AIMode) return;
        base.OnStartASubQuestion(subQuestionIndex);
        UserResponses.Clear();

        var answerCorrect = currentSet.SetValues[subQuestionIndex].IsCorrect;
        // Uses the same mapping as the RWS buttons, so true maps to index 1 and false to index 0.
        var correctIndex = answerCorrect ? 1 : 0;

        // Responses are built for two choices, with the correct one at correctIndex.
        UserResponses = SimpleUserResponse(correctIndex, 2, 50);
        
        StartResponse(currentQuestionIndex);
    }


    protected override void AILoveWork()
    {
        base.AILoveWork();
        // Sets currentSet for the current question; OnStartASubQuestion reads it, so this has to
        // run first.
        currentSet = DataPool[currentQuestionIndex];
    }
}
