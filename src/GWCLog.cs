/*
 * Saves a growing history of guess-the-country challenges to PlayerPrefs. Start loads the existing
 * history or starts an empty one. The latest pool is attached when it is set. On destroy, if the
 * log had started, the session's questions and powers are added and the history is saved again.
 */
using System.Collections.Generic;
using UnityEngine;

public class GWCLog : Log {
	private GWCLogData Data;
	private GWCChallengeData LogChallenge = new GWCChallengeData();

	public override void Start ()
	{
		base.Start ();

		string jsonString = PlayerPrefs.GetString (dataName);

		if (jsonString != string.Empty) {
			Data = JsonUtility.FromJson<GWCLogData> (jsonString);
		} else {
			Data = new GWCLogData ();
			Data.Challenges = new List<GWCChallengeData> ();
		}
	}

	protected override void OnSetDataPool(object data)
	{
		if(this.enabled == false) return;

		base.OnSetDataPool (data);

		// Only a reference to the pool is kept.
		LogChallenge.DataPool = (List<GWCSet>)data;
	}

    private void OnDestroy()
    {
        // Sessions where the log never started are not recorded.
        if (!IsStarted)
        {
			return;
        }

        LogChallenge.LogQuestions = LogQuestions;
        LogChallenge.LogPowers = LogPowers;
		// The stored history gains one entry per finished session.
		Data.Challenges.Add (LogChallenge);

		string jsonString = JsonUtility.ToJson (Data);
		PlayerPrefs.SetString (dataName, jsonString);
		PlayerPrefs.Save ();
    }
}
