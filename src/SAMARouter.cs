/*
 * Passes a SAMA challenge's data from the brain to the tentacles. SendData builds a config with
 * the competitor from GameData.PlayerType and hands it, with the brain's challenge data, to
 * RecieveData. RecieveData sets the player type, gives every tentacle the same data pool, loads
 * logs only for a record bot, then calls DataReady.
 */
using UnityEngine;
using Backend;
using System.Collections.Generic;
using Frontend;

public class SAMARouter : Router
{

    private static SAMARouter _instance;

    public static SAMARouter Instance
    {
        get
        {
            // Found on first access and cached; if the scene has none, it stays null and the
            // search runs again on the next access.
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<SAMARouter>();
            }
            return _instance;
        }
    }

    private SAMABrain SAMABrain;

    public override void OnInitDone()
    {
        SAMABrain = BrainInstance.GetComponent<SAMABrain>();
        base.OnInitDone();
    }

    public override void SendData()
    {
        ChallengeConfig challengeConfig = new ChallengeConfig();
        challengeConfig.Competitor = GameData.PlayerType;
        // The cast throws if the brain's challenge data is not a SAMAChallengeData.
        RecieveData(challengeConfig, (SAMAChallengeData)BrainInstance.GetComponent<Brain>().ChallengeData);
    }

    public void RecieveData(ChallengeConfig config, SAMAChallengeData data)
    {
        SetPlayerType(config.Competitor);
        SetDataPool(data.DataPool);

        if (config.Competitor == PlayerType.RECORD_BOT)
        {
            SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
        }
        DataReady();
    }

    private void SetDataPool(List<SAMASet> dataPool)
    {
        foreach (GameObject tentacle in TentacleInstances.Values)
        {

            tentacle.GetComponent<SAMATentacle>().SetDataPool(dataPool);
        }
    }
}
