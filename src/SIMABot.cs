/*
 * Drives the automated opponent for the odd-or-even mode. It keeps the set pool, selects the
 * current set in AILoveWork and, on each subquestion when enabled and in AI mode, starts a
 * response aimed at the correct button.
 */
using Frontend;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class SIMABot : MultiQuestionBot
{
    SIMASet currentSet;

    [NonSerialized]
    public List<SIMASet> DataPool = new List<SIMASet>();

    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        this.DataPool = (List<SIMASet>)data;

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

        // Even values map to button 1 and odd values to button 0: 42 gives answerIndex 1. The
        // option count of 2 matches the two-button layout from CreateSetSIMA.
        bool isCountry = currentSet.IsEvenNumber[subQuestionIndex];
        int answerIndex = 0;
        if (isCountry)
        {
            answerIndex = 1;
        }
        else
        {
            answerIndex = 0;
        }

        UserResponses = SimpleUserResponse(answerIndex, 2, 50);
        StartResponse(currentQuestionIndex);
    }


    protected override void AILoveWork()
    {
        base.AILoveWork();
        // Chooses the set for the current question; OnStartASubQuestion needs this to have run
        // first.
        currentSet = DataPool[currentQuestionIndex];
    }
}
