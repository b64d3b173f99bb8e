/*
 * Drives the country quiz bot. It stores the question list delivered through OnSetDataPool and
 * picks the current set in AILoveWork. At each question start it builds simulated responses around
 * the index of the correct country name and starts them.
 */
using UnityEngine;
using System.Collections.Generic;

public class CountryBot : Bot
{
    private CountrySet currentSet;

    [System.NonSerialized]
    public List<CountrySet> DataPool = new List<CountrySet>();

    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        DataPool = (List<CountrySet>)data;
    }

    protected override void OnStartAQuestion(int index)
    {
        if (!enabled) return;
        base.OnStartAQuestion(index);

        // The correct answer's position is found by matching CountryName inside the answer list.
        int correctAnswerIndex = currentSet.Answers.IndexOf(currentSet.CountryName);

        UserResponses = SimpleUserResponse(correctAnswerIndex, currentSet.Answers.Count);

        StartResponse(currentQuestionIndex);
    }

    /// <summary>
    /// Marks the question ended and stops every running response coroutine, so no simulated tap
    /// lands after time is up.
    /// </summary>
    protected void OnTimeUp()
    {
        questionEnded = true;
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
