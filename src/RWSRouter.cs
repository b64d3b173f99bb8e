using UnityEngine;
using System.Collections.Generic;
using Frontend;
using Backend;

public class RWSRouter : Router
{
    static RWSRouter _instance = null;
    public static RWSRouter Instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType<RWSRouter>();
            return _instance;
        }
    }
    RWSBrain RWSBrain;

    public override void OnInitDone()
    {
        RWSBrain = BrainInstance.GetComponent<RWSBrain>();
        base.OnInitDone();
    }

    public override void SendData()
    {
        var config = new ChallengeConfig();
        config.Competitor = GameData.PlayerType;

        // The cast throws InvalidCastException unless the brain's ChallengeData is an
        // RWSChallengeData.
        ReceiveData(config, (RWSChallengeData)BrainInstance.GetComponent<Brain>().ChallengeData);
    }

    void ReceiveData(ChallengeConfig config, RWSChallengeData data)
    {
        SetPlayerType(config.Competitor);

        SetDataPool(data.DataPool);
        if (config.Competitor == PlayerType.RECORD_BOT)
        {
            SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
        }

        // Raised last, once the player type, the pool and any recorded log are all set.
        DataReady();
    }

    void SetDataPool(List<RWSSet> dataPool)
    {
        foreach (var tentacle in TentacleInstances.Values)
        {
            // Every tentacle receives the same list instance, not a copy. A tentacle without
            // RWSTentacle throws here.
            tentacle.GetComponent<RWSTentacle>().SetDataPool(dataPool);
        }
    }
}
