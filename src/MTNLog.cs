/*
 * Records MTN challenges in PlayerPrefs. Start loads the existing log under dataName, or starts an
 * empty one. OnSetDataPool attaches the question pool to the pending challenge. On destroy, a
 * started log appends that challenge with its logged questions and powers and saves the whole log
 * as JSON.
 */
using System.Collections.Generic;
using UnityEngine;
public class MTNLog : Log
{
    MTNLogData Data;
    MTNChallengeData LogChallenge = new MTNChallengeData();
    public override void Start()
    {
        base.Start();
        string jsonString = PlayerPrefs.GetString(dataName);
        if (jsonString != string.Empty)
        {
            Data = JsonUtility.FromJson<MTNLogData>(jsonString);
        }
        else
        {
            Data = new MTNLogData();
            Data.Challenges = new List<MTNChallengeData>();
        }
    }
    protected override void OnSetDataPool(object data)
    {
        if (!enabled)
        {
            return;
        }
        base.OnSetDataPool(data);
        LogChallenge.DataPool = (List<MTNSet>)data;
    }
    private void OnDestroy()
    {
        if (!IsStarted)
        {
            return;
        }
        LogChallenge.LogQuestions = LogQuestions;
        LogChallenge.LogPowers = LogPowers;

        Data.Challenges.Add(LogChallenge);
        string jsonString = JsonUtility.ToJson(Data);
        PlayerPrefs.SetString(dataName, jsonString);
        PlayerPrefs.Save();
    }
}
