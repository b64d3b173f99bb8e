using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The older challenge scene's brain of one mini-game (TBrain, one object in the scene): each
/// player's view (TTentacle) registers as it starts, and the challenge starts once every player
/// of the scene is in. The subclasses run the rounds.
/// </summary>
public class Brain<TTentacle, TBrain> : MonoBehaviour
	where TTentacle : OlderScene.Tentacle
	where TBrain : Brain<TTentacle, TBrain>
{
	/// <summary>
	/// Cached on first access, like GameSceneBehaviours.Instance.
	/// </summary>
	static TBrain _instance;

	public static TBrain Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameObject.FindObjectOfType<TBrain>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// The view of one player: GameSceneBehaviours copies it under each PlayerController.
	/// </summary>
	public GameObject MiniGame;

	public Dictionary<PlayerPosition, TTentacle> Players = new Dictionary<PlayerPosition, TTentacle>();

	/// <summary>
	/// Raised when the topic (or, for SEPBrain, the mini-game) is due to change; read at the end
	/// of a round or set.
	/// </summary>
	public bool topicChanging = false;

	protected int questionIndex = 0;
	protected List<int> sufferedIndex;
	protected bool isStartingARound = false;

	/// <summary>
	/// Called by each view from its Start; the last player in starts the challenge.
	/// </summary>
	public void OnPlayerReady(TTentacle tentacle)
	{
		Players.Add(tentacle.Player, tentacle);
		if (Players.Count == GameSceneBehaviours.Instance.PlayerScores.Count)
		{
			StartChallenge();
		}
	}

	public virtual void StartChallenge()
	{
	}

	/// <summary>
	/// The game is over: the brain's pending rounds, timers and delayed calls stop.
	/// </summary>
	public virtual void StopChallege()
	{
		StopAllCoroutines();
		CancelInvoke();
	}
}
