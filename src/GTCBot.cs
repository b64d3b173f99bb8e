using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;

/// <summary>
/// Bot for the digit code game. It presses the code's digits in order, one slot after another.
/// </summary>
public class GTCBot : PoolBot<GTCSet>
{
    protected override void AddResponses()
    {
        // The code is drawn from the options, so each digit has its button.
        TapInTurn(currentSet.Codes.ConvertAll(c => currentSet.Options.IndexOf(c)));
    }
}
