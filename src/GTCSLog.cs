/*
 * On Start it loads the shape code log from PlayerPrefs, or begins an empty one. It stores the
 * challenge's pool when that pool is set. On destroy it appends this session's challenge and
 * writes the whole log back, so the saved history grows by one entry per started session.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Saves this session's shape code challenge to PlayerPrefs when destroyed.
/// </summary>
public class GTCSLog : Log
{
    GTCSLogData Data;
    GTCSChallengeData LogChallenge = new GTCSChallengeData();
    public override void Start()
    {
        base.Start();
        string jsonString = PlayerPrefs.GetString(dataName);
        if (jsonString != string.Empty)
        {
            Data = JsonUtility.FromJson<GTCSLogData>(jsonString);
        }
        else
        {
            Data = new GTCSLogData();
            Data.Challenges = new List<GTCSChallengeData>();
        }
    }
    protected override void OnSetDataPool(object data)
    {
        // A disabled log component keeps no pool.
        if (!enabled)
        {
            return;
        }
        base.OnSetDataPool(data);
        LogChallenge.DataPool = (List<GTCSSet>)data;
    }
    private void OnDestroy()
    {
        if (!IsStarted)
        {
            return;
        }
        LogChallenge.LogQuestions = LogQuestions;
        LogChallenge.LogPowers = LogPowers;

        // Appending rather than replacing keeps the challenges of earlier sessions in the saved
        // log.
        Data.Challenges.Add(LogChallenge);
        string jsonString = JsonUtility.ToJson(Data);
        PlayerPrefs.SetString(dataName, jsonString);
        PlayerPrefs.Save();
    }
}
