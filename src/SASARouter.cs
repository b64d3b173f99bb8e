/*
 * Passes a SASA challenge's data from the brain to the tentacles, in the same way as the SAMA
 * router. SendData wraps GameData.PlayerType in a config and forwards the brain's challenge data.
 * RecieveData sets the player type, shares one data pool across all tentacles and calls DataReady
 * last.
 */
using UnityEngine;
using Backend;
using System.Collections.Generic;
using Frontend;

public class SASARouter : Router
{
    private static SASARouter _instance;
    public static SASARouter Instance
    {
        get
        {
            // Cached after the first successful scene search; a null result is not cached, so the
            // search repeats.
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<SASARouter>();
            }
            return _instance;
        }
    }

    private SASABrain SASABrain;

    public override void OnInitDone()
    {
        SASABrain = BrainInstance.GetComponent<SASABrain>();
        base.OnInitDone();
    }    
    
    public override void SendData()
    {
        ChallengeConfig challengeConfig = new ChallengeConfig();
        challengeConfig.Competitor = GameData.PlayerType;
        RecieveData(challengeConfig, (SASAChallengeData)BrainInstance.GetComponent<Brain>().ChallengeData);
    }    

    public void RecieveData(ChallengeConfig config, SASAChallengeData data)
    {
        SetPlayerType(config.Competitor);
        SetDataPool(data.DataPool);

        // Only a record bot gets logged questions and powers, and they are placed at the top
        // position.
        if (config.Competitor == PlayerType.RECORD_BOT)
        {
            SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
        }
        DataReady();
    }

    private void SetDataPool(List<SASASet> dataPool)
    {
        foreach (GameObject tentacle in TentacleInstances.Values)
        {

            tentacle.GetComponent<SASATentacle>().SetDataPool(dataPool);
        }
    }
}
