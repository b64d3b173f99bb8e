/*
 * Keeps a persistent history of defusing challenges. At Start it loads the saved history from
 * PlayerPrefs under dataName, or starts an empty one. It records the data pool when one is set. On
 * destroy, if logging has started, it appends this session's questions and powers as a new
 * challenge and writes the whole history back as JSON.
 */
using System.Collections.Generic;
using UnityEngine;

public class CTFLog : Log
{
	CTFLogData Data;
	CTFChallengeData LogChallenge = new CTFChallengeData();

	public override void Start ()
	{
		base.Start ();
		string json = PlayerPrefs.GetString(dataName);
		// PlayerPrefs.GetString returns an empty string for a missing key, so this branch means
		// nothing has been saved yet.
		if( json != string.Empty)
		{
		    Data = JsonUtility.FromJson<CTFLogData>(json);
		}
		else{
		    Data = new CTFLogData();
		    Data.Challenges  =new List<CTFChallengeData>();
		}
	}

	protected override void OnSetDataPool (object data)
	{
		if(!this.enabled)
		{
			return;
		}
		base.OnSetDataPool (data);
		LogChallenge.DataPool = (List<CTFSet>) data;
	}

	void OnDestroy()
	{	    
	    // A log that never started saves nothing, so no empty challenge is appended.
	    if(IsStarted == false)
	    {
	        return;
	    }
	    
	    LogChallenge.LogQuestions = LogQuestions;
	    LogChallenge.LogPowers = LogPowers;

	    // Every session adds one entry, and the list is never trimmed.
	    Data.Challenges.Add(LogChallenge);

	    var a = JsonUtility.ToJson(Data);
	    PlayerPrefs.SetString(dataName,a);
	    PlayerPrefs.Save();
	}
}
