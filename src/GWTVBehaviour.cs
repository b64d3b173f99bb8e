using UnityEngine;

/// <summary>
/// The TV of the guess-word mini games: the hint scrolls on screen for the question's time
/// (stopping after StopPercentTime of it), and the screen shows the end of the question.
/// </summary>
public class GWTVBehaviour : MonoBehaviour
{
    public GameObject Screen;
    public GameObject ScrollObject;
    /// <summary>
    /// One picture per state except None, in the enum's order: Wrong, Win, Lose.
    /// </summary>
    public GameObject[] StateObjects;
    public float ScrollDistance = 300f;

    public enum State { None, Wrong, Win, Lose }

    public void SetupTv(float time, GWConfigVar config)
    {
        ChangeState(State.None);
        LeanTween.cancel(ScrollObject);
        OMCommon.SetNewX(ScrollObject, 0f);
        float scrollTime = config.StopPercentTime > 0 ? time * config.StopPercentTime / 100f : time;
        LeanTween.moveLocalX(ScrollObject, -ScrollDistance, scrollTime);
    }

    public void ChangeState(State state)
    {
        Screen.SetActive(state == State.None);
        for (int i = 0; i < StateObjects.Length; i++)
        {
            StateObjects[i].SetActive(i == (int)state - 1);
        }
    }
}
