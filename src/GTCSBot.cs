using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;

/// <summary>
/// Bot for the shape code game. It presses the code's coloured shapes in order, one slot after
/// another.
/// </summary>
public class GTCSBot : Bot
{
    [System.NonSerialized]
    public List<GTCSSet> DataPool = new List<GTCSSet>();

    private GTCSSet currentSet;

    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        DataPool = (List<GTCSSet>)data;
    }

    protected override void OnStartAQuestion(int index)
    {
        if (!enabled)
            return;
        base.OnStartAQuestion(index);
        // In log mode the base has already replayed the recorded clicks.
        if (!AIMode)
            return;

        float t = 0;
        foreach (ColorShapeSimple code in currentSet.ColorShapeCodes)
        {
            // A button matches when both the colour id and the shape id are equal, as the
            // tentacle checks the code.
            int buttonIndex = 0;
            for (int i = 0; i < currentSet.ColorShapeOptions.Count; i++)
            {
                if (code.ColorId == currentSet.ColorShapeOptions[i].ColorId && code.ShapeId == currentSet.ColorShapeOptions[i].ShapeId)
                {
                    buttonIndex = i;
                }
            }
            UserResponse ur = new UserResponse();
            ur.ButtonIndex = buttonIndex;
            t += Random.Range(0.3f, 1f) + 0.3f;
            ur.TimeFromStart = t;
            UserResponses.Add(ur);
        }

        StartResponse(currentQuestionIndex);
    }

    protected override void AILoveWork()
    {
        base.AILoveWork();
        currentSet = DataPool[currentQuestionIndex];
    }
}
