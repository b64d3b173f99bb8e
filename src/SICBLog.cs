using Backend;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Records one country-or-city session into a JSON log in PlayerPrefs under dataName. Start loads
/// or creates the log, OnSetDataPool keeps the session's pool, and OnDestroy appends the session's
/// challenge and saves the whole log.
/// </summary>
public class SICBLog : Log
{
    private SICBLogData Data;
    private SICBChallengeData LogChallenge = new SICBChallengeData();

    public override void Start()
    {
        base.Start();
        string data = PlayerPrefs.GetString(dataName);
        if (data != string.Empty)
        {
            Data = JsonUtility.FromJson<SICBLogData>(data);
        }
        else
        {
            Data = new SICBLogData();
            Data.Challenges = new List<SICBChallengeData>();
        }
    }

    protected override void OnSetDataPool(object data)
    {
        if (!enabled)
        {
            return;
        }
        base.OnSetDataPool(data);
        LogChallenge.DataPool = (List<SICBSet>)data;
    }

    private void OnDestroy()
    {
        // Only IsStarted is checked, so a session that never received a pool still appends a
        // challenge, just without a DataPool set by this component.
        if (!IsStarted)
        {
            return;
        }

        LogChallenge.LogQuestions = LogQuestions;
        LogChallenge.LogPowers = LogPowers;
        Data.Challenges.Add(LogChallenge);

        string rawData = JsonUtility.ToJson(Data);
        PlayerPrefs.SetString(dataName, rawData);
        PlayerPrefs.Save();
    }
}
