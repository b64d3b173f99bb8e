using Backend;
using System.Collections.Generic;
using UnityEngine;

public class GOCLog : Log
{
	private GOCLogData Data;
	private GOCChallengeData LogChallenge = new GOCChallengeData();
	
    public override void Start()
    {
        base.Start();
        // An empty string means nothing has been saved yet, so a new challenge list is started.
        var jsonLog = PlayerPrefs.GetString(dataName);
        if (jsonLog != string.Empty)
        {
            Data = JsonUtility.FromJson<GOCLogData>(jsonLog);
        }
        else
        {
            Data = new GOCLogData();
            Data.Challenges = new List<GOCChallengeData>();
        }
    }

    protected override void OnSetDataPool(object data)
    {
        // A disabled log does not record the question pool.
        if (!enabled)
            return;

        base.OnSetDataPool(data);
        LogChallenge.DataPool = (List<GOCSet>)data;
    }

    void OnDestroy()
    {
        // Nothing is written unless the log started. Each destroy appends one challenge and
        // rewrites the whole list, so the saved string grows with every round.
        if (!IsStarted)
            return;
        LogChallenge.LogQuestions = LogQuestions;
        LogChallenge.LogPowers = LogPowers;

        Data.Challenges.Add(LogChallenge);
        //Save in playerpref
        var jsonData = JsonUtility.ToJson(Data);
        PlayerPrefs.SetString(dataName, jsonData);
        PlayerPrefs.Save();
    }
}
