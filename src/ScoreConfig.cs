using UnityEngine;
[System.Serializable]
public class ScoreConfig : ScriptableObject {
	public GameScore[] GameScores;
    /// <summary>
    /// The first entry with a matching GameID wins, and no match gives 0. Milestones must ascend;
    /// only the first four are read.
    /// </summary>
    public int CalScore(GameId gameId, float time, bool feverOn)
	{
        float requireScore;
        float basicScore = 1;
		foreach(var score in GameScores)
		{
			if (score.GameID == gameId)
			{
                if (feverOn)
                {
                    // Fever doubles the base score and ignores time.
                    requireScore = score.BaseScore * 2;
                    return (int)Mathf.Ceil(requireScore);
                }
                if (time <= score.SpeedMultipliersMilestone[0])
                {
                    basicScore = 1.5f;
                }
                else if (time > score.SpeedMultipliersMilestone[0] && time <= score.SpeedMultipliersMilestone[1])
                {
                    basicScore = 1.3f;
                }
                else if (time > score.SpeedMultipliersMilestone[1] && time <= score.SpeedMultipliersMilestone[2])
                {
                    basicScore = 1.2f;
                }
                else if (time > score.SpeedMultipliersMilestone[2] && time <= score.SpeedMultipliersMilestone[3])
                {
                    basicScore = 1.1f;
                }
                else if (time > score.SpeedMultipliersMilestone[3]) {
                    basicScore = 1;
                }
                // Example: BaseScore 7 between milestones 2 and 3 gives 7.7, rounded up to 8.
                requireScore = score.BaseScore * basicScore;
                return (int)Mathf.Ceil(requireScore);
			}
		}
		return 0;
	}
}

[System.Serializable]
public class GameScore{
	public GameId GameID = GameId.BTH;
	public int BaseScore = 10;
    public float[] SpeedMultipliersMilestone = new float[5];
}
