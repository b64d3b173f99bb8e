/*
 * Runs the sort-the-number minigame: every player gets the same set of numbers as buttons and must
 * tap them from smallest to largest. QuestionIndex holds each player's position in the set's
 * SortedValue. The first player to tap them all ends the set for everyone. After the end screen
 * the brain starts another set or, once SEPBrain has raised topicChanging, stops and returns
 * control to it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class STNBrain : Brain<STNTentacle, STNBrain>
{
	public STNDataFactory DataFactory;

	private STNSetValue CurrentSetValue;

	private int ValueIndex;

	private Dictionary<PlayerPosition, int> QuestionIndex = new Dictionary<PlayerPosition, int>();

	private void Start()
	{
		DataFactory.CreateDataPool();
	}

	public override void StartChallenge()
	{
		ShowInstructionScene();
		foreach (PlayerPosition key in Players.Keys)
		{
			// Dictionary.Add throws on a duplicate key, so StartChallenge must run only once per
			// brain instance.
			QuestionIndex.Add(key, 0);
		}
	}

	public void StopChallenge()
	{
		// Cancels the pending ShowMiniGameScene invoke and any delay coroutines before SEPBrain
		// loads the next minigame.
		StopAllCoroutines();
		CancelInvoke();
		Brain<SEPTentacle, SEPBrain>.Instance.ChangeTopic();
	}

	private void ShowInstructionScene()
	{
		foreach (STNTentacle value in Players.Values)
		{
			value.ShowInstructionScene();
		}
		GameSceneBehaviours.Instance.ShowInstructionScene();
		Invoke("ShowMiniGameScene", 2f);
	}

	private void ShowMiniGameScene()
	{
		topicChanging = false;
		foreach (STNTentacle value in Players.Values)
		{
			value.ShowMiniGameScence();
		}
		StartARound();
	}

	private void StartARound()
	{
		// The set is shared, so all players race over the same numbers; no per-question prompt
		// follows, since every number is on screen at once.
		CurrentSetValue = DataFactory.GetData();
		List<PlayerPosition> list = new List<PlayerPosition>(QuestionIndex.Keys);
		ValueIndex = 0;
		foreach (PlayerPosition item in list)
		{
			QuestionIndex[item] = 0;
		}
		foreach (PlayerPosition key in Players.Keys)
		{
			Players[key].StartARound(CurrentSetValue);
		}
	}

	public void OnAnswer(PlayerPosition player, GameObject button, int value)
	{
		// For example, buttons 7, 2, 9 give SortedValue 2, 7, 9, so a player at index 0 must tap
		// 2; tapping 7 first counts as wrong.
		if (CurrentSetValue.SortedValue[GetIndex(player)] == value)
		{
			GameSceneBehaviours.Instance.UpdateScore(player, 5, true, 0.5f);
			button.GetComponent<ButtonResponseComponent>().CorrectResponseAndHide(null);
			GameSceneBehaviours.Instance.OnCorrectResponse(player, button.transform.position);
			StartCoroutine(AfterCorrectAquestion(player));
		}
		else
		{
			GameSceneBehaviours.Instance.ChangeResultState(player, ResultState.INCORRECT);
			Players[player].DisableButtons(true);
			StartCoroutine(DeplayEnableButton(player));
			button.GetComponent<ButtonResponseComponent>().WrongResponseNoDestroy(delegate(float delay)
			{
				StartCoroutine(OnWrongResponse(delay, player, button.transform.position));
			}, 0.3f);
		}
	}

	private int GetIndex(PlayerPosition player)
	{
		int result = QuestionIndex[player];
		return result;
	}

	private IEnumerator AfterCorrectAquestion(PlayerPosition player)
	{
		bool startNewRound = false;
		QuestionIndex[player]++;
		// In that example, the third correct tap moves the index from 2 to 3, which equals the
		// count and ends the set.
		if (QuestionIndex[player] >= CurrentSetValue.SortedValue.Count)
		{
			startNewRound = true;
			foreach (PlayerPosition playerKey in Players.Keys)
			{
				if (playerKey != player)
				{
					Players[playerKey].DisableButtons(true);
				}
			}
		}
		yield return new WaitForSeconds(0.8f);
		// With numbers still left there is nothing to prompt; the player simply taps the next one.
		if (startNewRound)
		{
			ShowEndSet(player);
		}

	}

	private void ShowEndSet(PlayerPosition player)
	{
		Players[player].ShowEndSet(true);
		foreach (PlayerPosition key in Players.Keys)
		{
			if (key != player)
			{
				Players[key].ShowEndSet(false);
			}
		}
		StartCoroutine(DelayStartARound());
	}

	private IEnumerator DelayStartARound()
	{
		yield return new WaitForSeconds(1f);
		foreach (STNTentacle value in Players.Values)
		{
			value.HideEndSet();
		}
		// Checks SEPBrain's flag, not this brain's own topicChanging.
		if (Brain<SEPTentacle, SEPBrain>.Instance.topicChanging)
		{
			StopChallenge();
		}
		else
		{
			StartARound();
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

	private IEnumerator DeplayEnableButton(PlayerPosition player)
	{
		yield return new WaitForSeconds(1f);
		// Buttons stay off while the end-of-set screen is showing; the next round turns them on.
		if (!QuestionIndex.ContainsValue(CurrentSetValue.SortedValue.Count))
			Players[player].EnableButtons();
	}
}
