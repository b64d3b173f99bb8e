/*
 * Runs the math challenge for all players. StartChallenge shows the topic's instruction scene,
 * which starts a round two seconds later, and a 30 s timer marks the topic for change. Each round
 * takes the next question, starts it for every player with one shared index list and starts
 * RoundTimeOut. The topic click handlers judge answers and lock players out. A first correct
 * answer, a second answer or the timeout all go through StartARoundDelay, which after 1 s starts
 * the next round or changes topic.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MathBrain : Brain<MathTentacle, MathBrain> 
{
	public MathEquation Data{ get; private set;}
	public MathDataFactory DataFactory; 

	private List<PlayerPosition> AnsweredPlayers;
	private int playerIndex;

	private int currentSum; 
	private int numberClick;
	private Dictionary<PlayerPosition, int> playerSums = new Dictionary<PlayerPosition, int>();

	public override void StartChallenge ()
	{
		// AnsweredPlayers is created only here, so the click handlers and RoundTimeOut need
		// StartChallenge to have run first.
		AnsweredPlayers = new List<PlayerPosition>();
		foreach(PlayerPosition player in Players.Keys)
		{} ;
		ShowInstructionScene();
		StartCoroutine("ChangeTopicInterval");
	}

	public override void  StopChallege ()
	{
		base.StopChallege ();
		foreach(MathTentacle tentacle in Players.Values)
		{
			tentacle.StopChallenge();
		}
	}

	#region For intruction screen, and showing it before playing topic
	private void ShowInstructionScene()
	{
		// Cancels a queued next round so it cannot start while the instruction scene is up.
		StopCoroutine("StartAroundDelay");
		string topicText = string.Empty; 
		string instructionText = string.Empty; 

		switch (DataFactory.Topic)
		{
		case MathTopic.ADD_EMUP_1:
			topicText = "Add Em' Up";
			instructionText = "Add up the numbers!";
			break;
		case MathTopic.ADD_AND_SUBTRACT:
			topicText = "Add and Subtract";
			instructionText = "Calculate The Answer!";
			break;
		case MathTopic.SUBTRACT_EM : 
			topicText = "Subtract Em'!";
			instructionText = "Subtract the numbers!";
			break;
		case MathTopic.MULTIPLY_EM :
			topicText = "Multiply Em'!";
			instructionText = "Multiply the numbers!";
			break;
		case MathTopic.ADD_EMUP_2: 
			topicText = "Add Em' Up II";
			instructionText = "Choose numbers that can add up to the sum!";
			break;
		case MathTopic.EQUATION_ACE_1:
			topicText = "Equation Ace";
			instructionText = "Solve the equation!";
			break;
		case MathTopic.EQUATION_ACE_2:
			topicText = "Equation Ace II";
			instructionText = "Find the right equation that solves to the number!";
			break;
		// An unlisted topic shows empty topic and instruction text.
		default:
			break;
		}
		
		foreach(MathTentacle tentacle in Players.Values)
		{
			tentacle.ShowInstructionScene(topicText, instructionText);
		}
		GameSceneBehaviours.Instance.ShowInstructionScene();
		// Invoked by name; ShowMiniGameScene clears topicChanging and starts the topic's first
		// round.
		Invoke("ShowMiniGameScene", 2f);
	}
	#endregion

	#region Callback Add Em' Up I
	/// <summary>
	/// The clicking player is locked out and recorded at once. A right answer scores 15, stops the
	/// timeout and marks every other player SLOW with their buttons hidden. A wrong answer ends the
	/// round early only once two players have answered.
	/// </summary>
	internal void AddEmUp1OnClick(PlayerPosition player, GameObject go, int abc)
	{
		EndARound(player);
		AnsweredPlayers.Add(player);
		if (Data.Result == abc)
		{
			StopCoroutine("RoundTimeOut");
			GameSceneBehaviours.Instance.UpdateScore(player, 15, true, 1f);
			GameSceneBehaviours.Instance.ChangeResultState(player, ResultState.CORRECT);
			Players[player].HideButtons(go);
			// Score effects wait for the button's response animation: the callback's delay is
			// passed to the coroutine before GameSceneBehaviours is told.
			go.GetComponent<ButtonResponseComponent>().CorrectResponse(delegate(float delay) {
				StartCoroutine(OnCorrectResponse(delay, player, go.transform.position));
			});

			foreach(PlayerPosition key in Players.Keys)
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
			if (AnsweredPlayers.Count >= 2)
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
	#endregion

	#region Callback Add Em' Up II
	/// <summary>
	/// playerSums must already hold the player, which StartARound(player) sets to 0; otherwise the
	/// += throws. With Result 10, picks of 4 then 7 give 11 and INCORRECT, while 4 then 6 give 10
	/// and a win.
	/// </summary>
	internal void AddEmUp2OnClick(PlayerPosition player, GameObject go, int abc)
	{
		// Each player's picks add to their own total in Add Em' Up II; currentSum holds the
		// clicking player's total.
		playerSums[player] += abc;
		currentSum = playerSums[player];
		numberClick++;
		// An overshoot marks the player wrong and locks their buttons.
		if (currentSum > Data.Result)
		{
			EndARound(player);
			AnsweredPlayers.Add(player);
			GameSceneBehaviours.Instance.ChangeResultState(player, ResultState.INCORRECT);
			if (AnsweredPlayers.Count >= 2)
			{
				StopCoroutine("RoundTimeOut");
				StartARoundDelay();
			}
		}
		else if (currentSum == Data.Result)
		{
			StopCoroutine("RoundTimeOut");
			// A win stops the question and disables buttons for all players, not just the winner.
			EndARound();
			GameSceneBehaviours.Instance.UpdateScore(player, 15, true, 1f);
			GameSceneBehaviours.Instance.ChangeResultState(player, ResultState.CORRECT);
			foreach(PlayerPosition key in Players.Keys)
			{
				if (player != key)
				{
					GameSceneBehaviours.Instance.ChangeResultState(key, ResultState.SLOW);
				}
			}
			StartARoundDelay();
		}
	}
	#endregion

	#region Callback Equation Ace I
	/// <summary>
	/// Same flow as Add Em' Up I, but the answer is checked against EquationAce1ChosenOne, and the
	/// other players are also stopped through EndARound.
	/// </summary>
	internal void EquationAce1OnClick(PlayerPosition player, GameObject go, int abc)
	{
		EndARound(player);
		AnsweredPlayers.Add(player);
		if (Data.EquationAce1ChosenOne == abc)
		{
			StopCoroutine("RoundTimeOut");
			GameSceneBehaviours.Instance.UpdateScore(player, 15, true, 1f);
			GameSceneBehaviours.Instance.ChangeResultState(player, ResultState.CORRECT);
			foreach(PlayerPosition key in Players.Keys)
			{
				if (player != key)
				{
					EndARound(key);
					GameSceneBehaviours.Instance.ChangeResultState(key, ResultState.SLOW);
				}
			}
			StartARoundDelay();		
		}
		else
		{
			GameSceneBehaviours.Instance.ChangeResultState(player, ResultState.INCORRECT);
			if (AnsweredPlayers.Count >= 2)
			{
				StopCoroutine("RoundTimeOut");
				StartARoundDelay();
			}
		}
	}
	#endregion

	/// <summary>
	/// The power is applied to every player except the one who used it.
	/// </summary>
	internal void OnPowerClick(PlayerPosition player, Power.PowerID power)
	{
		foreach(PlayerPosition key in Players.Keys)
		{
			if (key != player)
			{
				PowerManager.Instance.ActivePower(key, power);
				GameSceneBehaviours.Instance.GetSabo(key, power);
			}
		}
	}

	#region Callback Equation Ace II 
	/// <summary>
	/// The picked equation is judged by its Result, so any equation that evaluates to the target
	/// counts.
	/// </summary>
	internal void EquationAce2OnClick(PlayerPosition player, GameObject go, MathEquation abc)
	{
		EndARound(player);
		AnsweredPlayers.Add(player);
		if (Data.Result == abc.Result)
		{
			StopCoroutine("RoundTimeOut");
			GameSceneBehaviours.Instance.UpdateScore(player, 15, true, 1f);
			GameSceneBehaviours.Instance.ChangeResultState(player, ResultState.CORRECT);
			foreach(PlayerPosition key in Players.Keys)
			{
				if (player != key)
				{
					EndARound(key);
					GameSceneBehaviours.Instance.ChangeResultState(key, ResultState.SLOW);
				}
			}
			StartARoundDelay();
		}
		else
		{
			GameSceneBehaviours.Instance.ChangeResultState(player, ResultState.INCORRECT);
			if (AnsweredPlayers.Count >= 2)
			{
				StopCoroutine("RoundTimeOut");
				StartARoundDelay();
			}
		}
	}
	#endregion

	private void EndARound()
	{
		foreach(PlayerPosition player in Players.Keys) {
			EndARound(player);
		}
	}

	private void EndARound(PlayerPosition player)
	{
		Players[player].StopAQuestion();
		Players[player].DisableButtons();
	}

	#region Starting a round function , start a round for all player 
	private void ShowMiniGameScene()
	{
		topicChanging = false;
		foreach (MathTentacle tentacle in Players.Values)
		{
			tentacle.ShowMiniGameScence();
		}
		StartARound();
	}

	private void StartARound()
	{
		Data = DataFactory.GetData(questionIndex);
		questionIndex++;
		// One index list from Ulti.ListSufferedIndex over Row × Column cells is shared by every
		// player.
		sufferedIndex = Ulti.ListSufferedIndex (Data.Row * Data.Column);
		foreach (PlayerPosition key in  Players.Keys)
		{
			StartARound(key);
		}
		// Started by name so the handlers' StopCoroutine("RoundTimeOut") can cancel it.
		StartCoroutine("RoundTimeOut");
	}

	private void StartARound(PlayerPosition player)
	{
		GameSceneBehaviours.Instance.ChangeResultState(player, ResultState.NONE);
		// AnsweredPlayers and the shared counters reset on each per-player call, which has the
		// same effect as one reset per round.
		AnsweredPlayers.Clear();
		numberClick = 0;
		currentSum = 0;
		playerSums[player] = 0;
		Players[player].StartAQuestion(Data, sufferedIndex);
	}
	#endregion


	private IEnumerator RoundTimeOut()
	{
		float time = DataFactory.Variables.GeneralVariable.G_Timer;
		if (DataFactory.Topic == MathTopic.ADD_EMUP_1)
		{
			time += (float)Data.Numbers.Count * DataFactory.Variables.GeneralVariable.G_FlashTime + 1.5f;
		}
		else if (DataFactory.Topic == MathTopic.ADD_AND_SUBTRACT 
		         || DataFactory.Topic == MathTopic.SUBTRACT_EM 
		         || DataFactory.Topic == MathTopic.MULTIPLY_EM)
		{
			time += (float)Data.Numbers.Count * DataFactory.Variables.GeneralVariable.G_FlashTime*1.3f + 1.5f;
		}

		yield return new WaitForSeconds(time);
		// Only players who never answered are hidden and marked timed out.
		foreach (var key in Players.Keys)
		{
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
		// Guards against a second scheduled round when a correct answer, a second answer and the
		// timeout overlap.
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
		// The flag clears before branching so the next round can schedule its own delay.
		isStartingARound = false;
		if (topicChanging) {
			ChangeTopic ();
		}
		else
		{
			StartARound();
		}
	}

	private IEnumerator ChangeTopicInterval()
	{
		yield return new WaitForSeconds(30f);
		// Only sets the flag; the topic actually changes at the next round boundary in
		// StartAroundDelay.
		topicChanging = true;
	}

	private void ChangeTopic()
	{
		DataFactory.ChangeTopic();
		ShowInstructionScene ();
		foreach(MathTentacle tentacle in Players.Values)
		{
			tentacle.ChangeTopic();
		}
		// The 30 s timer restarts for the new topic.
		StartCoroutine("ChangeTopicInterval");
	}

	private void Start ()
	{
		DataFactory.Setup();
	}
}
