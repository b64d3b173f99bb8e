using Frontend;
using Backend;
using System.Collections.Generic;

public class GWARouter : TimerRouter {

//------------------ Singleton --------------------------

	private static GWARouter _instance;
	
    public static GWARouter Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType(typeof(GWARouter)) as GWARouter;
            }
            return _instance;
        }
    }
	
	private Backend.GWABrain GWCBrain;

	public override void OnInitDone () 
	{
		GWCBrain = BrainInstance.GetComponent<Backend.GWABrain>();
		base.OnInitDone();
	}

	public override void SendData()
	{
		ChallengeConfig config = new ChallengeConfig();
		config.Competitor = GameData.PlayerType;
		// ChallengeData must be a GWAChallengeData, or the as-cast gives null and ReceiveData
		// throws on data.DataPool.
		ReceiveData(config,BrainInstance.GetComponent<Backend.Brain>().ChallengeData as GWAChallengeData);
	}

    private void ReceiveData(ChallengeConfig config, GWAChallengeData data)
    {
        SetPlayerType(config.Competitor);
		SetDataPool(data.DataPool);
		// Only a recorded opponent replays the stored question and power-up log, and always on the
		// TOP area.
		if (config.Competitor == PlayerType.RECORD_BOT){
			SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
		};
        // Runs last, so the pool and any replay log are set before readiness is signalled.
        DataReady();
    }

	private void SetDataPool(List<GWASet> dataPool) {
        foreach(UnityEngine.GameObject T in TentacleInstances.Values) { 
			T.GetComponent<GWATentacle>().SetDataPool(dataPool);
		}
	}
	
}
