using UnityEngine;
using Frontend;
using Backend;
using System.Collections.Generic;

public class CountryRouter : TimerRouter {

	//---Singleton---//
	private static CountryRouter _instance;
	
	public static CountryRouter Instance {
		get {
			if (_instance == null) {
				// Stays null, and is searched for again, while the scene has no CountryRouter.
				_instance = GameObject.FindObjectOfType<CountryRouter>();
			}
			return _instance;
		}
	}
		
	//Components
	private CountryBrain CountryBrain;
	
	//Initialisation:
	public override void OnInitDone()
	{				
		CountryBrain = BrainInstance.GetComponent<CountryBrain>();
		base.OnInitDone();
	}
	
	public override void SendData()
	{
		ChallengeConfig conf = new ChallengeConfig ();
		conf.Competitor = GameData.PlayerType;
		
		// The cast throws if the brain's challenge data is not country data.
		ReceiveData(conf, (CountryChallengeData)BrainInstance.GetComponent<Brain>().ChallengeData);
	}
	
	//Receive Config
	public void ReceiveData(ChallengeConfig config, CountryChallengeData data)
	{
		SetPlayerType(config.Competitor);
		
		SetDataPool(data.DataPool);		
		
		if(config.Competitor == PlayerType.RECORD_BOT)
		{		
			SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
		}
		
		// Called last, so the round is signalled only after the type, pool and any recorded log
		// are set.
		DataReady ();
	}
	
	
	private void SetDataPool(List<CountrySet> dataPool)
	{
		foreach (GameObject tentacle in TentacleInstances.Values)
		{
			tentacle.GetComponent<CountryTentacle>().SetDataPool(dataPool);
		}		
	}
	
	
	
	
	
	
}
