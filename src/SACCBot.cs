/*
 * Plays the continent question automatically. OnSetDataPool stores the set pool, and AILoveWork
 * picks the current set from it. On each subquestion, OnStartASubQuestion takes the first option
 * flagged correct and passes that position and the option count to SimpleUserResponse before
 * starting to respond.
 */
using System.Collections.Generic;
using UnityEngine;

public class SACCBot : MultiQuestionBot
{
    SACCSet currentSet;

    [System.NonSerialized]
    public List<SACCSet> DataPool = new List<SACCSet>();

    protected override void OnSetDataPool(object data)
    {
        // Stores the pool even while the bot is disabled.
        Debug.Log("Set DataPool");
        DataPool = (List<SACCSet>)data;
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

        // Stays 0 if no flag is true. SACCDataFactory sets the true flag at index 0, so the loop
        // stops on the first option.
        int CorrectAnswerIndex = 0;

        SACCSubSet subSet = currentSet.SubSets[subQuestionIndex];
        for (int i = 0; i < subSet.Options.Count; i++)
        {
            if (subSet.IsAnswerCorrect[i])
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
