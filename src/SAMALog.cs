/*
 * Records a SAMA session to PlayerPrefs. Start loads the existing JSON history under dataName, or
 * starts an empty one. OnSetDataPool stores the session's sets in the pending challenge.
 * OnDestroy, if the log started, attaches the question and power logs, appends the challenge and
 * writes the whole history back.
 */
using UnityEngine;
using System.Collections.Generic;

public class SAMALog : Log
{
    private SAMALogData Data;
    private SAMAChallengeData LogChallenge = new SAMAChallengeData();

    public override void Start()
    {
        base.Start();

        string jsonstring = PlayerPrefs.GetString(dataName);
        if (jsonstring != string.Empty)
        {
            // Earlier sessions are kept, so each destroy adds one more entry.
            Data = JsonUtility.FromJson<SAMALogData>(jsonstring);
        }
        else
        {
            Data = new SAMALogData();
            Data.Challenges = new List<SAMAChallengeData>();
        }
    }
    protected override void OnSetDataPool(object data)
    {
        if (!enabled)
            return;

        base.OnSetDataPool(data);

        LogChallenge.DataPool = (List<SAMASet>)data;
    }

    void OnDestroy()
    {
        // A log that never started writes nothing.
        if (!IsStarted)
            return;

        LogChallenge.LogQuestions = LogQuestions;
        LogChallenge.LogPowers = LogPowers;

        Data.Challenges.Add(LogChallenge);

        string jsonstring = JsonUtility.ToJson(Data);
        PlayerPrefs.SetString(dataName, jsonstring);
        // PlayerPrefs.Save writes the preferences to disk right away instead of waiting for the
        // application to quit.
        PlayerPrefs.Save();
    }
}
