using Frontend;
using System.Collections.Generic;
using UnityEngine;
using Backend;

public class MTNRouter : Router
{

    private static MTNRouter _instance;

    public static MTNRouter Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<MTNRouter>();
            }
            return _instance;
        }
    }

    private MTNBrain MTNBrain;
    public override void OnInitDone()
    {
        MTNBrain = BrainInstance.GetComponent<MTNBrain>();
        base.OnInitDone();
    }

    public override void SendData()
    {
        ChallengeConfig c = new ChallengeConfig();
        c.Competitor = GameData.PlayerType;
        // The cast throws if the brain's data is not MTNChallengeData, so this router must sit
        // with an MTN brain.
        ReceiveData(c, (MTNChallengeData)BrainInstance.GetComponent<Brain>().ChallengeData);
    }

    private void ReceiveData(ChallengeConfig config, MTNChallengeData data)
    {
        SetPlayerType(config.Competitor);
        SetDataPool(data.DataPool);
        
        // Only a recorded rival has answers to replay; they drive the top panel.
        if (config.Competitor == PlayerType.RECORD_BOT)
        {
            SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
        }

        // Signalled last, after the pools and the log are set.
        DataReady();
    }

    private void SetDataPool(List<MTNSet> dataPool)
    {
        foreach (GameObject tentacleInstance in TentacleInstances.Values)
        {
            tentacleInstance.GetComponent<MTNTentacle>().SetDataPool(dataPool);
        }
    }
}
