/*
 * Plays the wing question automatically. OnSetDataPool stores the set pool, and AILoveWork picks
 * the current set from it. On each subquestion, OnStartASubQuestion finds where the correct name
 * sits among the options and hands that position and the option count to SimpleUserResponse, then
 * starts responding.
 */
using System.Collections.Generic;
using UnityEngine;

public class SAADBot : MultiQuestionBot
{
    public AnimalPackage AnimalPackage;
    SAADSet currentSet;

    [System.NonSerialized]
    public List<SAADSet> DataPool = new List<SAADSet>();

    protected override void OnSetDataPool(object data)
    {
        // Unlike the other handlers, this one stores the pool even while the bot is disabled.
        Debug.Log("Set DataPool");
        DataPool = (List<SAADSet>)data;
    }

    protected override void OnStartAQuestion(int index)
    {
        if (!enabled) return;
        base.OnStartAQuestion(index);
    }

    protected override void OnStartASubQuestion(int subQuestionIndex)
    {
        // The bot answers only while it is enabled and in AIMode.
        if (!enabled || !AIMode) return;
        base.OnStartASubQuestion(subQuestionIndex);

        UserResponses.Clear();

        // Stays 0 if no option matches the correct name. The SAAD factory puts the correct name
        // first, so the match is at 0.
        int CorrectAnswerIndex = 0;

        SAADSubSet subSet = currentSet.SubSets[subQuestionIndex];
        string NameAnimalCorrect = subSet.NameAnimalCorrect;
        for (int i = 0; i < subSet.Options.Count; i++)
        {
            if (NameAnimalCorrect == subSet.Options[i])
            {
                CorrectAnswerIndex = i;
                break;
            }
        }
        UserResponses = SimpleUserResponse(CorrectAnswerIndex, subSet.Options.Count);

        StartResponse(currentQuestionIndex);
    }

    protected override void AILoveWork()
    {
        base.AILoveWork();
        // currentSet is set only here, so this must run for the current question before
        // OnStartASubQuestion reads its subsets.
        currentSet = DataPool[currentQuestionIndex];
    }


}
