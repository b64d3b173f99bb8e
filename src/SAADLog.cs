/*
 * Keeps a growing log of wing challenges in PlayerPrefs. Start loads the saved list or begins an
 * empty one, and OnSetDataPool records this session's set pool. OnDestroy appends one challenge
 * with the pool and the question and power logs, then writes the whole list back as JSON.
 */
using System.Collections.Generic;
using UnityEngine;
using Backend;

public class SAADLog : Log
{
    SAADLogData Data;
    SAADChallengeData LogChallenge = new SAADChallengeData();

    public override void Start()
    {
        base.Start();

        string data1 = PlayerPrefs.GetString(dataName);
        if (data1 != string.Empty)
        {
            Data = JsonUtility.FromJson<SAADLogData>(data1);
        }
        else
        {
            Data = new SAADLogData();
            Data.Challenges = new List<SAADChallengeData>();
        }
    }

    protected override void OnSetDataPool(object data)
    {
        // A disabled log keeps no pool.
        if (!enabled) return;

        base.OnSetDataPool(data);
        LogChallenge.DataPool = (List<SAADSet>)data;
    }

    private void OnDestroy()
    {
        // A log that never started writes nothing, so Data is never used before Start has set it.
        if (!IsStarted) return;

        LogChallenge.LogQuestions = LogQuestions;
        LogChallenge.LogPowers = LogPowers;
        // One entry is added per session, and SAADBrain's LoadData reads the last entry of a log.
        Data.Challenges.Add(LogChallenge);

        string data = JsonUtility.ToJson(Data);
        PlayerPrefs.SetString(dataName, data);
        PlayerPrefs.Save();
    }
}
