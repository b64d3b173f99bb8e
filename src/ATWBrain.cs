/*
 * Runs a shared-question country quiz for every player. After a 2 s instruction scene, each round
 * draws the next question, gives every player the same shuffled grid and starts a timeout that
 * depends on the level. A round ends on the first correct answer, when all players have answered
 * wrong, or at the timeout. Each of these paths goes through StartARoundDelay, whose
 * isStartingARound flag lets only one next round be queued, one second later. The 30 s topic
 * coroutine only raises topicChanging, so a new topic waits for the current round to end and then
 * replays the instruction scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs the older Around-the-World rounds: one question for all players, the first right country
/// wins the round, a per-round timeout, and a topic change every 30 s.
/// </summary>
public class ATWBrain : Brain<ATWTentacle, ATWBrain>
{
	public ATWDataProduct Data { get; private set; }
	public ATWDataFactory DataFactory;

	private List<PlayerPosition> AnsweredPlayers = new List<PlayerPosition>();

	private void Start()
	{
		// Prepares the factory that later supplies Topic, GetData and GeneralConfig to the rounds.
		DataFactory.Setup();
	}

	public override void StartChallenge()
	{
		ShowInstructionScene();
		StartCoroutine("ChangeTopicInterval");
	}

	public override void StopChallege()
	{
		base.StopChallege();
		foreach (ATWTentacle tentacle in Players.Values)
		{
			tentacle.StopChallenge();
		}
	}

	private void ShowInstructionScene()
	{
		// Cancels a delayed round that is still pending, so it can't start while the instructions
		// are shown; the next round starts from ShowMiniGameScene 2 s later instead.
		StopCoroutine("StartAroundDelay");
		string topicText = string.Empty;
		string instructionText = string.Empty;
		// Any other topic leaves both texts empty.
		switch (DataFactory.Topic)
		{
		case Category.MIX:
			topicText = "Around the World";
			instructionText = "Find the right country!";
			break;
		case Category.FLAG_FRENZY_A:
			topicText = "Flag Frenzy";
			instructionText = "Find the flag of the country!";
			break;
		case Category.CAPITAL_CHASE_A:
			topicText = "Capital Chase";
			instructionText = "Find the country of the capital!";
			break;
		}
		foreach (ATWTentacle tentacle in Players.Values)
		{
			tentacle.ShowInstructionScene(topicText, instructionText);
		}
		GameSceneBehaviours.Instance.ShowInstructionScene();
		Invoke("ShowMiniGameScene", 2f);
	}

	private void ShowMiniGameScene()
	{
		// The topic flag is cleared only here, once the new topic's game scene is shown.
		topicChanging = false;
		foreach (ATWTentacle tentacle in Players.Values)
		{
			tentacle.ShowMiniGameScence();
		}
		StartARound();
	}

	private void StartARound()
	{
		// questionIndex goes up by one each round and keeps counting across topic changes; nothing
		// in this class resets it.
		Data = DataFactory.GetData(questionIndex);
		questionIndex++;
		// One shuffled layout per question, sent to every player, so all see the same grid.
		RowColumn rowColumn = Ulti.CalculateRowColumn(Data.Options.Count);
		sufferedIndex = Ulti.ListSufferedIndex(rowColumn.Row * rowColumn.Column);
		AnsweredPlayers.Clear();
		foreach (PlayerPosition key in Players.Keys)
		{
			GameSceneBehaviours.Instance.ChangeResultState(key, ResultState.NONE);
			Players[key].StartAQuestion(Data, sufferedIndex);
		}
		GameSceneBehaviours.Instance.QuestionAppear();
		// Started by name so that OnAnswer and StartARoundDelay's callers can stop it with
		// StopCoroutine("RoundTimeOut").
		StartCoroutine("RoundTimeOut");
	}

	public void OnAnswer(PlayerPosition player, GameObject go, Country country)
	{
		// Each player answers once per question.
		Players[player].StopAQuestion();
		Players[player].DisableButtons();
		AnsweredPlayers.Add(player);
		if (country.Name == Data.Answer.Name)
		{
			StopCoroutine("RoundTimeOut");
			// The winner gets 15 points; the loop below marks every other player SLOW, even
			// players who had already answered wrong.
			GameSceneBehaviours.Instance.UpdateScore(player, 15, true, 1f);
			GameSceneBehaviours.Instance.ChangeResultState(player, ResultState.CORRECT);
			Players[player].HideButtons(go);
			go.GetComponent<ButtonResponseComponent>().CorrectResponse(delegate(float delay) {
				StartCoroutine(OnCorrectResponse(delay, player, go.transform.position));
			});
			foreach (PlayerPosition key in Players.Keys)
			{
				if (player != key)
				{
					GameSceneBehaviours.Instance.ChangeResultState(key, ResultState.SLOW);
					Players[key].HideButtons();
				}
			}
			StartARoundDelay();
		}
		else
		{
			GameSceneBehaviours.Instance.ChangeResultState(player, ResultState.INCORRECT);
			Players[player].HideButtons(go);
			go.GetComponent<ButtonResponseComponent>().WrongResponse(delegate(float delay) {
				StartCoroutine(OnWrongResponse(delay, player, go.transform.position));
			});
			// Example: with three players, the third wrong answer makes the count 3 and ends the
			// round early. A correct answer would already have ended the round through the other
			// branch.
			if (AnsweredPlayers.Count >= Players.Count)
			{
				StopCoroutine("RoundTimeOut");
				StartARoundDelay();
			}
		}
	}

	private IEnumerator OnCorrectResponse(float delay, PlayerPosition player, Vector2 position)
	{
		yield return new WaitForSeconds(delay);
		GameSceneBehaviours.Instance.OnCorrectResponse(player, position);
	}

	private IEnumerator OnWrongResponse(float delay, PlayerPosition player, Vector2 position)
	{
		yield return new WaitForSeconds(delay);
		GameSceneBehaviours.Instance.OnWrongResponse(player, position);
	}

	private IEnumerator RoundTimeOut()
	{
		// The wait is read from the general config row for the current level, so
		// GameData.Instance.Level must be a valid index into GeneralVariables.
		float time = DataFactory.GeneralConfig.GeneralVariables[GameData.Instance.Level].G_Timer;
		yield return new WaitForSeconds(time);
		foreach (PlayerPosition key in Players.Keys)
		{
			// Only players who have not answered are timed out; players who answered already have
			// their result shown.
			if (!AnsweredPlayers.Contains(key))
			{
				Players[key].HideButtons();
				GameSceneBehaviours.Instance.QuestionTimeOut(key);
			}
		}
		StartARoundDelay();
	}

	private void StartARoundDelay()
	{
		// A correct answer, the last wrong answer and the timeout can each ask for the next round;
		// this flag stops a second request from queuing another round.
		if (isStartingARound)
		{
			return;
		}
		isStartingARound = true;
		StartCoroutine("StartAroundDelay");
	}

	private IEnumerator StartAroundDelay()
	{
		yield return new WaitForSeconds(1f);
		isStartingARound = false;
		// A topic change raised during the round replaces the next question.
		if (topicChanging)
		{
			ChangeTopic();
		}
		else
		{
			StartARound();
		}
	}

	private IEnumerator ChangeTopicInterval()
	{
		yield return new WaitForSeconds(30f);
		// Only raises the flag; the change happens at the end of the next round, and ChangeTopic
		// restarts this coroutine so that the 30 s count begins again.
		topicChanging = true;
	}

	private void ChangeTopic()
	{
		DataFactory.ChangeTopic();
		ShowInstructionScene();
		foreach (ATWTentacle tentacle in Players.Values)
		{
			tentacle.ChangeTopic();
		}
		StartCoroutine("ChangeTopicInterval");
	}

	/// <summary>
	/// A power used by one player is applied to every other player.
	/// </summary>
	internal void OnPowerClick(PlayerPosition player, Power.PowerID power)
	{
		foreach (PlayerPosition key in Players.Keys)
		{
			if (key != player)
			{
				PowerManager.Instance.ActivePower(key, power);
				GameSceneBehaviours.Instance.GetSabo(key, power);
			}
		}
	}
}
