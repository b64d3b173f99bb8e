using System.Collections.Generic;
using UnityEngine;

public class SACCRouter : Router
{
    // Private static reference
    private static SACCRouter _instance;

    private Backend.SACCBrain SACCBrain;

    // Singleton instance
    public static SACCRouter Instance
    {
        get
        {
            // Found lazily on first use, and stays null if the scene has no router.
            if (_instance == null)
            {
                _instance = FindObjectOfType<SACCRouter>();
            }
            return _instance;
        }
    }

    public override void OnInitDone()
    {
        SACCBrain = BrainInstance.GetComponent<Backend.SACCBrain>();
        base.OnInitDone();
    }


    public override void SendData()
    {
        ChallengeConfig config = new ChallengeConfig();
        config.Competitor = GameData.PlayerType;

        // The cast throws if the brain's challenge data is not SACC data.
        RecieveData(config, (SACCChallengeData)BrainInstance.GetComponent<Backend.Brain>().ChallengeData);
    }

    public void RecieveData(ChallengeConfig config, SACCChallengeData data)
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

    private void SetDataPool(List<SACCSet> dataPool)
    {
        foreach (GameObject t in TentacleInstances.Values)
        {
            t.GetComponent<Frontend.SACCTentacle>().SetDataPool(dataPool);
        }
    }
}
