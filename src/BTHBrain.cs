/*
 * Runs the hand-beating minigame. After a two-second instruction screen, every player receives the
 * same set from the data factory and must tap a hand that beats each shown hand in turn.
 * QuestionIndex tracks each player's place in the shared CurrentSetValue. The first player to
 * clear all three hands ends the set for everyone. After the end screen the brain starts another
 * set or, once SEPBrain has raised topicChanging, stops and hands control back.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BTHBrain : Brain<BTHTentacle, BTHBrain>
{
	public BeatThatHandDataFactory DataFactory;

	private RPSSetValue CurrentSetValue;

	private Dictionary<PlayerPosition, int> QuestionIndex = new Dictionary<PlayerPosition, int>();

	/// <summary>
	/// The pool must exist before the first GetData call in StartARound, which divides by the pool
	/// size.
	/// </summary>
	private void Start()
	{
		DataFactory.CreateDataPool();
	}

	public override void StartChallenge()
	{
		ShowInstructionScene();
		foreach (PlayerPosition key in Players.Keys)
		{
			// Dictionary.Add throws on a key already present, so StartChallenge relies on running
			// once per brain instance.
			QuestionIndex.Add(key, 0);
		}
	}

	public void StopChallenge()
	{
		// Cancels the pending ShowMiniGameScene invoke and any round or delay coroutines, so none
		// of them fire after SEPBrain switches minigame.
		StopAllCoroutines();
		CancelInvoke();
		Brain<SEPTentacle, SEPBrain>.Instance.ChangeTopic();
	}

	private void ShowInstructionScene()
	{
		foreach (BTHTentacle value in Players.Values)
		{
			value.ShowInstructionScene();
		}
        GameSceneBehaviours.Instance.ShowInstructionScene();
		Invoke("ShowMiniGameScene", 2f);
	}

	private void ShowMiniGameScene()
	{
		topicChanging = false;
		foreach (BTHTentacle value in Players.Values)
		{
			value.ShowMiniGameScence();
		}
		StartARound();
	}

	private void StartARound()
	{
		// Keys are copied first because assigning through the indexer while enumerating the
		// dictionary itself would invalidate the enumerator.
		List<PlayerPosition> list = new List<PlayerPosition>(QuestionIndex.Keys);
		foreach (PlayerPosition item in list)
		{
			QuestionIndex[item] = 0;
		}
		CurrentSetValue = DataFactory.GetData();
		foreach (PlayerPosition key in Players.Keys)
		{
			// Each tentacle must build its buttons for the new set before its first question is
			// shown.
			Players[key].StartARound(CurrentSetValue);
			StartAQuestion(key);
		}
	}

	public void StartAQuestion(PlayerPosition player)
	{
		int index = GetIndex(player);
		Players[player].StartAQuestion(CurrentSetValue.QuestionSet[index].Sprite);
	}

	public void OnAnswer(PlayerPosition player, GameObject button, RPSId id)
	{
		Debug.Log(id);
		Debug.Log(CurrentSetValue.QuestionSet[GetIndex(player)].ID);
		// An answer is correct only when the tapped hand beats the shown one, for example Paper
		// against Rock; ties and the RockOn or Salute decoys never win.
		if (RPS.IsBeat(id, CurrentSetValue.QuestionSet[GetIndex(player)].ID))
		{
			GameSceneBehaviours.Instance.UpdateScore(player, 5, true, 0.5f);
			// The tracker is filled before the index advances in AfterCorrectAquestion, so the
			// first correct answer fills tracker 0.
			Players[player].FillTracker(QuestionIndex[player]);
			button.GetComponent<ButtonResponseComponent>().CorrectResponseNoDestroy();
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

	private IEnumerator AfterCorrectAquestion(PlayerPosition player)
	{
		bool startNewRound = false;
		QuestionIndex[player]++;
		// Three matches the three hands CreateSetRPS puts in each QuestionSet: the third correct
		// answer moves the index from 2 to 3 and ends the set.
		if (QuestionIndex[player] >= 3)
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
		if (startNewRound)
		{
			ShowEndSet(player);
		}
		else
		{
			StartAQuestion(player);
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
		foreach (BTHTentacle value in Players.Values)
		{
			value.HideEndSet();
		}
		Debug.Log("Cac " + topicChanging);
		if (Brain<SEPTentacle, SEPBrain>.Instance.topicChanging)
		{
			StopChallenge();
		}
		else
		{
			StartARound();
		}
	}

	private int GetIndex(PlayerPosition player)
	{
		int result = QuestionIndex[player];
		return result;
	}

	private int GetQuestionLeft(PlayerPosition player)
	{
		return 3 - QuestionIndex[player];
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
		if (!QuestionIndex.Values.Any(index => index >= 3))
			Players[player].EnableButtons();
	}
}
