using System.Collections.Generic;
using Backend;
using Frontend;
using UnityEngine;

public class STBRouter : Router
{
    private static STBRouter _instance;
    
    private STBBrain STBBrain;

    public static STBRouter Instance
    {
        get
        {
            // Found once by scene search and cached; stays null if no STBRouter exists.
            if (_instance == null)
            {
                _instance = FindObjectOfType<STBRouter>();
            }

            return _instance;
        }
    }

    public override void OnInitDone()
    {
        STBBrain = BrainInstance.GetComponent<STBBrain>();

        base.OnInitDone();
    }

    public override void SendData()
    {
        ChallengeConfig challengeConfig;

        challengeConfig = new ChallengeConfig();
        challengeConfig.Competitor = GameData.PlayerType;

        // The cast throws if ChallengeData is not STBChallengeData.
        ReceiveData(challengeConfig, (STBChallengeData)BrainInstance.GetComponent<Brain>().ChallengeData);
    }

    private void ReceiveData(ChallengeConfig config, STBChallengeData data)
    {
        SetPlayerType(config.Competitor);
        SetDataPool(data.DataPool);

        // Only a recorded opponent replays logged questions and powers, at TOP.
        if (config.Competitor == PlayerType.RECORD_BOT)
        {
            SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
        }
        
        // Signalled last, so the pool and any log are already set.
        DataReady();
    }

    private void SetDataPool(List<STBSet> dataPool)
    {
        // Every tentacle receives the same pool list.
        foreach (GameObject tentacle in TentacleInstances.Values)
        {
            tentacle.GetComponent<STBTentacle>().SetDataPool(dataPool);
        }
    }
}
