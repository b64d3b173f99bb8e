using System.Collections.Generic;
using Backend;
using Frontend;
using UnityEngine;

public class SIMARouter : Router
{
    private static SIMARouter _instance;

    private SIMABrain SIMABrain;

    public static SIMARouter Instance
    {
        get
        {
            // Found once by scene search and cached; stays null if no SIMARouter exists.
            if (_instance == null)
            {
                _instance = FindObjectOfType<SIMARouter>();
            }

            return _instance;
        }
    }

    public override void OnInitDone()
    {
        SIMABrain = BrainInstance.GetComponent<SIMABrain>();

        base.OnInitDone();
    }

    public override void SendData()
    {
        ChallengeConfig challengeConfig;

        challengeConfig = new ChallengeConfig();
        challengeConfig.Competitor = GameData.PlayerType;

        // The cast throws if ChallengeData belongs to another game's type.
        ReceiveData(challengeConfig, (SIMAChallengeData)BrainInstance.GetComponent<Brain>().ChallengeData);
    }

    private void ReceiveData(ChallengeConfig config, SIMAChallengeData data)
    {
        SetPlayerType(config.Competitor);
        SetDataPool(data.DataPool);

        // Only a recorded opponent replays a log, always on the TOP side.
        if (config.Competitor == PlayerType.RECORD_BOT)
        {
            SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
        }
        
        // Called last on every path, after the pool and any log are set.
        DataReady();
    }

    private void SetDataPool (List<SIMASet> dataPool)
    {
        foreach (GameObject tentacle in TentacleInstances.Values)
        {
            tentacle.GetComponent<SIMATentacle>().SetDataPool(dataPool);
        }
    }
}
