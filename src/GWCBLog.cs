/*
 * Stores the history of letter-position challenges in PlayerPrefs. Start reads the saved history
 * or creates an empty one. OnSetDataPool records the current pool, and OnDestroy appends this
 * session's questions and powers once the log has started, then saves the full history.
 */
using System.Collections.Generic;
using UnityEngine;

public class GWCBLog : Log {
	private GWCBLogData Data;
	private GWCBChallengeData LogChallenge = new GWCBChallengeData();

	public override void Start ()
	{
		base.Start ();

		string jsonString = PlayerPrefs.GetString (dataName);

		if (jsonString != string.Empty) {
			Data = JsonUtility.FromJson<GWCBLogData> (jsonString);
		} else {
			Data = new GWCBLogData ();
			Data.Challenges = new List<GWCBChallengeData> ();
		}
	}

	protected override void OnSetDataPool(object data)
	{
		if(this.enabled == false) return;

		base.OnSetDataPool (data);

		// The challenge keeps a reference to the pool list, not a copy.
		LogChallenge.DataPool = (List<GWCBSet>)data;
	}

    private void OnDestroy()
    {
        // Nothing is saved when the log never started.
        if (!IsStarted)
        {
			return;
        }

        LogChallenge.LogQuestions = LogQuestions;
        LogChallenge.LogPowers = LogPowers;
		// One entry is added per session, so the saved history grows over time.
		Data.Challenges.Add (LogChallenge);

		string jsonString = JsonUtility.ToJson (Data);
		PlayerPrefs.SetString (dataName, jsonString);
		PlayerPrefs.Save ();
    }
}
