/*
 * Keeps a growing log of leg-count challenges in PlayerPrefs. Start loads the saved list or begins
 * an empty one, and OnSetDataPool records this session's set pool. OnDestroy appends one
 * challenge, holding the pool and the question and power logs, and writes the whole list back as
 * JSON.
 */
using System.Collections.Generic;
using UnityEngine;
using Backend;

public class SAABLog : Log
{
    SAABLogData Data;
    SAABChallengeData LogChallenge = new SAABChallengeData();

    public override void Start()
    {
        base.Start();

        string data1 = PlayerPrefs.GetString(dataName);
        if (data1 != string.Empty)
        {
            Data = JsonUtility.FromJson<SAABLogData>(data1);
        }
        else
        {
            Data = new SAABLogData();
            Data.Challenges = new List<SAABChallengeData>();
        }
    }

    protected override void OnSetDataPool(object data)
    {
        // A disabled log keeps no pool.
        if (!enabled) return;

        base.OnSetDataPool(data);
        LogChallenge.DataPool = (List<SAABSet>)data;
    }

    private void OnDestroy()
    {
        // A log that never started writes nothing, so Data is never used before Start has set it.
        if (!IsStarted) return;

        LogChallenge.LogQuestions = LogQuestions;
        LogChallenge.LogPowers = LogPowers;
        // One entry is added per session, so the stored list keeps growing.
        Data.Challenges.Add(LogChallenge);

        string data = JsonUtility.ToJson(Data);
        PlayerPrefs.SetString(dataName, data);
        PlayerPrefs.Save();
    }
}
