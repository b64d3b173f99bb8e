/*
 * Stores the SAAA challenge history in PlayerPrefs under dataName. On Start it loads the existing
 * JSON, or starts with an empty list. It records the data pool when that is set, and on destroy it
 * appends this session's questions and powers as a new challenge and saves everything.
 */
using Backend;
using System.Collections.Generic;
using UnityEngine;

public class SAAALog : Log
{

    SAAALogData Data;
    SAAAChallengeData LogChallenge = new SAAAChallengeData();


    public override void Start()
    {
        base.Start();

        var rawData = PlayerPrefs.GetString(dataName);
        if (rawData != string.Empty)
        {
            Data = JsonUtility.FromJson<SAAALogData>(rawData);
        }
        else
        {
            // An empty list lets OnDestroy append even when nothing was saved before.
            Data = default(SAAALogData);
            Data.Challenges = new List<SAAAChallengeData>();
        }
    }


    protected override void OnSetDataPool(object data)
    {
        if (!enabled) return;
        base.OnSetDataPool(data);
        LogChallenge.DataPool = (List<SAAASet>)data;
    }

    private void OnDestroy()
    {
        // Nothing is saved for a session that never started.
        if (!IsStarted) return;


        LogChallenge.LogQuestions = LogQuestions;
        LogChallenge.LogPowers = LogPowers;

        // Each started session adds one challenge to the end of the list.
        Data.Challenges.Add(LogChallenge);

        var dataToSave = JsonUtility.ToJson(Data);

        PlayerPrefs.SetString(dataName, dataToSave);
        // The history is written to storage straight away.
        PlayerPrefs.Save();
    }


}
