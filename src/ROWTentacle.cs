/*
 * Per-player view for the ROW minigame: it registers with ROWBrain on Start, swaps between
 * instruction, play and end-of-set screens, and shows each question either as a coloured shape
 * with its names or as text. Every question start destroys and respawns a wrong button and a
 * correct button under MiniGame. Each click reports false or true to ROWBrain.OnAnswer, which
 * judges the answer and calls back to fill trackers or lock buttons.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using OlderScene;

public class ROWTentacle : Tentacle
{
	public Sprite[] Sprites;

	public Text QuestionLeft;

	public GameObject ColorShapeQuestion;

	public GameObject MathQuestion;

	public QuestionTracker[] Trackers;

	public GameObject MiniGame;

	public InstructionScene InstructionScene;

	public GameObject EndingSetScene;

    public GameObject WrongButton;
    public GameObject CorrectButton;

    private GameObject wrongButtonInstance;
    private GameObject correctButtonInstance;

    public override void Start()
	{
		base.Start();
		Brain<ROWTentacle, ROWBrain>.Instance.OnPlayerReady(this);
	}

	internal void ShowMiniGameScence()
	{
		MiniGame.SetActive(true);
		InstructionScene.HideInstructionScene();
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

	internal void ShowInstructionScene(string topicText, string instructionText)
	{
		MiniGame.SetActive(false);
		// The topic enum's integer value indexes Sprites, so the array must follow the enum's
		// order and cover every topic.
		InstructionScene.ShowInstructionScene(topicText, instructionText, Sprites[(int)Brain<ROWTentacle, ROWBrain>.Instance.DataFactory.Topic]);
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

	internal void StartARound(ROWTopic topic)
	{
		QuestionTracker[] trackers = Trackers;
		foreach (QuestionTracker questionTracker in trackers)
		{
			questionTracker.SetSetTracker();
		}
		// Math and animal-quiz topics share the text panel in MathQuestion; a topic not listed
		// here leaves both panels as they were.
		switch (topic)
		{
		case ROWTopic.CHECK_MATH:
			ColorShapeQuestion.SetActive(false);
			MathQuestion.SetActive(true);
			break;
		case ROWTopic.CHECK_SHAPE:
			ColorShapeQuestion.SetActive(true);
			MathQuestion.SetActive(false);
			break;
		case ROWTopic.ANIMAL_QUIZ:
			ColorShapeQuestion.SetActive(false);
			MathQuestion.SetActive(true);
			break;
		}
	}

	public void StartAColorShapeQuestion(ColorShapeVariable data, int questionLeft)
	{
        ShowButton();
        ChangeImageComponent component = ColorShapeQuestion.GetComponent<ChangeImageComponent>();
		ChangeTextComponent textComponent = ColorShapeQuestion.GetComponent<ChangeTextComponent>();
		component.SetImage(data.Shape);
		component.SetColor(data.Color);
		// The card text puts the colour name above the shape name, split by a newline.
		string text = data.ColorName + "\n" + data.ShapeName;
		textComponent.SetText(text);
	}

	public void StartAMathQuestion(CheckMathData data, int questionLeft)
	{
        ShowButton();
        ChangeTextComponent component = MathQuestion.GetComponent<ChangeTextComponent>();
		component.SetText(data.Equation);
	}

	public void StartAAnimalQuizQuestion(AnimalQuizData data, int questionLeft)
	{
        ShowButton();
        ChangeTextComponent component = MathQuestion.GetComponent<ChangeTextComponent>();
		component.SetText(data.Question);
	}

    public void OnWrongClick(GameObject go)
    {
        Brain<ROWTentacle, ROWBrain>.Instance.OnAnswer(Player, false, go);
    }

    public void OnCorrectClick(GameObject go)
    {
        Brain<ROWTentacle, ROWBrain>.Instance.OnAnswer(Player, true, go);
    }

    public void ShowButton()
    {
        DestroyButtons();

        // The button is instantiated without a parent, and reparenting keeps the world transform,
        // so scale, rotation and position are reset in MiniGame's local space afterwards.
        wrongButtonInstance = GameObject.Instantiate(WrongButton);
        wrongButtonInstance.transform.parent = MiniGame.transform;
        wrongButtonInstance.transform.localScale = Vector3.one;
        wrongButtonInstance.transform.localEulerAngles = Vector3.zero;
        // The wrong button sits 250 units left of MiniGame's origin and the correct button 250
        // units right, both 138 units below it.
        wrongButtonInstance.transform.localPosition = new Vector3(-250, -138, 0);
        // The lambda reads the field when clicked, so it passes whichever wrong button is current,
        // which is this one until ShowButton runs again.
        wrongButtonInstance.GetComponent<Button>().onClick.AddListener(delegate { OnWrongClick(wrongButtonInstance); });

        correctButtonInstance = GameObject.Instantiate(CorrectButton);
        correctButtonInstance.transform.parent = MiniGame.transform;
        correctButtonInstance.transform.localScale = Vector3.one;
        correctButtonInstance.transform.localEulerAngles = Vector3.zero;
        correctButtonInstance.transform.localPosition = new Vector3(250, -138, 0);
        correctButtonInstance.GetComponent<Button>().onClick.AddListener(delegate { OnCorrectClick(correctButtonInstance); });

        // This runs only after both buttons exist and are parented.
        SetLayerForButton();
    }

    public void DestroyButtons()
    {
        Component[] componentsInChildren = GetComponentsInChildren(typeof(Button), true);
        Component[] array = componentsInChildren;
        foreach (Component component in array)
        {
            if (component.gameObject.tag == "BUTTON")
            {
                // This removes only the Button component; the tagged GameObject itself is left in
                // the scene.
                UnityEngine.Object.Destroy(component);
            }
        }

        if (wrongButtonInstance != null)
        {
            // Destroy takes effect at the end of the frame, so the old instances still exist while
            // the new ones are spawned.
            Destroy(wrongButtonInstance);
        }

        if (correctButtonInstance != null)
        {
            Destroy(correctButtonInstance);
        }
    }

    public void FillTracker(int trackerIndex)
	{
		// Trackers is indexed directly, so the caller keeps trackerIndex below Trackers.Length.
		Trackers[trackerIndex].Fill();
	}

	public void HideButtons(GameObject exceptedObject)
	{
		// The excepted button stays active but stops taking clicks, while every other
		// BUTTON-tagged button is deactivated.
		exceptedObject.GetComponent<Button>().interactable = false;
		Component[] componentsInChildren = GetComponentsInChildren(typeof(Button), true);
		Component[] array = componentsInChildren;
		foreach (Component component in array)
		{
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
			// Buttons lacking a CanvasGroup are skipped and stay clickable; isFade also dims the
			// others to half opacity.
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
				// Restores both interactivity and full opacity, undoing either form of
				// DisableButtons.
				component.GetComponent<CanvasGroup>().interactable = true;
				component.GetComponent<CanvasGroup>().alpha = 1f;
			}
		}
	}

	internal void ChangeTopic()
	{
		// Only the play area is hidden; the instruction and end-of-set screens are left as they
		// are.
		MiniGame.SetActive(false);
	}
}
