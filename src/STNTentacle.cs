/*
 * Runs one player's side of Sort The Number. Start registers it with the STNBrain singleton, which
 * then calls the show and hide methods to switch between the instruction panel, the play area and
 * the end-of-set panel. StartARound lays out and labels a button per value, and each tap sends the
 * player, the button and its value back to the brain. The two button methods gate taps through
 * each tagged button's CanvasGroup.
 */
using UnityEngine;
using UnityEngine.UI;
using OlderScene;

/// <summary>
/// Per-player view for Sort The Number: builds the number buttons for each set; a tap reports the
/// button's number to STNBrain.
/// </summary>
public class STNTentacle : Tentacle
{
	public GameObject MiniGame;

	public InstructionScene InstructionScene;

	public GameObject EndingSetScene;

	public NewButtonContainer ButtonContainer;

	public Sprite InstructionSprite;

	private STNSetValue SetValue;

	public override void Start()
	{
		base.Start();
		Brain<STNTentacle, STNBrain>.Instance.OnPlayerReady(this);
	}

	internal void ShowMiniGameScence()
	{
		MiniGame.SetActive(true);
		InstructionScene.HideInstructionScene();
		// The true argument includes inactive children, so power buttons under hidden objects are
		// enabled too.
		Component[] componentsInChildren = GetComponentsInChildren(typeof(PowerButtonBehaviours), true);
		foreach (Component component in componentsInChildren)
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
		InstructionScene.ShowInstructionScene("Sort The Number", "Tap the numbers from the smallest!", InstructionSprite);
	}

	internal void ShowEndSet(bool isWin)
	{
		EndingSetScene.SetActive(true);
		EndingSetScene.GetComponent<EndSetBehaviours>().EndSet(Player, isWin);
		MiniGame.SetActive(false);
	}

	internal void HideEndSet()
	{
		EndingSetScene.SetActive(false);
		MiniGame.SetActive(true);
	}

	internal void StartARound(STNSetValue setValue)
	{
		SetValue = setValue;
		ButtonContainer.CreateButtons(SetValue.RowColumn.Row, SetValue.RowColumn.Column, SetValue.Values.Count);
		// Values is indexed by button position, so the container must not make more buttons than
		// the set has values.
		for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
		{
			// This is a per-iteration copy. A lambda that captured i itself would see the loop's
			// final value and index past the end.
			int index = i;
			ButtonContainer.Buttons[i].GetComponent<ChangeTextComponent>().SetText(SetValue.Values[i].ToString());
			ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(delegate
			{
				// SetValue is read when the button is tapped, not when the listener is added.
				OnButtonClick(ButtonContainer.Buttons[index], SetValue.Values[index]);
			});
		}
		SetLayerForButton();
	}

	private void OnButtonClick(GameObject button, int value)
	{
		Brain<STNTentacle, STNBrain>.Instance.OnAnswer(Player, button, value);
	}

	public void DisableButtons(bool isFade)
	{
		Component[] componentsInChildren = GetComponentsInChildren(typeof(Button), true);
		foreach (Component component in componentsInChildren)
		{
			if (component.gameObject.tag == "BUTTON" && component.GetComponent<CanvasGroup>() != null)
			{
				component.GetComponent<CanvasGroup>().interactable = false;
				// Without fading, the buttons look unchanged but ignore taps.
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
		foreach (Component component in componentsInChildren)
		{
			if (component.gameObject.tag == "BUTTON" && component.GetComponent<CanvasGroup>() != null)
			{
				component.GetComponent<CanvasGroup>().interactable = true;
				component.GetComponent<CanvasGroup>().alpha = 1f;
			}
		}
	}
}
