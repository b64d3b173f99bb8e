using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;

/// <summary>
/// Bot for the digit code game, with no behaviour beyond Bot.
/// </summary>
public class GTCBot : Bot
{

}
