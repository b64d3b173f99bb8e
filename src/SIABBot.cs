/*
 * AI opponent for the SIAB leg-count game. AILoveWork selects the current set by question index.
 * At each subquestion, when enabled and in AI mode, OnStartASubQuestion finds the correct button
 * and builds simulated responses with SimpleUserResponse before starting them. currentSet must be
 * set before any subquestion starts.
 */
using Backend;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class SIABBot : MultiQuestionBot
{

    private SIABSet currentSet;
    [System.NonSerialized]
    public List<SIABSet> DataPool = new List<SIABSet>();

    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        // Replaces the default empty list with the pool that was passed in.
        DataPool = (List<SIABSet>)data;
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

        // The bot stays idle when disabled or not in AI mode.
        if (!enabled || !AIMode)
        {
            return;
        }
        base.OnStartASubQuestion(subQuestionIndex);
        UserResponses.Clear();

        // Button order follows LegCountAnimals, so IndexOf gives the correct button. For example,
        // with [4, 2] and an answer of 2, the result is 1.
        int correctAnswer = currentSet.LegCountAnimals.IndexOf(currentSet.AnswerLegCountCorrects[subQuestionIndex]);

        UserResponses = SimpleUserResponse(correctAnswer, currentSet.LegCountAnimals.Count, 30);
        StartResponse(currentQuestionIndex);
    }

    protected override void AILoveWork()
    {
        base.AILoveWork();
        // Picks the set for the question now being played.
        currentSet = DataPool[currentQuestionIndex];
    }

}
