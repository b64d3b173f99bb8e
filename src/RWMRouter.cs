/*
 * Passes the current player type and the brain's challenge data on: every tentacle gets the same
 * data pool, a record bot also gets the logged questions and powers at the top position, and
 * DataReady is called last.
 */
using System.Collections.Generic;
using UnityEngine;

using Backend;
using Frontend;
public class RWMRouter : Router {
	private static RWMRouter _instance;

	private RWMBrain RWMBrain;

	public RWMRouter () { }

	/// <summary>
	/// Searches the scene for an RWMRouter once and reuses it; null if none exists.
	/// </summary>
	public static RWMRouter Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<RWMRouter> ();
			}
			return _instance;
		}
	}

	public override void OnInitDone () {
		RWMBrain = BrainInstance.GetComponent<RWMBrain> ();
		base.OnInitDone ();
	}

	public override void SendData () {
		ChallengeConfig config = new ChallengeConfig ();
		config.Competitor = GameData.PlayerType;
		// The cast throws if ChallengeData is not RWMChallengeData.
		ReceiveData (config, (RWMChallengeData) BrainInstance.GetComponent<Brain> ().ChallengeData);
	}

	private void ReceiveData (ChallengeConfig config, RWMChallengeData data) {
		SetPlayerType (config.Competitor);
		SetDataPool (data.DataPool);
		if (config.Competitor == PlayerType.RECORD_BOT) {
			SetQuestionLog (PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
		}
		DataReady ();
	}

	private void SetDataPool (List<RWMSet> dataPool) {
		foreach (GameObject tentacle in TentacleInstances.Values) {
			tentacle.GetComponent<RWMTentacle> ().SetDataPool (dataPool);
		}
	}
}
