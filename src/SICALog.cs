/*
 * Records one country-to-continent session into a JSON log kept in PlayerPrefs under dataName.
 * Start loads the existing log or creates an empty one, and OnSetDataPool keeps the session's set
 * pool. OnDestroy appends this session's challenge, questions and powers to the log and saves it,
 * but only if the component both started and received data.
 */
using Backend;
using System.Collections.Generic;
using UnityEngine;

public class SICALog : Log
{
    private SICALogData Data;
    private SICAChallengeData LogChallenge = new SICAChallengeData();

    public override void Start()
    {
        base.Start();
        string data = PlayerPrefs.GetString(dataName);
        if (data != string.Empty)
        {
            Data = JsonUtility.FromJson<SICALogData>(data);
        }
        else
        {
            Data = new SICALogData();
            Data.Challenges = new List<SICAChallengeData>();
        }
    }

    protected override void OnSetDataPool(object data)
    {
        if (!enabled)
        {
            return;
        }
        Debug.Log("Logging dataaaaaa");
        base.OnSetDataPool(data);
        // Stores the list reference; those same sets are serialized when the log is saved.
        LogChallenge.DataPool = (List<SICASet>)data;
        Debug.Log(JsonUtility.ToJson(data));
        Debug.Log(JsonUtility.ToJson(LogChallenge));

    }

    private void OnDestroy()
    {
        // Skips saving when Start never ran or no pool arrived, so no half-filled challenge is
        // written.
        if (!IsStarted || !IsSetData)
        {
            return;
        }

        LogChallenge.LogQuestions = LogQuestions;
        LogChallenge.LogPowers = LogPowers;
        // Each saved session appends one challenge, so the stored log grows by one entry per
        // session.
        Data.Challenges.Add(LogChallenge);

        string rawData = JsonUtility.ToJson(Data);
        Debug.Log("Savingggggggggg");
        Debug.Log(JsonUtility.ToJson(LogChallenge));
        PlayerPrefs.SetString(dataName, rawData);
        PlayerPrefs.Save();
    }
}
