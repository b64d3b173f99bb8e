/*
 * Keeps a PlayerPrefs history of RWS challenges under dataName. On Start it loads the saved JSON,
 * or starts a new, empty challenge list. The data pool is stored when it is set, and on destroy
 * this session's questions and powers are appended as one challenge and the whole history is
 * written back.
 */
using Backend;
using System.Collections.Generic;
using UnityEngine;

public class RWSLog : Log
{

    RWSLogData Data;
    RWSChallengeData LogChallenge = new RWSChallengeData();


    public override void Start()
    {
        base.Start();

        var rawData = PlayerPrefs.GetString(dataName);
        if (rawData != string.Empty)
        {
            Data = JsonUtility.FromJson<RWSLogData>(rawData);
        }
        else
        {
            // With nothing saved, the history starts with an empty challenge list, so OnDestroy
            // can append to it.
            Data = default(RWSLogData);
            Data.Challenges = new List<RWSChallengeData>();
        }
    }


    protected override void OnSetDataPool(object data)
    {
        if (!enabled) return;
        base.OnSetDataPool(data);
        LogChallenge.DataPool = (List<RWSSet>)data;
    }

    private void OnDestroy()
    {
        // Sessions that never started leave the saved history unchanged.
        if (!IsStarted) return;


        LogChallenge.LogQuestions = LogQuestions;
        LogChallenge.LogPowers = LogPowers;

        // The history grows by one challenge for each started session, and the newest is last.
        Data.Challenges.Add(LogChallenge);

        var dataToSave = JsonUtility.ToJson(Data);

        PlayerPrefs.SetString(dataName, dataToSave);
        // The save is written to storage at once instead of waiting for PlayerPrefs to flush
        // later.
        PlayerPrefs.Save();
    }


}
