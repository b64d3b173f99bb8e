/*
 * Keeps a persistent history of SIAA challenges in PlayerPrefs. Start loads the stored log or
 * begins an empty one. OnSetDataPool records the current pool in the challenge. OnDestroy appends
 * that challenge, with its logged questions and powers, and writes the whole log back. Each
 * started session adds one more entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class SIAALog : Log
{
    private SIAALogData Data;

    private SIAAChallengeData LogChallenge = new SIAAChallengeData();
    public override void Start()
    {
        base.Start();
        string PlayerPrefString = PlayerPrefs.GetString(dataName);
        if (PlayerPrefString != string.Empty)
        {
            Data = JsonUtility.FromJson<SIAALogData>(PlayerPrefString);
        }
        else
        {
            Data = new SIAALogData();
            Data.Challenges = new List<SIAAChallengeData>();
        }

    }

    protected override void OnSetDataPool(object data)
    {
        // A disabled log does not record the pool.
        if (!enabled)
        {
            return;
        }
        base.OnSetDataPool(data);
        LogChallenge.DataPool = (List<SIAASet>)data;
    }

    void OnDestroy()
    {
        // Nothing is saved if Start never ran, since Data would not have been loaded.
        if (!IsStarted)
        {
            return;
        }
        LogChallenge.LogQuestions = LogQuestions;
        LogChallenge.LogPowers = LogPowers;
        Data.Challenges.Add(LogChallenge);
        // The whole log, including earlier challenges, is serialized and overwrites the stored
        // string.
        string PlayerPrefString = JsonUtility.ToJson(Data);
        PlayerPrefs.SetString(dataName, PlayerPrefString);
        PlayerPrefs.Save();
    }
}
