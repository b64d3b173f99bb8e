/*
 * AI opponent for SAMA. It keeps the set list it is given. AILoveWork picks the set for the
 * current question. At each subquestion start, when the bot is enabled and in AI mode, it finds
 * the correct option index and builds simulated responses with SimpleUserResponse, then starts
 * responding.
 */
using System.Collections.Generic;
using UnityEngine;

public class SAMABot : MultiQuestionBot
{
    private SAMASet currentSet;
    /// <summary>
    /// Replaced wholesale by OnSetDataPool with the list passed in.
    /// </summary>
    [System.NonSerialized] public List<SAMASet> DataPool = new List<SAMASet>();

    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        DataPool = (List<SAMASet>)data;
    }

    protected override void OnStartAQuestion(int index)
    {
        if (!enabled)
            return;

        base.OnStartAQuestion(index);
    }

    protected override void OnStartASubQuestion(int subQuestionIndex)
    {
        // Both conditions must hold, so a disabled bot or one not in AI mode never answers.
        if (!enabled || !AIMode)
            return;

        base.OnStartASubQuestion(subQuestionIndex);
        UserResponses.Clear();
        
        // Stays 0 if no flag is true. Otherwise it is the first true flag, which is the first
        // correct option.
        int correctAnswer = 0;
        SAMASubSet currenSub = currentSet.SubSets[subQuestionIndex];
        for (int i = 0; i < currenSub.ListAnswers.Count; i++)
        {
            if (currenSub.ListAnswers[i])
            {
                correctAnswer = i;
                break;
            }
        }

        UserResponses = SimpleUserResponse(correctAnswer, currenSub.Options.Count);

        StartResponse(currentQuestionIndex);
    }

    protected override void AILoveWork()
    {
        base.AILoveWork();
        // currentSet must be set here before OnStartASubQuestion reads its subsets.
        currentSet = DataPool[currentQuestionIndex];
    }
}
