using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fever per player: each correct answer adds the percent set for the game; at 100 the player is
/// in fever mode (scores count double, see ScoreConfig) for FeverDuration seconds, then the meter
/// starts again from 0.
/// </summary>
public class FeverManager : MonoBehaviour
{
    private static FeverManager _instance;

    public List<FeverUnit> FeverUnits = new List<FeverUnit>();

    public float FeverDuration = 5f;

    private Dictionary<PlayerPosition, int> fevers = new Dictionary<PlayerPosition, int>();
    private Dictionary<PlayerPosition, float> feverEndTimes = new Dictionary<PlayerPosition, float>();

    public static FeverManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<FeverManager>();
            }
            return _instance;
        }
    }

    public void AddFever(PlayerPosition player, GameId gameId)
    {
        // No fever builds up while the player is already in fever mode.
        if (FeverModePlayer(player))
            return;

        int fever = fevers.ContainsKey(player) ? fevers[player] : 0;
        foreach (FeverUnit unit in FeverUnits)
        {
            if (unit.GameId == gameId)
            {
                fever += unit.Percent;
                break;
            }
        }

        if (fever >= 100)
        {
            fever = 0;
            feverEndTimes[player] = Time.time + FeverDuration;
        }
        fevers[player] = fever;
    }

    public bool FeverModePlayer(PlayerPosition player)
    {
        return feverEndTimes.ContainsKey(player) && Time.time < feverEndTimes[player];
    }
}
