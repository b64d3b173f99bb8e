using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Saves this session's sorting challenge to PlayerPrefs under dataName when the object is destroyed.
/// </summary>
public class STBLog : Log
{
    private STBLogData Data;
    private STBChallengeData LogChallenge = new STBChallengeData();

    public override void Start()
    {
        base.Start();
        string jsonString = PlayerPrefs.GetString(dataName);
        // An empty string means no log yet, so a new list is started.
        if (jsonString != string.Empty)
        {
            Data = JsonUtility.FromJson<STBLogData>(jsonString);
        }
        else
        {
            Data = new STBLogData();
            Data.Challenges = new List<STBChallengeData>();
        }
    }

    protected override void OnSetDataPool(object data)
    {
        if (!enabled)
            return;
        base.OnSetDataPool(data);
        LogChallenge.DataPool = (List<STBSet>)data;
    }

    void OnDestroy()
    {
        // Skips saving if logging never started, so no empty challenge is appended.
        if (!IsStarted)
            return;

        LogChallenge.LogQuestions = LogQuestions;
        LogChallenge.LogPowers = LogPowers;
        // Appends the new challenge; the brain's load reads the last entry.
        Data.Challenges.Add(LogChallenge);
        string jsonString = JsonUtility.ToJson(Data);
        PlayerPrefs.SetString(dataName, jsonString);
        PlayerPrefs.Save();
    }
}
