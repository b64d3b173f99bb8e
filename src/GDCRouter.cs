using Frontend;
using Backend;
using System.Collections.Generic;
using UnityEngine;

public class GDCRouter : TimerRouter
{
	private static GDCRouter _instance;
	private GDCBrain GDCBrain;
	
	public static GDCRouter Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<GDCRouter>();
			}
			return _instance;
		}
	}
	
	public override void OnInitDone()
	{
		GDCBrain = BrainInstance.GetComponent<GDCBrain>();
		base.OnInitDone();
	}
	
	public override void SendData()
	{
		ChallengeConfig config = new ChallengeConfig();
		
		config.Competitor = GameData.PlayerType;
		
		// The cast throws if the brain's challenge data belongs to another mode.
		ReceiveData(config, (GDCChallengeData)BrainInstance.GetComponent<Brain>().ChallengeData);
	}
	
	public void ReceiveData(ChallengeConfig config, GDCChallengeData data)
	{
		SetPlayerType(config.Competitor);
		
		SetDataPool(data.DataPool);
		
		if (config.Competitor == PlayerType.RECORD_BOT)
		{
			SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
		}
		
		// Signalled last, after the pool and any replay log are in place.
		DataReady();
	}
	
	private void SetDataPool(List<GDCSet> dataPool)
	{   
		foreach (GameObject Goby in TentacleInstances.Values)
		{
			// Every slot receives the same list reference.
			Goby.GetComponent<GDCTentacle>().SetDataPool(dataPool);
		}
	}
}
