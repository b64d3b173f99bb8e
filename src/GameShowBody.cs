using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game-show host of the true/false mini games: neutral while a question runs, happy or sad
/// at its end.
/// </summary>
public class GameShowBody : MonoBehaviour
{
    public Image BodyImage;
    public Sprite[] Sprites;

    public enum State { None, Happy, Sad }

    /// <summary>
    /// Sprites must follow the enum order: None, Happy, Sad.
    /// </summary>
    public void ChangeState(State state)
    {
        BodyImage.sprite = Sprites[(int)state];
    }
}
