/*
 * Per-player view for the hand-beating minigame: it registers with BTHBrain on Start, then
 * switches between instruction, play and end-of-set screens as the brain commands. Each round it
 * builds the answer buttons from the shared set and routes every click back to BTHBrain.OnAnswer
 * with the clicked hand's ID. The brain decides correctness and calls back to fill trackers or
 * lock buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using OlderScene;

public class BTHTentacle : Tentacle
{
	public QuestionTracker[] Trackers;

	public GameObject MiniGame;

	public InstructionScene InstructionScene;

	public GameObject EndingSetScene;

	public NewButtonContainer ButtonContainer;

	public Image HandImage;

	private RPSSetValue SetValue;

	public override void Start()
	{
		base.Start();
		Brain<BTHTentacle, BTHBrain>.Instance.OnPlayerReady(this);
	}

	internal void ShowMiniGameScence()
	{
		MiniGame.SetActive(true);
		InstructionScene.HideInstructionScene();
		// Passing true includes inactive children, so power buttons under a still-hidden object
		// are enabled too.
		Component[] componentsInChildren = GetComponentsInChildren(typeof(PowerButtonBehaviours), true);
		Component[] array = componentsInChildren;
		foreach (Component component in array)
		{
			if (component.GetComponent<PowerButtonBehaviours>() != null)
			{
				component.GetComponent<PowerButtonBehaviours>().Enable();
			}
		}
	}

	internal void ShowInstructionScene()
	{
		MiniGame.SetActive(false);

		InstructionScene.gameObject.SetActive(true);
    }

	internal void ShowEndSet(bool isWin)
	{
		EndingSetScene.SetActive(true);
		EndingSetScene.GetComponent<EndSetBehaviours>().EndSet(Player, isWin);
		MiniGame.SetActive(false);
	}

	public void FillTracker(int trackerIndex)
	{
		// trackerIndex comes from the brain's QuestionIndex before it advances, so it runs 0 to 2
		// and Trackers needs at least three entries.
		Trackers[trackerIndex].Fill();
	}

	internal void HideEndSet()
	{
		EndingSetScene.SetActive(false);
		MiniGame.SetActive(true);
	}

	internal void StartARound(RPSSetValue setValue)
	{
		SetValue = setValue;
		// The grid size and button count come from the set, so every player gets the same layout.
		ButtonContainer.CreateButtons(SetValue.RowColumn.Row, SetValue.RowColumn.Column, SetValue.Buttons.Count);
		for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
		{
			ButtonContainer.Buttons[i].GetComponent<ChangeImageComponent>().SetImage(SetValue.Buttons[i].Sprite);
			// Each iteration needs its own copy, because the lambda would otherwise capture the
			// shared loop variable i and every button would report the last index.
			int index = i;
			ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(delegate
			{
				// SetValue is read at click time, so a click resolves against whichever set the
				// most recent StartARound stored.
				OnButtonClick(ButtonContainer.Buttons[index], SetValue.Buttons[index].ID);
			});
		}
		QuestionTracker[] trackers = Trackers;
		foreach (QuestionTracker questionTracker in trackers)
		{
			questionTracker.SetSetTracker();
		}
	}

	internal void StartAQuestion(Sprite image)
	{
		HandImage.sprite = image;
	}

	private void OnButtonClick(GameObject button, RPSId id)
	{
		Brain<BTHTentacle, BTHBrain>.Instance.OnAnswer(Player, button, id);
	}

	public void HideButtons(GameObject exceptedObject)
	{
		exceptedObject.GetComponent<Button>().interactable = false;
		Component[] componentsInChildren = GetComponentsInChildren(typeof(Button), true);
		Component[] array = componentsInChildren;
		foreach (Component component in array)
		{
			// Only buttons tagged BUTTON are deactivated; the excepted one stays active but
			// non-interactable.
			if (component.gameObject.tag == "BUTTON" && component.gameObject != exceptedObject)
			{
				component.gameObject.SetActive(false);
			}
		}
	}

	public void DisableButtons(bool isFade)
	{
		Component[] componentsInChildren = GetComponentsInChildren(typeof(Button), true);
		Component[] array = componentsInChildren;
		foreach (Component component in array)
		{
			// Buttons without a CanvasGroup are skipped, so they stay clickable.
			if (component.gameObject.tag == "BUTTON" && component.GetComponent<CanvasGroup>() != null)
			{
				component.GetComponent<CanvasGroup>().interactable = false;
				if (isFade)
				{
					component.GetComponent<CanvasGroup>().alpha = 0.5f;
				}
			}
		}
	}

	public void EnableButtons()
	{
		if (base.gameObject == null)
		{
			return;
		}
		Component[] componentsInChildren = GetComponentsInChildren(typeof(Button), true);
		Component[] array = componentsInChildren;
		foreach (Component component in array)
		{
			if (component.gameObject.tag == "BUTTON" && component.GetComponent<CanvasGroup>() != null)
			{
				component.GetComponent<CanvasGroup>().interactable = true;
				component.GetComponent<CanvasGroup>().alpha = 1f;
			}
		}
	}
}
