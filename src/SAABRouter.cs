using System.Collections.Generic;
using UnityEngine;

public class SAABRouter : Router
{
    // Private static reference
    private static SAABRouter _instance;

    private Backend.SAABBrain SAABBrain;

    // Singleton instance
    public static SAABRouter Instance
    {
        get
        {
            // Found lazily on first use, and stays null if the scene has no router.
            if (_instance == null)
            {
                _instance = FindObjectOfType<SAABRouter>();
            }
            return _instance;
        }
    }

    public override void OnInitDone()
    {
        SAABBrain = BrainInstance.GetComponent<Backend.SAABBrain>();
        base.OnInitDone();
    }


    public override void SendData()
    {
        ChallengeConfig config = new ChallengeConfig();
        config.Competitor = GameData.PlayerType;

        // The cast throws if the brain's challenge data is not SAAB data.
        RecieveData(config, (SAABChallengeData)BrainInstance.GetComponent<Backend.Brain>().ChallengeData);
    }

    public void RecieveData(ChallengeConfig config, SAABChallengeData data)
    {
        SetPlayerType(config.Competitor);
        SetDataPool(data.DataPool);
        // Only a recorded opponent replays logged answers, always in the top position.
        if (config.Competitor == PlayerType.RECORD_BOT)
        {
            SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
        }
        // Called last, once player type, pool and log are all set.
        DataReady();
    }

    private void SetDataPool(List<SAABSet> dataPool)
    {
        foreach (GameObject t in TentacleInstances.Values)
        {
            t.GetComponent<Frontend.SAABTentacle>().SetDataPool(dataPool);
        }
    }
}
