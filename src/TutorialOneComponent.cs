/*
 * Runs a scripted tutorial quiz for one player position. SetDataQuestion takes a list of questions
 * and shows them one at a time with two answer buttons, one on the left and one on the right,
 * while trackers count progress. The bottom player answers by tapping. The top player is played by
 * a coroutine that moves a hand graphic onto the correct button and taps it. A correct answer
 * removes the buttons, fills the tracker and plays effects, and half a second after the tap's
 * response begins the next question is shown. Delegates report each answer at once, each
 * question's end and the end of a five-question list, and showResultAll stops the quiz.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialOneComponent : MonoBehaviour {

	public PlayerPosition Player;
	public Text QuestionLeft;
	public GameObject MathQuestion;
	public GameObject TrackerPanel;
	public QuestionTracker[] Trackers;
	public GameObject MiniGame;
	public GameObject EndingSetScene;
	public GameObject WrongButton;
	public GameObject CorrectButton;
	public GameObject ButtonObj;
	public AudioClip P1Correct;
	public AudioClip P2Correct;
	public ResultBehaviours Result;

	//tutorial
	public delegate void OnEndQuestionImmediate(PlayerPosition pos);
	public delegate void OnEndQuestion();
	public delegate void OnEndListQuestion(GameObject me);

	[System.NonSerialized]
	public GameObject HandTap;

	/// <summary>
	/// Raised as soon as a correct answer is given, before its effects and before the next
	/// question.
	/// </summary>
	public OnEndQuestionImmediate onEndQuestionImmediate;
	/// <summary>
	/// Raised after each question's wait, including the last one.
	/// </summary>
	public OnEndQuestion onEndQuestion;
	/// <summary>
	/// Raised once after the last question, and only when the list has exactly five questions.
	/// </summary>
	public OnEndListQuestion onEndListQuestion;

	/// <summary>
	/// When true, both buttons are built as correct buttons, so either tap counts as right.
	/// </summary>
	bool isBothAnswerIsCorrect = false;
	/// <summary>
	/// Set by showResultAll; after that startQuestion shows nothing more.
	/// </summary>
	bool isFinish = false;

	List<TutorialOneQuestion> listQuestion;

	int currentIndexQuestion = 0;

	List<GameObject> listButtonInstance = new List<GameObject>();

	/// <summary>
	/// The most recently created correct button; the auto-answer coroutine taps this one.
	/// </summary>
	GameObject saveButtonCorrect;

	void OnDestroy()
	{
		// Stopping by name works here because both coroutines are started with their string names.
		StopCoroutine("waitToAutoAnswer");
	
		StopCoroutine("waitToNextQuestion");
	}


	public void SetDataQuestion(List<TutorialOneQuestion> listQues, bool isBothCorrect)
	{
		listQuestion = listQues;
		currentIndexQuestion = 0;
		isBothAnswerIsCorrect = isBothCorrect;

		startQuestion();
		// Trackers beyond the number of questions are hidden.
		resetTrack(listQues.Count);
	}

	void startQuestion()
	{
		if(isFinish)
		{
			return;
		}

		TutorialOneQuestion currQuest = listQuestion[currentIndexQuestion];
		// -1 means both buttons are correct; otherwise a 50% draw puts the correct answer on the
		// left (0) or the right (1).
		int indexRightSwitch = -1;
		if(isBothAnswerIsCorrect)
		{
			indexRightSwitch = -1;
		}
		else
		{
			indexRightSwitch = UnityEngine.Random.Range(0,100) < 50 ? 0 : 1;
		}

		showOneQuestion(currQuest.Question, currQuest.AnswerCorrect, currQuest.AnswerWrong, indexRightSwitch);
	}

	void resetTrack(int numberToShow)
	{
		for (int i = 0; i < Trackers.Length; i++)
		{
			// With 3 questions and 5 trackers, trackers 0 to 2 are shown and reset, and trackers 3
			// and 4 are hidden.
			if(i < numberToShow)
			{
				Trackers[i].gameObject.SetActive(true);
				Trackers[i].GetComponent<QuestionTracker>().SetSetTracker();	
			}
			else
			{
				Trackers[i].gameObject.SetActive(false);
			}
		}
	}

	void setOneTrack(int index)
	{
		Trackers[index].GetComponent<QuestionTracker>().Fill();	
	}

	void showOneQuestion(string question, string answerCorrect, string answerWrong, int indexCorrect = -1)
	{	
		MiniGame.SetActive(true);
		MathQuestion.SetActive(true);
		ChangeTextComponent textobj = MathQuestion.GetComponent<ChangeTextComponent> ();	
		textobj.SetText (question);

		// The previous question's buttons are removed first, so only the new pair stays listed.
		DestroyButtons();

		Vector3 posleft = new Vector3(-250f,-138f,0);
		Vector3 posright = new Vector3(250f,-138f,0);
		// The wrong answer's text goes on a second correct button, which is created last, so the
		// auto-answer targets that right-hand button.
		if(indexCorrect == -1)
		{
			ShowButtonCorrect(answerCorrect, posleft);
			ShowButtonCorrect(answerWrong, posright);
		}
		else if(indexCorrect == 0)
		{
			ShowButtonCorrect(answerCorrect, posleft);
			ShowButtonWrong(answerWrong, posright);
		}
		else if(indexCorrect == 1)
		{
			ShowButtonCorrect(answerCorrect, posright);
			ShowButtonWrong(answerWrong, posleft);
		}

		SetLayerForButton();

		// Every question schedules an auto-answer, but it only acts for the top player.
		StartCoroutine("waitToAutoAnswer");
	}



	IEnumerator waitToAutoAnswer()
	{
		// The bot waits a random 1 to 2.5 seconds before answering.
		yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 2.5f));
		// Only the top player is auto-played, and only when a hand graphic is assigned and a
		// correct button exists.
		if(HandTap != null && Player == PlayerPosition.TOP && saveButtonCorrect != null)
		{
			HandTap.SetActive(true);
			HandTap.transform.position = saveButtonCorrect.transform.position;
			yield return new WaitForSeconds(0.3f);
			
			OnCorrectClick(saveButtonCorrect);

			yield return new WaitForSeconds(0.1f);
			HandTap.SetActive(false);	
		}
	}


	public void OnWrongClick(GameObject go)
	{
		// A wrong tap disables and dims every button for one second. The tapped button itself is
		// kept, not destroyed.
		for (int i = 0; i < listButtonInstance.Count; i++)
		{
			GameObject go2 = listButtonInstance[i];
			go2.GetComponent<CanvasGroup>().interactable = false;
			go2.GetComponent<CanvasGroup>().alpha = 0.5f;
		}
		StartCoroutine(DeplayEnableButton(Player, go));

		go.GetComponent<ButtonResponseComponent>().WrongResponseNoDestroy(delay => 
		{
			// After the delay that the response component passes back, the "nope" text is shown at
			// the tapped button.
			StartCoroutine(OnWrongResponse(delay, Player, go.transform.position));
		}, 0.3f);
	}

	IEnumerator DeplayEnableButton(PlayerPosition player, GameObject go)
	{
		// After one second every listed button becomes tappable and fully visible again.
		yield return new WaitForSeconds(1f);
		for (int i = 0; i < listButtonInstance.Count; i++)
		{
			GameObject go2 = listButtonInstance[i];
			go2.GetComponent<CanvasGroup>().interactable = true;
			go2.GetComponent<CanvasGroup>().alpha = 1f;
		}
	}

	IEnumerator OnWrongResponse(float delay, PlayerPosition player, Vector2 position)
	{
		yield return new WaitForSeconds(delay);
		Result.ShowNopeText(position);
	}
		
	public void OnCorrectClick(GameObject go)
	{
		// Unity's overloaded null check also treats a destroyed button as null, so a late
		// auto-answer does nothing.
		if(go == null)
		{
			return;
		}
		// Every other button is destroyed, and the tapped one is kept so its response can run.
		for (int i = 0; i < listButtonInstance.Count; i++)
		{
			if(listButtonInstance[i] != go)
			{
				Destroy(listButtonInstance[i]);
			}
		}
		go.GetComponent<UnityEngine.UI.Button>().interactable = false;
		go.gameObject.SetActive(false);
		// The tracker index equals the question index, so the question count must not exceed the
		// trackers.
		setOneTrack(currentIndexQuestion);

		//effect
		go.GetComponent<ButtonResponseComponent>().CorrectResponseAndHide(delay => 
		{
			StartCoroutine(OnCorrectResponse(delay, go.transform.position));

			// The next question is scheduled only from inside this response callback, so advancing
			// depends on the callback being invoked.
			StartCoroutine("waitToNextQuestion");
		});

		if(onEndQuestionImmediate != null)
		{
			onEndQuestionImmediate(Player);
		}
	}

	IEnumerator OnCorrectResponse(float delay, Vector2 position)
	{	
		yield return new WaitForSeconds(delay);

		BackgroundWorld.Instance.AddExplode(Player, position);
		Result.ShowGreatText(position);
		if(Player == PlayerPosition.TOP)
		{
			AudioHelper.CreatePlayAudioObject(P1Correct);
		}
		else
		{
			AudioHelper.CreatePlayAudioObject(P2Correct);
		}
	}

	IEnumerator waitToNextQuestion()
	{
		yield return new WaitForSeconds(0.5f);
		// The last question does not advance the index; it can only raise the list-end callback.
		if(currentIndexQuestion == listQuestion.Count - 1)
		{
			//end question
			if(listQuestion.Count == 5)
			{
				if(onEndListQuestion != null)
				{
					onEndListQuestion(gameObject);	//sendmess to another	
				}				
			}
		}
		else if(currentIndexQuestion < listQuestion.Count)
		{
			currentIndexQuestion += 1;
			startQuestion();
		}

		if(onEndQuestion != null)
		{
			onEndQuestion();
		}

		
	}

	public void ShowButtonWrong(string textAnswer, Vector3 pos)
	{
		GameObject wrongButtonInstance = Instantiate(WrongButton);
		// Setting parent keeps the world transform, so scale, rotation and position are reset to
		// local values afterwards.
		wrongButtonInstance.transform.parent = ButtonObj.transform;
		wrongButtonInstance.transform.localScale = Vector3.one;
		wrongButtonInstance.transform.localEulerAngles = Vector3.zero;
		wrongButtonInstance.transform.localPosition = pos;
		// Only the bottom player's buttons get click listeners; the top player's buttons respond
		// only to the auto-answer.
		if(Player == PlayerPosition.BOTTOM)
		{
			Button btn = wrongButtonInstance.GetComponent<Button>();
			btn.onClick.AddListener(delegate {
				OnWrongClick(wrongButtonInstance);
			});
		}
		
		wrongButtonInstance.GetComponent<ChangeTextComponent>().SetText(textAnswer);

		listButtonInstance.Add(wrongButtonInstance);
	}

	public void ShowButtonCorrect(string textAnswer, Vector3 pos)
	{
		GameObject correctButtonInstance = Instantiate(CorrectButton);
		correctButtonInstance.transform.parent = ButtonObj.transform;
		correctButtonInstance.transform.localScale = Vector3.one;
		correctButtonInstance.transform.localEulerAngles = Vector3.zero;
		correctButtonInstance.transform.localPosition = pos;
		if(Player == PlayerPosition.BOTTOM)
		{
			Button btn = correctButtonInstance.GetComponent<Button>();
			btn.onClick.AddListener(delegate {
				OnCorrectClick(correctButtonInstance);
			});
		}
		
		correctButtonInstance.GetComponent<ChangeTextComponent>().SetText(textAnswer);


		listButtonInstance.Add(correctButtonInstance);

		// Each new correct button replaces the previous one as the auto-answer target.
		saveButtonCorrect = correctButtonInstance;
	}


	protected	void SetLayerForButton()
	{
		// Only active children are searched. The top player's buttons tagged BUTTON go to layer 8,
		// the bottom player's to layer 9, and other tags are left alone.
		Component[] Buttons = this.GetComponentsInChildren(typeof(Button),false); //Get all Buttons
		foreach(Component button in Buttons){ //iterate through the buttons
			if(button.gameObject.tag == "BUTTON")
			{
				if(Player == PlayerPosition.TOP)
				{
					button.gameObject.layer = 8;
				}
				else if(Player == PlayerPosition.BOTTOM)
				{
					button.gameObject.layer = 9;
				}
			}
			
		}
	}

	public	void DestroyButtons()
	{
		// Inactive children are included. For tagged buttons only the Button component is
		// destroyed, while the listed instances are destroyed as whole objects.
		Component[] Buttons = this.GetComponentsInChildren(typeof(Button),true); //Get all Buttons
		foreach(Component button in Buttons){ //iterate through the buttons
			if(button.gameObject.tag == "BUTTON")
			{
				Destroy(button);
			}		
			
		}

		for (int i = 0; i < listButtonInstance.Count; i++)
		{
			Destroy(listButtonInstance[i]);
		}
		listButtonInstance.Clear();
	}

	public  void showResultAll(ResultState state)
	{
		GameObject[] textObjects  = Result.GetComponent<ResultBehaviours>().TextObjects;
		// The state's numeric value indexes TextObjects, so their order must follow ResultState.
		textObjects[(int)state].SetActive(true);
		if(state == ResultState.SLOW)
		{
			string str = string.Empty;
			// The message reads "COM" for the top player and "PLAYER" for the bottom one, followed
			// by "Beat you to it!".
			if(Player == PlayerPosition.TOP)
			{
				str = "COM";
			}
			else
			{
				str = "PLAYER";
			}


			textObjects[(int)state].GetComponent<Text>().text = str + "\nBeat you to it!";
		}

		MathQuestion.SetActive(false);
		TrackerPanel.SetActive(false);
		DestroyButtons();
		// After this a pending next-question wait can no longer show a question, though it still
		// raises onEndQuestion.
		isFinish = true;
	}

}
