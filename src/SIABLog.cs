/*
 * Saves SIAB challenge history to PlayerPrefs. Start loads the existing log or creates an empty
 * one. OnSetDataPool attaches the pool to the current challenge. OnDestroy appends the challenge
 * with its logged questions and powers and rewrites the stored log, so each started session adds
 * one entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class SIABLog : Log
{
    private SIABLogData Data;

    private SIABChallengeData LogChallenge = new SIABChallengeData();
    public override void Start()
    {
        base.Start();
        string PlayerPrefString = PlayerPrefs.GetString(dataName);
        if (PlayerPrefString != string.Empty)
        {
            Data = JsonUtility.FromJson<SIABLogData>(PlayerPrefString);
        }
        else
        {
            Data = new SIABLogData();
            Data.Challenges = new List<SIABChallengeData>();
        }

    }

    protected override void OnSetDataPool(object data)
    {
        // When the component is disabled, the pool is not recorded.
        if (!enabled)
        {
            return;
        }
        base.OnSetDataPool(data);
        LogChallenge.DataPool = (List<SIABSet>)data;
    }

    void OnDestroy()
    {
        // Skips saving when Start never ran and Data was never loaded.
        if (!IsStarted)
        {
            return;
        }
        LogChallenge.LogQuestions = LogQuestions;
        LogChallenge.LogPowers = LogPowers;
        Data.Challenges.Add(LogChallenge);
        // Serializes the full log, so earlier challenges are written back along with the new one.
        string PlayerPrefString = JsonUtility.ToJson(Data);
        PlayerPrefs.SetString(dataName, PlayerPrefString);
        PlayerPrefs.Save();
    }
}
