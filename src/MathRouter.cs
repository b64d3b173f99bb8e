using UnityEngine;
using System.Collections.Generic;

public class MathRouter : TimerRouter {
	private static MathRouter _instance;

	private Backend.MathBrain MathBrain;

	public static MathRouter Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<MathRouter>();
			}

			return _instance;
		}
	}

	public override void OnInitDone () {
		this.MathBrain = BrainInstance.GetComponent<Backend.MathBrain> ();
		base.OnInitDone ();
	}

	public override void SendData () {
		ChallengeConfig config = new ChallengeConfig ();
		config.Competitor = GameData.PlayerType;

		ReceiveData (
			config,
			(MathChallengeData) BrainInstance.GetComponent<Backend.Brain> ().ChallengeData
		);
	}

	public void ReceiveData (ChallengeConfig config, MathChallengeData data) {
		SetPlayerType (config.Competitor);
		SetDataPool (data.DataPool);

		// Only a recording bot replays a logged sequence, for the top player.
		if (config.Competitor == PlayerType.RECORD_BOT) {
			SetQuestionLog (PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
		}

		// Must stay last: the timed round starts here, so the pool and log must already be set.
		DataReady ();
	}

	private void SetDataPool (List<MathSet> dataPool) {
		// Every tentacle gets the same pool list.
		foreach (GameObject T in TentacleInstances.Values) {
			T.GetComponent<Frontend.MathTentacle> ().SetDataPool (dataPool);
		}
	}
}
