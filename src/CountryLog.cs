/*
 * Records one country quiz session. Start loads the saved log under dataName or begins an empty
 * one. OnSetDataPool keeps the question list. OnDestroy appends this session's logged questions
 * and powers as a new challenge and saves the whole log back.
 */
using UnityEngine;
using System.Collections.Generic;

public class CountryLog : Log
{
    CountryLogData Data;
    CountryChallengeData LogChallenge = new CountryChallengeData();
    public override void Start()
    {
        base.Start();
        string jsonData = PlayerPrefs.GetString(dataName);
        if (jsonData != string.Empty)
        {
            Data = JsonUtility.FromJson<CountryLogData>(jsonData);
        }
        else
        {
            Data = new CountryLogData();
            Data.Challenges = new List<CountryChallengeData>();
        }
    }

    protected override void OnSetDataPool(object data)
    {
        if (!enabled) return;
        base.OnSetDataPool(data);
        LogChallenge.DataPool = (List<CountrySet>)data;
    }

    void OnDestroy()
    {
        // A session that never started adds nothing to the saved log.
        if (!IsStarted) return;

        LogChallenge.LogQuestions = LogQuestions;
        LogChallenge.LogPowers = LogPowers;

        Data.Challenges.Add(LogChallenge);

        string actualJsonData = JsonUtility.ToJson(Data);

        PlayerPrefs.SetString(dataName, actualJsonData);
        PlayerPrefs.Save();
    }
}
