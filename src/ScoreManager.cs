using UnityEngine;
using System.Collections.Generic;

public class ScoreManager : MonoBehaviour
{
	private static ScoreManager _instance;

    [System.NonSerialized]
    public bool FeverOn = false;

    public ScoreConfig ScoreConfig;
    public BrainMetricConfig BrainMetricConfig;

    public float FeverMultiplier = 2.0f;

    private Dictionary<PlayerPosition, int> Scores = new Dictionary<PlayerPosition, int>();    
    private Dictionary<PlayerPosition, MetricPoint> BrainMetric = new Dictionary<PlayerPosition, MetricPoint>();
    private Dictionary<PlayerPosition, ScoreValue> ScoreDisplay = new Dictionary<PlayerPosition, ScoreValue>();
    private Dictionary<PlayerPosition, MetricLog> MetricLogs = new Dictionary<PlayerPosition, MetricLog>();

    public static ScoreManager Instance 
    {
         get 
         {
             // Stays null when the scene has no ScoreManager.
             if (_instance == null)
             { 
                _instance = GameObject.FindObjectOfType<ScoreManager>();
             }
             
             return _instance;
         }
    }

    public  void StartGame()
    {
        // Clearing before adding keeps a second StartGame from throwing on duplicate keys. Score
        // and metric lookups throw until this runs.
        Scores.Clear();
        Scores.Add(PlayerPosition.TOP, 0);
        Scores.Add(PlayerPosition.BOTTOM, 0);
        
        BrainMetric.Clear();
        BrainMetric.Add(PlayerPosition.TOP, new MetricPoint(0,0));
        BrainMetric.Add(PlayerPosition.BOTTOM, new MetricPoint(0,0));
    }

    public void AddScore(PlayerPosition player, GameId gameId, float time){
        // Fever is looked up per player through FeverManager.
        bool feverOn = FeverManager.Instance.FeverModePlayer(player);
        int score = ScoreConfig.CalScore(gameId, time, feverOn);
        Scores[player] += score;
        // Throws if no display is registered for this player.
        ScoreDisplay[player].SetScore(Scores[player],feverOn);
    }

    public void AddMetric(PlayerPosition player,GameId gameId, float time, int number)
    {
        MetricPoint currentMetric = BrainMetricConfig.CalMetricPoint(gameId, time, number);
        BrainMetric[player] += currentMetric;
        MetricLogs[player].Setmetric(BrainMetric[player].SpeedPoint,BrainMetric[player].AccuracyPoint);
    }
   
    public void AddScoreDisplay(ScoreValue go)
    {
        // World y of 0 or above counts as the top player. Removing first lets a later display
        // replace an earlier one, since Add throws on an existing key.
        if (go.transform.position.y >= 0)
        {
            if (ScoreDisplay.ContainsKey(PlayerPosition.TOP))
            {
                ScoreDisplay.Remove(PlayerPosition.TOP);
            }

            ScoreDisplay.Add(PlayerPosition.TOP, go);
        }
        else
        {
            if(ScoreDisplay.ContainsKey(PlayerPosition.BOTTOM))
            {
                ScoreDisplay.Remove(PlayerPosition.BOTTOM);
            }

            ScoreDisplay.Add(PlayerPosition.BOTTOM, go);
        }
    }

    public void AddMetricLog(MetricLog metricLog)
    {
        // Same split as the score displays: y of 0 or above maps to the top player, and a later
        // log replaces the earlier one.
        if (metricLog.transform.position.y >= 0)
        {
            if (MetricLogs.ContainsKey(PlayerPosition.TOP))
            {
                MetricLogs.Remove(PlayerPosition.TOP);
            }

            MetricLogs.Add(PlayerPosition.TOP, metricLog);
        }
        else
        {
            if (MetricLogs.ContainsKey(PlayerPosition.BOTTOM))
            {
                MetricLogs.Remove(PlayerPosition.BOTTOM);
            }

            MetricLogs.Add(PlayerPosition.BOTTOM, metricLog);
        }
    }


    public int GetScorePlayer(PlayerPosition player)
    {
        return Scores[player];
    }

    public void AddScore(PlayerPosition player, int score)
    {
        // Only the stored total changes here; the on-screen display is not refreshed.
        Scores[player] = Scores[player] + score;
    }
    public MetricPoint GetMetricPoint(PlayerPosition player)
    {
        return BrainMetric[player];
    }
}
