using UnityEngine;
using System.Collections.Generic;
using Frontend;
using Backend;

public class GTCRouter : Router
{
    private static GTCRouter _instance;

    public static GTCRouter Instance
    {
        get
        {
            // Unity's null check also matches a destroyed instance, so the lookup runs again; it
            // stays null while no GTCRouter is in the scene.
            if (_instance == null)
            {
                _instance = FindObjectOfType<GTCRouter>();
            }

            return _instance;
        }
    }

    GTCBrain GTCBrain;

    public override void OnInitDone()
    {
        GTCBrain = BrainInstance.GetComponent<GTCBrain>();

        base.OnInitDone();
    }

    public override void SendData()
    {
        ChallengeConfig config = new ChallengeConfig();
        config.Competitor = GameData.PlayerType;

        // The cast throws if the brain holds another mode's challenge data.
        ReceiveData(config, (GTCChallengeData)(BrainInstance.GetComponent<Brain>().ChallengeData));
    }

    private void ReceiveData(ChallengeConfig config, GTCChallengeData data)
    {
        SetPlayerType(config.Competitor);
        SetDataPool(data.DataPool);
        if (config.Competitor == PlayerType.RECORD_BOT)
        {
            SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
        }

        // Signalled only after the pool and any replay log are set.
        DataReady();
    }

    private void SetDataPool(List<GTCSet> dataPool)
    {
        foreach (GameObject tentacle in TentacleInstances.Values)
        {
            tentacle.GetComponent<GTCTentacle>().SetDataPool(dataPool);
        }
    }
}
