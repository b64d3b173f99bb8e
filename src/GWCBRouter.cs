using Frontend;
using Backend;
using System.Collections.Generic;

public class GWCBRouter : TimerRouter {

//------------------ Singleton --------------------------

	private static GWCBRouter _instance;
	
    /// <summary>
    /// Lazily finds the scene's GWCBRouter and returns null, retrying on each access, until one
    /// exists.
    /// </summary>
    public static GWCBRouter Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType(typeof(GWCBRouter)) as GWCBRouter;
            }
            return _instance;
        }
    }
	
	private Backend.GWCBBrain GWCBBrain;

	public override void OnInitDone () 
	{
		GWCBBrain = BrainInstance.GetComponent<Backend.GWCBBrain>();
		base.OnInitDone();
	}

	public override void SendData()
	{
		ChallengeConfig config = new ChallengeConfig();
		config.Competitor = GameData.PlayerType;
		// Expects GWCBChallengeData; any other type becomes null through the as-cast.
		ReceiveData(config,BrainInstance.GetComponent<Backend.Brain>().ChallengeData as GWCBChallengeData);
	}

    private void ReceiveData(ChallengeConfig config, GWCBChallengeData data)
    {
        // Player type is set before the pool and replay log, and DataReady fires only after both.
        SetPlayerType(config.Competitor);
		SetDataPool(data.DataPool);
		if (config.Competitor == PlayerType.RECORD_BOT){
			SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
		};
        DataReady();
    }

	private void SetDataPool(List<GWCBSet> dataPool) {
        foreach(UnityEngine.GameObject T in TentacleInstances.Values) { 
			T.GetComponent<GWCBTentacle>().SetDataPool(dataPool);
		}
	}
	
}
