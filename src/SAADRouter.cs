using System.Collections.Generic;
using UnityEngine;

public class SAADRouter : Router
{
    // Private static reference
    private static SAADRouter _instance;

    private Backend.SAADBrain SAADBrain;

    // Singleton instance
    public static SAADRouter Instance
    {
        get
        {
            // Found lazily on first use, and stays null if the scene has no router.
            if (_instance == null)
            {
                _instance = FindObjectOfType<SAADRouter>();
            }
            return _instance;
        }
    }

    public override void OnInitDone()
    {
        SAADBrain = BrainInstance.GetComponent<Backend.SAADBrain>();
        base.OnInitDone();
    }


    public override void SendData()
    {
        ChallengeConfig config = new ChallengeConfig();
        config.Competitor = GameData.PlayerType;

        // The cast throws if the brain's challenge data is not SAAD data.
        RecieveData(config, (SAADChallengeData)BrainInstance.GetComponent<Backend.Brain>().ChallengeData);
    }

    public void RecieveData(ChallengeConfig config, SAADChallengeData data)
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

    private void SetDataPool(List<SAADSet> dataPool)
    {
        foreach (GameObject t in TentacleInstances.Values)
        {
            t.GetComponent<Frontend.SAADTentacle>().SetDataPool(dataPool);
        }
    }
}
