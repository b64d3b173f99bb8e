using Frontend;
using Backend;
using System.Collections.Generic;

public class GWCRouter : TimerRouter {

//------------------ Singleton --------------------------

	private static GWCRouter _instance;
	
    /// <summary>
    /// Looks up the scene instance on first use; while none exists it returns null and searches
    /// again on every access.
    /// </summary>
    public static GWCRouter Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType(typeof(GWCRouter)) as GWCRouter;
            }
            return _instance;
        }
    }
	
	private Backend.GWCBrain GWCBrain;

	public override void OnInitDone () 
	{
		GWCBrain = BrainInstance.GetComponent<Backend.GWCBrain>();
		base.OnInitDone();
	}

	public override void SendData()
	{
		ChallengeConfig config = new ChallengeConfig();
		config.Competitor = GameData.PlayerType;
		// A ChallengeData that is not a GWCChallengeData becomes null here, and data.DataPool then
		// throws.
		ReceiveData(config,BrainInstance.GetComponent<Backend.Brain>().ChallengeData as GWCChallengeData);
	}

    private void ReceiveData(ChallengeConfig config, GWCChallengeData data)
    {
        SetPlayerType(config.Competitor);
		SetDataPool(data.DataPool);
		if (config.Competitor == PlayerType.RECORD_BOT){
			SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
		};
        DataReady();
    }

	private void SetDataPool(List<GWCSet> dataPool) {
        // Every tentacle gets the same list object and must carry a GWCTentacle; with no tentacles
        // nothing receives the pool.
        foreach(UnityEngine.GameObject T in TentacleInstances.Values) { 
			T.GetComponent<GWCTentacle>().SetDataPool(dataPool);
		}
	}
	
}
