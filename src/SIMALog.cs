/*
 * Keeps a history of SIMA challenges in PlayerPrefs under dataName. Start loads the saved JSON or
 * begins an empty history, and the data pool is kept when it is set. On destroy, the logged
 * questions and powers are attached, and the challenge is appended to the history and saved.
 */
using UnityEngine;
using Frontend;
using System.Collections.Generic;

public class SIMALog : Log
{
    private SIMALogData Data;
    private SIMAChallengeData LogChallenge = new SIMAChallengeData();

    public override void Start()
    {
        base.Start();
        string dataString = PlayerPrefs.GetString(dataName);
        if (dataString != string.Empty)
        {
            Data = JsonUtility.FromJson<SIMALogData>(dataString);
        }
        else
        {
            Data = new SIMALogData();
            Data.Challenges = new List<SIMAChallengeData>();
        }
    }

    protected override void OnSetDataPool(object data)
    {
        if (!enabled)
            return;
        base.OnSetDataPool(data);
        LogChallenge.DataPool = (List<SIMASet>)data;
    }

    void OnDestroy()
    {
        if (!IsStarted) return;

        LogChallenge.LogQuestions = LogQuestions;
        LogChallenge.LogPowers = LogPowers;
        Data.Challenges.Add(LogChallenge);
        string JSONData = JsonUtility.ToJson(Data);
        PlayerPrefs.SetString(dataName, JSONData);
        PlayerPrefs.Save();
    }
}
