using Frontend;
using Backend;
using System.Collections.Generic;
using UnityEngine;

public class CTFRouter : Router
{
    private static CTFRouter _instance;
    private CTFBrain CTFBrain;

	public static CTFRouter Instance
	{
		get
		{
			// Cached after the first hit; with no CTFRouter in the scene it stays null and the
			// scene is searched again on each access.
			if(_instance == null)
			{
				_instance = FindObjectOfType<CTFRouter>();
			}
			return _instance;
		}
	}

    public override void OnInitDone()
    {
        CTFBrain = BrainInstance.GetComponent<CTFBrain>();
        base.OnInitDone();
    }

    public override void SendData()
    {
        ChallengeConfig config = new ChallengeConfig();

        config.Competitor = GameData.PlayerType;

        ReceiveData(config, (CTFChallengeData)BrainInstance.GetComponent<Brain>().ChallengeData);
    }

	private void ReceiveData(ChallengeConfig config, CTFChallengeData data)
	{
        SetPlayerType(config.Competitor);

        SetDataPool(data.DataPool);

        // Only a recorded opponent gets a log; it is replayed in the TOP slot.
        if (config.Competitor == PlayerType.RECORD_BOT)
        {
            SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
        }

        DataReady();
	}

    private void SetDataPool(List<CTFSet> dataPool)
    {   
        foreach (GameObject Goby in TentacleInstances.Values)
        {
            Goby.GetComponent<CTFTentacle>().SetDataPool(dataPool);
        }
    }
}
