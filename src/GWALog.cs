/*
 * Keeps a history of guess-the-animal challenges in PlayerPrefs. Start loads the saved history or
 * begins an empty one. The latest question pool is recorded, and when the component is destroyed
 * after starting, this session's questions and powers are appended and the whole history is
 * written back.
 */
using System.Collections.Generic;
using UnityEngine;

public class GWALog : Log {
	private GWALogData Data;
	private GWAChallengeData LogChallenge = new GWAChallengeData();

	public override void Start ()
	{
		base.Start ();

		string jsonString = PlayerPrefs.GetString (dataName);

		if (jsonString != string.Empty) {
			Data = JsonUtility.FromJson<GWALogData> (jsonString);
		} else {
			Data = new GWALogData ();
			Data.Challenges = new List<GWAChallengeData> ();
		}
	}

	protected override void OnSetDataPool(object data)
	{
		if(this.enabled == false) return;

		base.OnSetDataPool (data);

		// Only a reference to the pool is stored, not a copy.
		LogChallenge.DataPool = (List<GWASet>)data;
	}

    private void OnDestroy()
    {
        // A log that never started has no session to record.
        if (!IsStarted)
        {
			return;
        }


        LogChallenge.LogQuestions = LogQuestions;
        LogChallenge.LogPowers = LogPowers;
		// Each destroyed session adds one entry, so the stored history keeps growing.
		Data.Challenges.Add (LogChallenge);

		string jsonString = JsonUtility.ToJson (Data);
		PlayerPrefs.SetString (dataName, jsonString);
		PlayerPrefs.Save ();
    }
}
