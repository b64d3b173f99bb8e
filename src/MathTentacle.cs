using System.Collections.Generic;
using UnityEngine;
using OlderScene;

/// <summary>
/// Per-player view of the older math scene: flashes the numbers or shows the question of each
/// round, builds the answer buttons in the brain's shuffled order and reports taps to MathBrain.
/// </summary>
public class MathTentacle : Tentacle
{
	public Sprite[] Sprites;

	public InstructionScene InstructionScene;
	public GameObject MiniGame;
	public ChangeTextComponent Question;
	public NumberAppearArea NumberAppearArea;
	public NewButtonContainer ButtonContainer;

	public override void Start()
	{
		base.Start();
		Brain<MathTentacle, MathBrain>.Instance.OnPlayerReady(this);
	}

	public void ShowInstructionScene(string topicText, string instructionText)
	{
		MiniGame.SetActive(false);
		// Sprites is indexed by the topic enum value, so its order must match MathTopic.
		InstructionScene.ShowInstructionScene(topicText, instructionText, Sprites[(int)Brain<MathTentacle, MathBrain>.Instance.DataFactory.Topic]);
	}

	public void ShowMiniGameScence()
	{
		MiniGame.SetActive(true);
		InstructionScene.HideInstructionScene();
		Component[] components = GetComponentsInChildren(typeof(PowerButtonBehaviours), true);
		foreach (Component component in components)
		{
			if (component.GetComponent<PowerButtonBehaviours>() != null)
			{
				component.GetComponent<PowerButtonBehaviours>().Enable();
			}
		}
	}

	/// <summary>
	/// The four calculating topics flash the numbers first and show the answer buttons after;
	/// Add Em' Up II and the Equation Aces show the question and the buttons at once.
	/// </summary>
	public void StartAQuestion(MathEquation data, List<int> sufferedIndex)
	{
		MathDataFactory factory = Brain<MathTentacle, MathBrain>.Instance.DataFactory;
		MathBrain brain = Brain<MathTentacle, MathBrain>.Instance;
		switch (factory.Topic)
		{
		case MathTopic.ADD_EMUP_2:
			Question.SetText(data.Result.ToString());
			CreateButtons(data, sufferedIndex, data.Numbers, (go, value) => brain.AddEmUp2OnClick(Player, go, value));
			break;
		case MathTopic.EQUATION_ACE_1:
			Question.SetText(data.ToStringWithMissingResult());
			CreateButtons(data, sufferedIndex, Ulti.ListSatelliteValue(data.EquationAce1ChosenOne, factory.ButtonCount, 5),
				(go, value) => brain.EquationAce1OnClick(Player, go, value));
			break;
		case MathTopic.EQUATION_ACE_2:
			Question.SetText(data.Result.ToString());
			List<MathEquation> equations = factory.GetEquationOptions(data, factory.ButtonCount);
			ButtonContainer.CreateButtons(data.Row, data.Column, equations.Count, sufferedIndex);
			for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
			{
				ButtonContainer.Buttons[i].GetComponent<MathButton>().Setup((go, equation) => brain.EquationAce2OnClick(Player, go, equation), equations[i]);
			}
			SetLayerForButton();
			break;
		default:
			Question.SetText(string.Empty);
			List<string> texts;
			float flashTime = factory.Variables.GeneralVariable.G_FlashTime;
			if (factory.Topic == MathTopic.ADD_EMUP_1)
			{
				texts = Backend.MathDataFactory.GetFlashTexts(data.Numbers);
			}
			else
			{
				// Subtracting, multiplying and mixing flash 30% slower, as MathBrain's timeout
				// allows.
				texts = Backend.MathDataFactory.GetFlashTexts(data.Numbers, data.Operators);
				flashTime *= 1.3f;
			}
			NumberAppearArea.OnFinishShowUp = delegate
			{
				CreateButtons(data, sufferedIndex, Ulti.ListSatelliteValue(data.Result, factory.ButtonCount, 5),
					(go, value) => brain.AddEmUp1OnClick(Player, go, value));
			};
			NumberAppearArea.SetupAndRun(texts, flashTime, Ulti.RandomListFromList(Ulti.ListSufferedIndex(NumberAppearArea.TextSlots.Length), texts.Count));
			break;
		}
	}

	private void CreateButtons(MathEquation data, List<int> sufferedIndex, List<int> values, MathButton.OnClickDelegateInt onClick)
	{
		ButtonContainer.CreateButtons(data.Row, data.Column, values.Count, sufferedIndex);
		for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
		{
			ButtonContainer.Buttons[i].GetComponent<MathButton>().Setup(onClick, values[i]);
		}
		SetLayerForButton();
	}

	public void StopAQuestion()
	{
	}

	public void ChangeTopic()
	{
		MiniGame.SetActive(false);
	}
}
