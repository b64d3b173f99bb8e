using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;

/// <summary>
/// Bot for the shape code game. It presses the code's coloured shapes in order, one slot after
/// another.
/// </summary>
public class GTCSBot : PoolBot<GTCSSet>
{
    protected override void AddResponses()
    {
        TapInTurn(currentSet.ColorShapeCodes.ConvertAll(ButtonOf));
    }

    private int ButtonOf(ColorShapeSimple code)
    {
        // A button matches when both the colour id and the shape id are equal, as the tentacle checks
        // the code.
        int buttonIndex = 0;
        for (int i = 0; i < currentSet.ColorShapeOptions.Count; i++)
        {
            if (code.ColorId == currentSet.ColorShapeOptions[i].ColorId && code.ShapeId == currentSet.ColorShapeOptions[i].ShapeId)
            {
                buttonIndex = i;
            }
        }
        return buttonIndex;
    }
}
