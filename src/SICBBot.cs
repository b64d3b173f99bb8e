/*
 * Drives the automated opponent for the country-or-city mode. It keeps the set pool it is given
 * and selects the current set in AILoveWork. On each subquestion, when enabled and in AI mode, it
 * builds a response aimed at the correct button and starts it.
 */
using Frontend;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;

public class SICBBot : MultiQuestionBot
{
    public CountryPackage CountryPackage;
    SICBSet currentSet;

    [NonSerialized]
    public List<SICBSet> DataPool = new List<SICBSet>();

    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        this.DataPool = (List<SICBSet>)data;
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


        // Follows SICBTentacle's button rule: 0 for a country name, 1 for a capital. currentSet
        // must already have been chosen by AILoveWork, or this lookup fails.
        bool isCountry = currentSet.IsCountry[subQuestionIndex];
        int answerIndex = 0;
        if (isCountry)
        {
            answerIndex = 0;
        }
        else
        {
            answerIndex = 1;
        }

        UserResponses = SimpleUserResponse(answerIndex, currentSet.Options.Count, 50);
        StartResponse(currentQuestionIndex);
    }

    protected override void AILoveWork()
    {
        base.AILoveWork();

        // Picks the set for the current question; the subquestion handler above reads it.
        currentSet = DataPool[currentQuestionIndex];
    }
}
