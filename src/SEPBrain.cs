/*
 * Switches the session between the sort-the-number and hand-beating minigames. It starts one
 * through GameSceneBehaviours.InitChallenge and raises topicChanging 30 seconds after
 * StartChallenge. The running minigame checks that flag after each set and calls ChangeTopic,
 * which loads a newly chosen minigame.
 */
using System.Collections;
using UnityEngine;

public class SEPBrain : Brain<SEPTentacle, SEPBrain>
{
	public GameObject BeatThatHand;

	public GameObject SortTheNumber;

	public MiniGameID MiniGameID;

	public override void StartChallenge()
	{
		MiniGameID = Ulti.RandomEnum<MiniGameID>();
		StartAMiniGame();
		StartCoroutine("ChangeTopicInterval");
	}

	public void StartAMiniGame()
	{
		topicChanging = false;
		// SelectMiniGame runs before the switch, so the id picked in StartChallenge is passed to
		// Ulti.RandomEnum and replaced.
		SelectMiniGame();
		switch (MiniGameID)
		{
		case global::MiniGameID.STN:
			GameSceneBehaviours.Instance.InitChallenge(SortTheNumber);
			break;
		case global::MiniGameID.BTH:
			GameSceneBehaviours.Instance.InitChallenge(BeatThatHand);
			break;
		}
	}

	public void SelectMiniGame()
	{
		MiniGameID = Ulti.RandomEnum<MiniGameID>(MiniGameID);
	}

	private IEnumerator ChangeTopicInterval()
	{
		yield return new WaitForSeconds(30f);
		Debug.Log("The eo nao");
		topicChanging = true;
	}

	public void ChangeTopic()
	{
		Debug.Log("Change Topic");
		GameSceneBehaviours.Instance.ChangeMiniGame();
		StartAMiniGame();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	internal void OnPowerClick(PlayerPosition player, Power.PowerID power)
	{
		foreach (PlayerPosition key in GameSceneBehaviours.Instance.PlayerScores.Keys)
		{
			if (player != key)
			{
				Debug.Log("Click");
				// Every player other than the one who clicked receives the power.
				PowerManager.Instance.ActivePower(key, power);
				GameSceneBehaviours.Instance.GetSabo(key, power);
			}
		}
	}
}
