/*
 * Records a SASA session to PlayerPrefs. Start loads the existing JSON history under dataName, or
 * starts an empty one. OnSetDataPool stores the session's sets in the pending challenge.
 * OnDestroy, if the log started, adds the question and power logs, appends the challenge and saves
 * the whole history.
 */
using UnityEngine;
using System.Collections.Generic;

public class SASALog : Log
{
    private SASALogData Data;
    private SASAChallengeData LogChallenge = new SASAChallengeData();

    public override void Start()
    {
        base.Start();

        string jsonstring = PlayerPrefs.GetString(dataName);
        if (jsonstring != string.Empty)
        {
            // Keeping the previous history means each session appends a new challenge.
            Data = JsonUtility.FromJson<SASALogData>(jsonstring);
        }
        else
        {
            Data = new SASALogData();
            Data.Challenges = new List<SASAChallengeData>();
        }
    }
    protected override void OnSetDataPool(object data)
    {
        if (!enabled)
            return;

        base.OnSetDataPool(data);

        LogChallenge.DataPool = (List<SASASet>)data;
    }

    void OnDestroy()
    {
        // Nothing is saved when the log never started.
        if (!IsStarted)
            return;

        LogChallenge.LogQuestions = LogQuestions;
        LogChallenge.LogPowers = LogPowers;

        Data.Challenges.Add(LogChallenge);

        string jsonstring = JsonUtility.ToJson(Data);
        PlayerPrefs.SetString(dataName, jsonstring);
        // PlayerPrefs.Save writes the preferences to disk right away.
        PlayerPrefs.Save();
    }
}
