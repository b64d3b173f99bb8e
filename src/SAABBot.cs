/*
 * Bot that plays the SAAB mode. In AI mode, at the start of each subset it finds the option whose
 * text equals the subset's NameAnimalCorrect and builds responses aimed at that option. The
 * current set is taken from DataPool by question index in AILoveWork.
 */
using System;
using System.Collections.Generic;
using Backend;
using UnityEngine;

public class SAABBot : MultiQuestionBot
{

    public AnimalPackage AnimalPackage;
    SAABSet currentSet;
    [NonSerialized]
    public List<SAABSet> DataPool = new List<SAABSet>();

    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        DataPool = (List<SAABSet>)data;
    }

    protected override void OnStartAQuestion(int index)
    {
        if (!enabled) return;
        base.OnStartAQuestion(index);
    }


    protected override void OnStartASubQuestion(int subQuestionIndex)
    {
        // Nothing happens unless the bot is enabled and in AI mode.
        if (!enabled || !AIMode) return;

        base.OnStartASubQuestion(subQuestionIndex);
        UserResponses.Clear();
        
        var answerIndex = 0;
        var currentSubSet = currentSet.SubSets[subQuestionIndex];

        var nameAnimalCorrect = currentSubSet.NameAnimalCorrect;

        // Plain string comparison finds the first option equal to the correct name; if none is
        // equal, answerIndex stays 0.
        for (int i = 0; i < currentSubSet.Options.Count; i++)
        {
            if (nameAnimalCorrect == currentSubSet.Options[i])
            {
                answerIndex = i;
                break;
            }
        }

        // The option count tells the response helper how many choices there are.
        UserResponses = SimpleUserResponse(answerIndex, currentSubSet.Options.Count);
        StartResponse(currentQuestionIndex);
    }


    protected override void AILoveWork()
    {
        base.AILoveWork();
        // OnStartASubQuestion reads currentSet, so this has to run before it.
        currentSet = DataPool[currentQuestionIndex];
    }


}
