using UnityEngine;

/// <summary>
/// The suitcase riding the belt in the luggage mini games: it crosses the belt in the question's
/// time, shakes on a wrong answer, and ends won (opened) or lost (gone).
/// </summary>
public class Luggage : MonoBehaviour
{
    public GameObject LuggageContentObject;
    public GameObject WinObject;
    public GameObject LoseObject;
    public float StartX = -400f;
    public float EndX = 400f;

    public enum State { Moving, Win, Lose }

    /// <summary>
    /// The luggage starts at StartX and reaches EndX after time seconds.
    /// </summary>
    public void SetSpeed(float time)
    {
        ChangeState(State.Moving);
        LeanTween.cancel(gameObject);
        OMCommon.MoveToX(gameObject, StartX, EndX, time, LeanTweenType.linear);
    }

    public void SetWrong()
    {
        LeanTween.moveLocalY(gameObject, transform.localPosition.y + 10f, 0.05f).setLoopPingPong(2);
    }

    public void ChangeState(State state)
    {
        if (state != State.Moving)
        {
            LeanTween.cancel(gameObject);
        }
        WinObject.SetActive(state == State.Win);
        LoseObject.SetActive(state == State.Lose);
        LuggageContentObject.SetActive(state != State.Lose);
    }
}
