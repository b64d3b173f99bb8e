using UnityEngine;

/// <summary>
/// The bulbs above the game-show board: off while a question runs, lit for a correct or a wrong
/// answer, all lit for the winner.
/// </summary>
public class LightBulbsController : MonoBehaviour
{
    /// <summary>
    /// One bulb group per state except None, in the enum's order: Correct, Wrong, Win.
    /// </summary>
    public GameObject[] Bulbs;

    public enum State { None, Correct, Wrong, Win }

    public void ChangeState(State state)
    {
        for (int i = 0; i < Bulbs.Length; i++)
        {
            Bulbs[i].SetActive(i == (int)state - 1);
        }
    }
}
