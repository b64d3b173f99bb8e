/*
 * Keeps the flag round's challenge history in PlayerPrefs under dataName. Start loads the history
 * or creates an empty one, OnSetDataPool records the set list, and OnDestroy appends this
 * session's challenge and saves the whole history.
 */
using UnityEngine;
using System.Collections.Generic;

public class RWFLog : Log {

	RWFLogData Data;
	RWFChallengeData LogChallenge=new RWFChallengeData();
	
	public RWFLog () {}

	public override void Start () {
		base.Start ();

		string logInformation=PlayerPrefs.GetString(dataName);
		
		if (logInformation!=string.Empty) {
			Data=JsonUtility.FromJson<RWFLogData>(logInformation);
		}
		else {
			Data=new RWFLogData();
			Data.Challenges=new List<RWFChallengeData>();
		}
	}

	protected override void OnSetDataPool (object data) {
		if (!enabled) {
			return;
		}
		base.OnSetDataPool (data);
		LogChallenge.DataPool = (List<RWFSet>)data;
	}

	void OnDestroy() {
		if (!IsStarted) {
			return;
		}
		LogChallenge.LogQuestions=LogQuestions;
		LogChallenge.LogPowers=LogPowers;
		// Each started log adds one entry when destroyed, so the saved list grows by one per
		// session.
		Data.Challenges.Add(LogChallenge);
		string json=JsonUtility.ToJson(Data);
		PlayerPrefs.SetString(dataName,json);
		PlayerPrefs.Save();
	}
}
