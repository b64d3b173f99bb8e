using UnityEngine;

[System.Serializable]
public class GameBrainMetric
{
    public GameId GameID;
    //This Percentage do NOT use
    public int SpeedPercent;
    public int AccuracyPercent;

    //scoreMetric
    public int BaseScore = 10;
    public float[] SpeedMultipliersMilestone = new float[5];
    public float[] AccuracyMultipliersMilestone = new float[5];
}

public struct MetricPoint
{
    public int SpeedPoint;
    public int AccuracyPoint;

    public MetricPoint(int speed, int accuracy)
    {
        SpeedPoint = speed;
        AccuracyPoint = accuracy;
    }

    /// <summary>
    /// Adds the fields separately, e.g. (3,5)+(2,1)=(5,6); default(MetricPoint) is (0,0), so sums
    /// can start from it.
    /// </summary>
    public static MetricPoint operator +(MetricPoint a, MetricPoint b)
    {
        return new MetricPoint(a.SpeedPoint + b.SpeedPoint, a.AccuracyPoint + b.AccuracyPoint);
    }
}
