/*
 * Bot that plays the SAAA mode. When AI mode is on, at each subset start it looks for the first
 * option whose animal is of the set's type and builds responses aimed at that index. The set it
 * uses is refreshed from DataPool whenever AILoveWork runs.
 */
using System;
using System.Collections.Generic;
using Backend;
using UnityEngine;

public class SAAABot : MultiQuestionBot
{

    public AnimalPackage AnimalPackage;
    SAAASet currentSet;
    [NonSerialized]
    public List<SAAASet> DataPool = new List<SAAASet>();

    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        DataPool = (List<SAAASet>)data;
    }

    protected override void OnStartAQuestion(int index)
    {
        if (!enabled) return;
        base.OnStartAQuestion(index);
    }


    protected override void OnStartASubQuestion(int subQuestionIndex)
    {
        // The bot only answers when it is enabled and in AI mode.
        if (!enabled || !AIMode) return;

        base.OnStartASubQuestion(subQuestionIndex);
        UserResponses.Clear();
        var typeToAnswer = currentSet.AnimalType;
        var index = 0;
        var currentSubSet = currentSet.SubSets[subQuestionIndex];

        // Scans the options in order and keeps the first one whose type matches; if none matches,
        // index stays 0. Sets from SAAADataFactory put the matching animal first, so the loop
        // stops at i = 0.
        for (int i = 0; i < currentSubSet.Options.Count; i++)
        {
            var animalName = currentSubSet.Options[i];
            // Each name is looked up in AnimalPackage to get its type.
            if (typeToAnswer == AnimalPackage.GetAnimalByName(animalName).Type)
            {
                index = i;
                break;
            }
        }

        // The number of choices follows the subset's option count, for example 3 for the first
        // subset and 9 for the seventh.
        UserResponses = SimpleUserResponse(index, currentSubSet.Options.Count);
        StartResponse(currentQuestionIndex);
    }


    protected override void AILoveWork()
    {
        base.AILoveWork();
        // This refresh is needed before OnStartASubQuestion reads currentSet.
        currentSet = DataPool[currentQuestionIndex];
    }


}
