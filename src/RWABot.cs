/*
 * Bot for the RWA mode. It stores the pool and selects the current set in AILoveWork. For each
 * subquestion in AI mode, it chooses between two responses depending on whether that value is
 * marked correct.
 */
using System.Collections.Generic;
using UnityEngine;

public class RWABot : MultiQuestionBot
{
    private RWASet currentSet;
    [System.NonSerialized]
    public List<RWASet> DataPool = new List<RWASet>();
    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        DataPool = (List<RWASet>)data;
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
        if (!enabled || !AIMode)
        {
            return;
        }
        base.OnStartASubQuestion(subQuestionIndex);
        UserResponses.Clear();
        bool response = currentSet.SetValues[subQuestionIndex].IsCorrect;
        // Maps the flag to one of two response indexes: true gives 1 and false gives 0; the extra
        // 50 is passed through to SimpleUserResponse.
        int correctResponseIndex = response ? 1 : 0;
        UserResponses = SimpleUserResponse(correctResponseIndex, 2, 50);
        StartResponse(currentQuestionIndex);
    }

    protected override void AILoveWork()
    {
        base.AILoveWork();
        currentSet = DataPool[currentQuestionIndex];
    }
}
