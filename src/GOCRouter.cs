using Frontend;
using Backend;
using System.Collections.Generic;
using UnityEngine;

public class GOCRouter : Router
{
    private static GOCRouter _instance;
    private GOCBrain GOCBrain;

	public static GOCRouter Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<GOCRouter>();
			}
			return _instance;
		}
	}

    public override void OnInitDone()
    {
        GOCBrain = BrainInstance.GetComponent<GOCBrain>();
        base.OnInitDone();
    }

    public override void SendData()
    {
        ChallengeConfig config = new ChallengeConfig();

        config.Competitor = GameData.PlayerType;

        // The cast throws if the brain holds challenge data of another mode.
        ReceiveData(config, (GOCChallengeData)BrainInstance.GetComponent<Brain>().ChallengeData);
    }

	private void ReceiveData(ChallengeConfig config, GOCChallengeData data)
	{
        SetPlayerType(config.Competitor);

        SetDataPool(data.DataPool);

        if (config.Competitor == PlayerType.RECORD_BOT)
        {
            // A recorded opponent always replays from the TOP slot, with its logged answers and
            // power-ups.
            SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
        }

        DataReady();
	}

    private void SetDataPool(List<GOCSet> dataPool)
    {   
        foreach (GameObject Goby in TentacleInstances.Values)
        {
            // All slots share one list object.
            Goby.GetComponent<GOCTentacle>().SetDataPool(dataPool);
        }
    }
}
