using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;

/// <summary>
/// Bot for the shape code game, with no behaviour beyond Bot.
/// </summary>
public class GTCSBot : Bot
{

}
