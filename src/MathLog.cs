/*
 * Records one math game to PlayerPrefs. Start loads the earlier log under dataName or starts an
 * empty one. OnSetDataPool keeps this game's question pool. OnDestroy adds the pool with the
 * question and power logs as one new challenge and saves the whole log again.
 */
using System.Collections.Generic;
using UnityEngine;

public class MathLog : Log
{

    MathLogData Data;

    MathChallengeData LogChallenge = new MathChallengeData();

    public override void Start()
    {
        base.Start();

        string jsonString = PlayerPrefs.GetString(dataName);
        if (jsonString != string.Empty)
        {
            Data = JsonUtility.FromJson<MathLogData>(jsonString);
        }
        else
        {
            Data = new MathLogData();
            Data.Challenges = new List<MathChallengeData>();
        }
        
    }

    protected override void OnSetDataPool(object data)
    {
        // A disabled log records nothing, so that game's pool is never saved.
        if (enabled == false) return;

        base.OnSetDataPool(data);
        LogChallenge.DataPool = (List<MathSet>)data;
    }

    void OnDestroy()
    {
        // Skips saving when Start never ran, since Data would then be unset.
        if (IsStarted == false) return;

        LogChallenge.LogPowers = LogPowers;
        LogChallenge.LogQuestions = LogQuestions;
        
        // Each game adds an entry, so the saved log grows by one challenge per game that is
        // played.
        Data.Challenges.Add(LogChallenge);

        string jsonString = JsonUtility.ToJson(Data);

        PlayerPrefs.SetString(dataName, jsonString);
        PlayerPrefs.Save();
    }

}
