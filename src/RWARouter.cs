/*
 * Builds a challenge config from the current player type, reads the brain's challenge data, gives
 * its data pool to every tentacle and, for a record bot, loads the logged questions and powers at
 * the top position before calling DataReady.
 */
using System.Collections.Generic;
using UnityEngine;

using Backend;
using Frontend;
public class RWARouter : Router {
	private static RWARouter _instance;

	private RWABrain RWABrain;

	public RWARouter () { }

	/// <summary>
	/// Looks up the scene's RWARouter on first use and caches it; returns null while none exists.
	/// </summary>
	public static RWARouter Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<RWARouter> ();
			}
			return _instance;
		}
	}

	public override void OnInitDone () {
		RWABrain = BrainInstance.GetComponent<RWABrain> ();
		base.OnInitDone ();
	}

	public override void SendData () {
		ChallengeConfig config = new ChallengeConfig ();
		config.Competitor = GameData.PlayerType;
		// The cast throws if the brain holds another challenge data type.
		ReceiveData (config, (RWAChallengeData) BrainInstance.GetComponent<Brain> ().ChallengeData);
	}

	private void ReceiveData (ChallengeConfig config, RWAChallengeData data) {
		SetPlayerType (config.Competitor);
		SetDataPool (data.DataPool);
		if (config.Competitor == PlayerType.RECORD_BOT) {
			SetQuestionLog (PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
		}
		DataReady ();
	}

	private void SetDataPool (List<RWASet> dataPool) {
		foreach (GameObject tentacle in TentacleInstances.Values) {
			tentacle.GetComponent<RWATentacle> ().SetDataPool (dataPool);
		}
	}
}
