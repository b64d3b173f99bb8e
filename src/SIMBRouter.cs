using System.Collections.Generic;
using Backend;
using Frontend;
using UnityEngine;

public class SIMBRouter : Router
{
    private static SIMBRouter _instance;
    
    private SIMBBrain SIMBBrain;

    public static SIMBRouter Instance
    {
        get
        {
            // Found once by scene search and cached; stays null if no SIMBRouter exists.
            if (_instance == null)
            {
                _instance = FindObjectOfType<SIMBRouter>();
            }

            return _instance;
        }
    }

    public override void OnInitDone()
    {
        SIMBBrain = BrainInstance.GetComponent<SIMBBrain>();

        base.OnInitDone();
    }

    public override void SendData()
    {
        ChallengeConfig challengeConfig;

        challengeConfig = new ChallengeConfig();
        challengeConfig.Competitor = GameData.PlayerType;

        // The cast throws if ChallengeData is not SIMBChallengeData.
        ReciveData(challengeConfig, (SIMBChallengeData)BrainInstance.GetComponent<Brain>().ChallengeData);
    }

    /// <summary>
    /// Called last only in spirit: see DataReady below.
    /// </summary>
    private void ReciveData(ChallengeConfig config, SIMBChallengeData data)
    {
        SetPlayerType(config.Competitor);
        SetDataPool(data.DataPool);

        // Only a recorded opponent gets logged questions and powers, placed at TOP.
        if (config.Competitor == PlayerType.RECORD_BOT)
        {
            SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
        }
        
        // Runs after the pool and any log are in place, on both paths.
        DataReady();
    }

    private void SetDataPool(List<SIMBSet> dataPool)
    {
        // Every tentacle receives the same pool list.
        foreach (GameObject tentacle in TentacleInstances.Values)
        {
            tentacle.GetComponent<SIMBTentacle>().SetDataPool(dataPool);
        }
    }
}
