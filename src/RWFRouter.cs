/*
 * Takes the brain's challenge data and the current player type, hands the data pool to every
 * tentacle and, only when the competitor is a record bot, replays logged questions and powers at
 * the top position, then calls DataReady.
 */
using System.Collections.Generic;
using UnityEngine;

using Backend;
using Frontend;
public class RWFRouter : Router {
	private static RWFRouter _instance;

	private RWFBrain RWFBrain;

	public RWFRouter () { }

	/// <summary>
	/// Finds the scene's RWFRouter on first access and keeps it; stays null if none is found.
	/// </summary>
	public static RWFRouter Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<RWFRouter> ();
			}
			return _instance;
		}
	}

	public override void OnInitDone () {
		RWFBrain = BrainInstance.GetComponent<RWFBrain> ();
		base.OnInitDone ();
	}

	public override void SendData () {
		ChallengeConfig config = new ChallengeConfig ();
		config.Competitor = GameData.PlayerType;
		// The cast throws unless the brain's data is RWFChallengeData.
		ReceiveData (config, (RWFChallengeData) BrainInstance.GetComponent<Brain> ().ChallengeData);
	}

	private void ReceiveData (ChallengeConfig config, RWFChallengeData data) {
		SetPlayerType (config.Competitor);
		SetDataPool (data.DataPool);
		if (config.Competitor == PlayerType.RECORD_BOT) {
			SetQuestionLog (PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
		}
		DataReady ();
	}

	private void SetDataPool (List<RWFSet> dataPool) {
		foreach (GameObject tentacle in TentacleInstances.Values) {
			tentacle.GetComponent<RWFTentacle> ().SetDataPool (dataPool);
		}
	}
}
