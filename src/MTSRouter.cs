using Frontend;
using System.Collections.Generic;
using UnityEngine;
using Backend;

public class MTSRouter : Router
{

    private static MTSRouter _instance;

    public static MTSRouter Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<MTSRouter>();
            }
            return _instance;
        }
    }

    private MTSBrain MTSBrain;
    public override void OnInitDone()
    {
        MTSBrain = BrainInstance.GetComponent<MTSBrain>();
        base.OnInitDone();
    }

    public override void SendData()
    {
        ChallengeConfig c = new ChallengeConfig();
        c.Competitor = GameData.PlayerType;
        // Throws InvalidCastException unless the brain holds MTSChallengeData, so pair this router
        // only with an MTS brain.
        ReceiveData(c, (MTSChallengeData)BrainInstance.GetComponent<Brain>().ChallengeData);
    }

    private void ReceiveData(ChallengeConfig config, MTSChallengeData data)
    {
        SetPlayerType(config.Competitor);
        SetDataPool(data.DataPool);
        
        // Recorded questions and powers are replayed on the top panel; live rivals get no log.
        if (config.Competitor == PlayerType.RECORD_BOT)
        {
            SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
        }

        // Raised only after every panel has its pool.
        DataReady();
    }

    private void SetDataPool(List<MTSSet> dataPool)
    {
        foreach (GameObject tentacleInstance in TentacleInstances.Values)
        {
            tentacleInstance.GetComponent<MTSTentacle>().SetDataPool(dataPool);
        }
    }
}
