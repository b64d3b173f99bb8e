/*
 * Bot for the MTS mode that answers each colored-shape code when in AI mode. It stores the shared
 * pool and takes the current set in AILoveWork. On each subquestion it searches the button values
 * for the pairing whose color and shape both match the code, then builds simulated responses aimed
 * at that index and starts responding.
 */
using System.Collections.Generic;
using UnityEngine;

public class MTSBot : MultiQuestionBot
{
    private MTSSet currentSet;
    [System.NonSerialized]
    public List<MTSSet> DataPool = new List<MTSSet>();
    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        DataPool = (List<MTSSet>)data;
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
        ColorShapeSimple code = currentSet.ColorShapeCodes[subQuestionIndex];
        int correctResponseIndex = 0;
        // The loop does not stop at the first hit, so the last matching index wins; 0 remains if
        // nothing matches.
        for (var i = 0; i < currentSet.ColorShapeValues.Count; i++)
        {
            if (code.ColorId == currentSet.ColorShapeValues[i].ColorId && code.ShapeId == currentSet.ColorShapeValues[i].ShapeId)
            {
                correctResponseIndex = i;
            }
        }
        UserResponses = SimpleUserResponse(correctResponseIndex, currentSet.ColorShapeValues.Count);
        StartResponse(currentQuestionIndex);
    }

    protected override void AILoveWork()
    {
        base.AILoveWork();
        currentSet = DataPool[currentQuestionIndex];
    }
}
