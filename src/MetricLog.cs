using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a player's brain metric (speed and accuracy points) during the match. Like ScoreValue,
/// it registers with the ScoreManager, which picks the player from its height on screen.
/// </summary>
public class MetricLog : MonoBehaviour
{
    public Text SpeedText;
    public Text AccuracyText;

    void Start()
    {
        ScoreManager.Instance.AddMetricLog(this);
    }

    public void Setmetric(int speedPoint, int accuracyPoint)
    {
        SpeedText.text = speedPoint.ToString();
        AccuracyText.text = accuracyPoint.ToString();
    }
}
