using Backend;
using Frontend;
using UnityEngine;

/// <summary>
/// Singleton.
/// Routes stuffs between frontend and backend of modules(module by Modules).
/// </summary>
public class SIABRouter : Router
{
	// singleton파트
	private static SIABRouter _instance;
	public static SIABRouter Instance
	{
		get
		{
			if (_instance == null)
			{
				// Cached once found; while none exists it stays null and each access searches
				// again.
				_instance = GameObject.FindObjectOfType<SIABRouter>();
			}
			return _instance;
		}
	}

	private SIABBrain SIABBrain;

	/// <summary>
	/// Raises the init done event.
	/// </summary>
	public override void OnInitDone()
	{
		SIABBrain = BrainInstance.GetComponent<SIABBrain>();
		base.OnInitDone();
	}

	/// <summary>
	/// Sends the data to the Tentacle.
	/// </summary>
	public override void SendData()
	{
		var config = new ChallengeConfig
		{
			Competitor = GameData.PlayerType,
		};

		// The cast throws if the brain's challenge data is not SIABChallengeData.
		ReciveData(config, (SIABChallengeData)BrainInstance.GetComponent<Brain>().ChallengeData);

	}

	/// <summary>
	/// Recives the data from the Brain.
	/// </summary>
	/// <param name="config">Configuration.</param>
	/// <param name="data">Data.</param>
	private void ReciveData(ChallengeConfig config, SIABChallengeData data)
	{
		SetPlayerType(config.Competitor);
		SetDataPool(data.DataPool);
		// Only a recorded-match opponent gets the logged questions and power-ups, always on the
		// top position.
		if (config.Competitor == PlayerType.RECORD_BOT)
		{
			SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
		}
		// Signalled last, after the player type, pool and any log are set.
		DataReady();
	}

	/// <summary>
	/// Sets the data pool on the Tentacles.
	/// </summary>
	/// <param name="dataPool">Data pool.</param>
	private void SetDataPool(System.Collections.Generic.List<SIABSet> dataPool)
	{
		foreach (GameObject ins in this.TentacleInstances.Values)
		{
			ins.GetComponent<SIABTentacle>().SetDataPool(dataPool);
		}
	}
}
