/*
 * AI opponent for SIAA. It stores the set list it receives, and AILoveWork selects the current
 * set. At each subquestion start, when the bot is enabled and in AI mode, it locates the correct
 * animal type among the set's types and builds simulated responses with an extra argument of 30,
 * then starts responding.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SIAABot : MultiQuestionBot
{
    private SIAASet currentSet;
    [System.NonSerialized] public List<SIAASet> DataPool = new List<SIAASet>();

    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        DataPool = (List<SIAASet>)data;
    }

    protected override void OnStartAQuestion(int index)
    {
        if (!enabled)
            return;

        base.OnStartAQuestion(index);
    }

    protected override void OnStartASubQuestion(int subQuestionIndex)
    {
        // A disabled bot, or one not in AI mode, never answers.
        if (!enabled || !AIMode)
            return;

        base.OnStartASubQuestion(subQuestionIndex);
        UserResponses.Clear();
        
        // The subquestion's correct type is looked up in TypeAnimals. List.IndexOf returns -1 if
        // that type is not in the list.
        int correctAnswer = currentSet.TypeAnimals.IndexOf(currentSet.AnswerTypeCorrects[subQuestionIndex]);


        UserResponses = SimpleUserResponse(correctAnswer, currentSet.TypeAnimals.Count, 30);

        StartResponse(currentQuestionIndex);
    }

    protected override void AILoveWork()
    {
        base.AILoveWork();
        // This must run before OnStartASubQuestion reads currentSet.
        currentSet = DataPool[currentQuestionIndex];
    }
}
