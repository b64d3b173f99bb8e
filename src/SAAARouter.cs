using UnityEngine;
using System.Collections.Generic;
using Frontend;
using Backend;

public class SAAARouter : Router
{
    static SAAARouter _instance = null;
    public static SAAARouter Instance
    {
        get
        {
            if (_instance == null)
            {
                // Stays null when no SAAARouter is in the scene, so the search repeats on every
                // access.
                _instance = FindObjectOfType<SAAARouter>();
            }
            return _instance;
        }
    }
    SAAABrain SAAABrain;

    public override void OnInitDone()
    {
        SAAABrain = BrainInstance.GetComponent<SAAABrain>();
        base.OnInitDone();
    }

    public override void SendData()
    {
		var config = new ChallengeConfig();
        config.Competitor = GameData.PlayerType;

        // The cast fails unless ChallengeData is an SAAAChallengeData.
        ReceiveData(config, (SAAAChallengeData)BrainInstance.GetComponent<Brain>().ChallengeData);
	}

    public void ReceiveData(ChallengeConfig config, SAAAChallengeData data)
    {
        SetPlayerType(config.Competitor);

        SetDataPool(data.DataPool);
        if (config.Competitor == PlayerType.RECORD_BOT)
        {
            // Only a recorded bot gets a replay log, and it always goes to the TOP position.
            SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
        }

        DataReady();
    }

	void SetDataPool(List<SAAASet> dataPool)
	{
        foreach (var tentacle in TentacleInstances.Values)
        {
			tentacle.GetComponent<SAAATentacle>().SetDataPool(dataPool);
        }
	}
}
