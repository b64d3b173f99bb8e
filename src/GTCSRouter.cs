using UnityEngine;
using System.Collections.Generic;
using Frontend;
using Backend;

public class GTCSRouter : Router
{
    private static GTCSRouter _instance;

    public static GTCSRouter Instance
    {
        get
        {
            // Also true for a destroyed instance, so the lookup runs again; it is null when no
            // GTCSRouter is in the scene.
            if (_instance == null)
            {
                _instance = FindObjectOfType<GTCSRouter>();
            }

            return _instance;
        }
    }

    GTCSBrain GTCSBrain;

    public override void OnInitDone()
    {
        GTCSBrain = BrainInstance.GetComponent<GTCSBrain>();

        base.OnInitDone();
    }

    public override void SendData()
    {
        ChallengeConfig config = new ChallengeConfig();
        config.Competitor = GameData.PlayerType;
        
        // The cast throws if ChallengeData is not GTCSChallengeData.
        ReceiveData(config, (GTCSChallengeData)(BrainInstance.GetComponent<Brain>().ChallengeData));
    }

    private void ReceiveData(ChallengeConfig config, GTCSChallengeData data)
    {
        SetPlayerType(config.Competitor);
        SetDataPool(data.DataPool);
        // Only a recorded opponent replays its log, into the top panel.
        if (config.Competitor == PlayerType.RECORD_BOT)
        {
            SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
        }

        DataReady();
    }

    private void SetDataPool(List<GTCSSet> dataPool)
    {
        foreach (GameObject tentacle in TentacleInstances.Values)
        {
            tentacle.GetComponent<GTCSTentacle>().SetDataPool(dataPool);
        }
    }
}
