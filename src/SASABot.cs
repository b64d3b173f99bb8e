/*
 * AI opponent for SASA. It stores the set list it receives, and AILoveWork picks the current set.
 * At each subquestion start, when the bot is enabled and in AI mode, it finds the correct option
 * and builds simulated responses with an extra argument of 50f, then starts responding.
 */
using System.Collections.Generic;
using UnityEngine;

public class SASABot : MultiQuestionBot
{
    private SASASet currentSet;
    /// <summary>
    /// OnSetDataPool replaces this list with the one it is given.
    /// </summary>
    [System.NonSerialized] public List<SASASet> DataPool = new List<SASASet>();

    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        DataPool = (List<SASASet>)data;
    }

    protected override void OnStartAQuestion(int index)
    {
        if (!enabled)
            return;

        base.OnStartAQuestion(index);
    }

    protected override void OnStartASubQuestion(int subQuestionIndex)
    {
        // Does nothing unless the bot is both enabled and in AI mode.
        if (!enabled || !AIMode)
            return;

        base.OnStartASubQuestion(subQuestionIndex);
        UserResponses.Clear();
        
        // Defaults to 0 and is replaced by the first index whose flag is true. The SASA factory
        // always puts the target at index 0.
        int correctAnswer = 0;
        SASASubSet currenSub = currentSet.SubSets[subQuestionIndex];
        for (int i = 0; i < currenSub.Options.Count; i++)
        {
            if (currenSub.IsCorrects[i])
            {
                correctAnswer = i;
                break;
            }
        }

        UserResponses = SimpleUserResponse(correctAnswer, currenSub.Options.Count, 50f);

        StartResponse(currentQuestionIndex);
    }

    protected override void AILoveWork()
    {
        base.AILoveWork();
        // This must run before OnStartASubQuestion, which reads currentSet.
        currentSet = DataPool[currentQuestionIndex];
    }
}
