/*
 * Drives the math quiz bot. It stores the question list from OnSetDataPool and picks the current
 * set in AILoveWork. It builds simulated responses around the index of CorrectAnswer only when
 * OnStartAnswer runs, not at question start.
 */
using UnityEngine;
using System.Collections.Generic;

public class MathBot : Bot
{
    MathSet currentSet;

    [System.NonSerialized]
    public List<MathSet> DataPool = new List<MathSet>();

    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        DataPool = (List<MathSet>)data;
    }

    protected override void OnStartAQuestion(int index)
    {
        if (!enabled) return;

        base.OnStartAQuestion(index);
    }

    protected void OnStartAnswer()
    {
        // The correct position is where CorrectAnswer appears in the answer list.
        int correctAnswerIndex = currentSet.Answers.IndexOf(currentSet.CorrectAnswer);

        UserResponses = SimpleUserResponse(correctAnswerIndex, currentSet.Answers.Count);

        StartResponse(currentQuestionIndex);
    }


    /// <summary>
    /// Stops every running response coroutine once time is up.
    /// </summary>
    protected void OnTimeUp()
    {
        foreach (var re in ListResponseCoroutine)
        {
            base.StopCoroutine(re);
        }
    }

    protected override void AILoveWork()
    {
        base.AILoveWork();
        currentSet = DataPool[currentQuestionIndex];
    }
}
