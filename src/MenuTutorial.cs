/*
 * Drives an interactive tutorial through a chain of steps. Start sets NONE and calls setSTep,
 * which creates one bottom player holding the three intro questions. Each finished question on a
 * player created with a listener calls setSTep again, which advances currentStep. Leaving
 * INTRO_QUESTION3 replaces the players with a top/bottom pair holding five demo questions and
 * shows score bars. After the second demo question a drill power is offered. When a player's list
 * ends, results show, and 1.5 s later either the END round starts or, if the power was used, the
 * tutorial returns to the menu. The close button pauses time until the player confirms or cancels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MenuTutorial : MonoBehaviour {

	public SpriteRenderer BackgroundTop;
	public SpriteRenderer BackgroundBottom;

	public GameObject PrefabTutorialPlayer;
	public GameObject TopObj;
	public GameObject BottomObj;

	public GameObject PlayerTopBar;
	public GameObject PlayerBottomBar;

	public GameObject HandTapCanvas;
	public GameObject HandTapCanvas2;

	public Button ButtonClose;
	public GameObject PrefabReturnMenu;

	/// <summary>
	/// showPower checks this so the power bars are initialized only once.
	/// </summary>
	private bool isShowButtonPower;
	/// <summary>
	/// waitToShowEndQuestion reads this to choose between the END round and leaving the tutorial.
	/// </summary>
	private bool isClickButtonPower;
	private bool isEndAllListQuestion;
	/// <summary>
	/// Order matters: onEndQuestionImmediate compares with &gt;= DEMO_GAME_QUESTION1, so reordering
	/// changes when scoring starts.
	/// </summary>
	private enum Step{NONE, INTRO_QUESTION1, INTRO_QUESTION2, INTRO_QUESTION3,DEMO_GAME_QUESTION1,DEMO_GAME_QUESTION2, DEMO_GAME_QUESTION3, DEMO_GAME_QUESTION4, DEMO_GAME_QUESTION5, END};
	private Step currentStep;

	private List<GameObject> listTutorialOneComponent = new List<GameObject>();
	/// <summary>
	/// The three text arrays are parallel, with index i forming one question and its two replies,
	/// so all three must keep the same length.
	/// </summary>
	private string[] textQuestion = {"Hi! How are you?","Do you like tacos?","Are you ready to start?","Question 1","Question 2 ...","Question 3 ....","Question 4 ......","Question 5 ........",
									"You can use powers to affect the game! try it!"
	};
	private string[] textAnswerCorrect = {"Good!","Yummy!!","Yeah!!","AnswerC 1","AnswerC 2","AnswerC 3","AnswerC 4","AnswerC 5","Correct"
	};
	private string[] textAnswerWrong = {"Okey.","EEwww!","Of caurse!","AnswerW 1","AnswerW 2","AnswerW 3","AnswerW 4","AnswerW 5","wrong"
	};
	/// <summary>
	/// Half-open [start, end) ranges into the text arrays: intro uses indices 0–2, the demo uses
	/// 3–7, and the END round uses only index 8.
	/// </summary>
	private int[][] arrIndex ={ 
								new int[2]{0,3},
							  	new int[2]{3,8},
								new int[2]{8,9}
							};
	void Start () {

		ButtonClose.onClick.AddListener(onButtonCloseClick);

		currentStep = Step.NONE;

		setSTep ();
	}

	private void onButtonCloseClick()
	{
		// A timeScale of 0 means a confirmation menu is already open, so a second one is not
		// created.
		if (Time.timeScale == 0)
			return;
		GameObject menuEndGame = (GameObject)Instantiate(PrefabReturnMenu );
		menuEndGame.GetComponent<MenuReturnToMenu> ().OnClickButtonYes = backToMenu;
	
		menuEndGame.GetComponent<MenuReturnToMenu> ().OnClickButtonNo = resumeGame;
		menuEndGame.GetComponent<MenuReturnToMenu> ().ShowMenu (1);
		menuEndGame.GetComponent<MenuReturnToMenu>().SetTextBottom("ARE YOU SURE YOU WANT TO SKIP THE TUTORIAL?");
		
		// resumeGame and backToMenu each set this back to 1.
		Time.timeScale = 0;
	}
	private void resumeGame()
	{
		Time.timeScale = 1;
	}
	private void backToMenu()
	{
		
		
		Time.timeScale = 1;
		GameData.Instance.IsTutorial = TutorialStep.STEP_MAGIC_HAND;
		setLayerBackground ("Middle1");
		MainMenu.Instance.ShowMenuByIndex (EnumStateGame.MENU_START,false);
		Vector3 pos = transform.position;
		// Slides the tutorial to x = -17 over 0.4 s and destroys it only once the tween completes.
		pos.x = -17;
		LeanTween.move (gameObject, pos, 0.4f).setEase (LeanTweenType.easeOutQuint).setOnComplete (() => {
			Destroy (gameObject);

		});
	}
	private void setLayerBackground(string nameLayer)
	{
		BackgroundTop.GetComponent<SpriteRenderer> ().sortingLayerName = nameLayer;
		BackgroundBottom.GetComponent<SpriteRenderer> ().sortingLayerName = nameLayer;
	}

	/// <summary>
	/// Top players are rotated 180 degrees to face the opposite side. Only players created with
	/// isAddListener advance the step, so a top/bottom pair advances it once per question, not
	/// twice.
	/// </summary>
	private void createTutorialPlayer(PlayerPosition pos, bool isAddListener , bool isBothCorrect= false, bool isShowButtonAnswer = true)
	{
		Transform trans ;
		Vector3 rotate ;
		if (pos == PlayerPosition.TOP) {
			trans = TopObj.transform;
			rotate = new Vector3 (0, 0, 180);
		} else {
			trans = BottomObj.transform;
			rotate = new Vector3 (0, 0, 0);
		}
		GameObject obj = (GameObject)Instantiate (PrefabTutorialPlayer, trans.position, Quaternion.identity);
		obj.transform.parent = trans;
		obj.transform.localEulerAngles = rotate;

		obj.GetComponent<TutorialOneComponent> ().Player = pos;
		obj.GetComponent<TutorialOneComponent> ().onEndQuestionImmediate = onEndQuestionImmediate;
		if (isAddListener) {
			obj.GetComponent<TutorialOneComponent> ().onEndQuestion = onEndOneQuestion;
		}

		obj.GetComponent<TutorialOneComponent> ().onEndListQuestion = onEndListQuestion;
		if (isShowButtonAnswer && pos == PlayerPosition.TOP) {
			obj.GetComponent<TutorialOneComponent> ().HandTap = HandTapCanvas;
		}
		// getListQuestion picks its range from currentStep, so callers must set the step first.
		// Any other step leaves the range at {0,0}, which gives an empty list.
		obj.GetComponent<TutorialOneComponent> ().SetDataQuestion (getListQuestion(), isBothCorrect);


		if (isShowButtonAnswer == false && pos == PlayerPosition.BOTTOM) {
			obj.GetComponent<TutorialOneComponent> ().DestroyButtons ();	
		}


		listTutorialOneComponent.Add (obj);



	}

	private void onEndQuestionImmediate(PlayerPosition pos)
	{
		// Intro answers score nothing; from the demo steps on, each answered question adds 20 to
		// that side.
		if (currentStep >= Step.DEMO_GAME_QUESTION1) {
			setScoreDemo (pos);
		}

	}
	
	private void onEndOneQuestion()
	{
		setSTep ();
	}
	private void onEndListQuestion(GameObject me)
	{

		// The player whose list ended is shown as correct and every other player as slow.
		for (int i = 0; i < listTutorialOneComponent.Count; i++) {
			if (listTutorialOneComponent [i] == me) {
				listTutorialOneComponent [i].GetComponent<TutorialOneComponent> ().showResultAll (ResultState.CORRECT);
			} else {
				listTutorialOneComponent [i].GetComponent<TutorialOneComponent> ().showResultAll (ResultState.SLOW);
			}
		}
		if (isShowButtonPower) {
			PlayerTopBar.GetComponent<PlayerBarBehaviours> ().DisablePower (Power.PowerID.DRILL);
			PlayerBottomBar.GetComponent<PlayerBarBehaviours> ().DisablePower (Power.PowerID.DRILL);
			HandTapCanvas2.SetActive (false);
		}

		isEndAllListQuestion = true;
		StartCoroutine ("waitToShowEndQuestion");
	}
	IEnumerator waitToShowEndQuestion()
	{
		yield return new WaitForSeconds (1.5f);
		// If the power was never tapped, the END round runs next; otherwise the tutorial closes.
		if (isClickButtonPower == false) {
			currentStep = Step.END;
			setSTep ();
		} else {

			backToMenu ();
		}
	}

	private List<TutorialOneQuestion> getListQuestion()
	{
		int[] inArr = new int[2]; 
		List<TutorialOneQuestion> list = new List<TutorialOneQuestion> ();
		if (currentStep == Step.INTRO_QUESTION1) {
				inArr = arrIndex [0];
		} else if (currentStep == Step.DEMO_GAME_QUESTION1) {
			inArr = arrIndex [1];

		} else if (currentStep == Step.END) {
			inArr = arrIndex [2];
		}
		for (int i = inArr [0]; i < inArr [1]; i++) {
			TutorialOneQuestion one;
			one = new TutorialOneQuestion ();
			one.Question = textQuestion [i];
			one.AnswerCorrect = textAnswerCorrect [i];
			one.AnswerWrong = textAnswerWrong [i];
			list.Add (one);
		}

		return list;
	}

	private void setSTep()
	{
		// Most cases only advance currentStep by one. DEMO_GAME_QUESTION5 leaves the step
		// unchanged, so later calls at that step do nothing. END keeps the step at END.
		switch (currentStep) {
		case Step.NONE:
			currentStep = Step.INTRO_QUESTION1;
			// The step is set to INTRO_QUESTION1 before this call, so the player gets
			// arrArrIndex[0], the three intro questions.
			createTutorialPlayer (PlayerPosition.BOTTOM, true, true);
			break;
		case Step.INTRO_QUESTION1:
			
			currentStep = Step.INTRO_QUESTION2;
			break;
		case Step.INTRO_QUESTION2:
			
			currentStep = Step.INTRO_QUESTION3;

			break;
			
		case Step.INTRO_QUESTION3:
			currentStep = Step.DEMO_GAME_QUESTION1;
			// Old players are destroyed before the demo pair is built, so onEndListQuestion only
			// sees the current round.
			removeList ();
			showScoreDemo ();

			createTutorialPlayer (PlayerPosition.TOP, false);
			createTutorialPlayer (PlayerPosition.BOTTOM, true);
			break;
		case Step.DEMO_GAME_QUESTION1:
			
			currentStep = Step.DEMO_GAME_QUESTION2;
			break;
		case Step.DEMO_GAME_QUESTION2:
			showPower ();
			StartCoroutine ("waitToShowHandPower");
			currentStep = Step.DEMO_GAME_QUESTION3;
			break;
		case Step.DEMO_GAME_QUESTION3:
			currentStep = Step.DEMO_GAME_QUESTION4;
			break;
		case Step.DEMO_GAME_QUESTION4:
			currentStep = Step.DEMO_GAME_QUESTION5;
			break;
		case Step.DEMO_GAME_QUESTION5:
		
			break;
		case Step.END:
			removeList ();
			// When the power was already shown in the demo, showPower returns at once and the
			// existing bars are re-enabled below.
			showPower ();
			StartCoroutine ("waitToShowHandPower");
			createTutorialPlayer (PlayerPosition.TOP, false,false,false);
			createTutorialPlayer (PlayerPosition.BOTTOM, true,false,false);
			if (isShowButtonPower) {
				PlayerTopBar.GetComponent<PlayerBarBehaviours> ().EnablePower ();
				PlayerBottomBar.GetComponent<PlayerBarBehaviours> ().EnablePower ();
				HandTapCanvas2.SetActive (true);
			}
			break;
		}
	}
	private void showPower()
	{
		if (isShowButtonPower) {
			return;
		}
		isShowButtonPower = true;
		PlayerTopBar.GetComponent<PlayerBarBehaviours>().InitializePlayerPower(1, PlayerPosition.TOP, new List<Power.PowerID>(){ Power.PowerID.DRILL }, onPowerClick);
		PlayerBottomBar.GetComponent<PlayerBarBehaviours>().InitializePlayerPower(1, PlayerPosition.BOTTOM, new List<Power.PowerID>(){ Power.PowerID.DRILL }, onPowerClick);
	}

	private void onPowerClick(PlayerPosition player, Power.PowerID power)
	{
		HandTapCanvas2.SetActive (false);
		if (player == PlayerPosition.TOP) {
			// The side is swapped before activating, so the power hits the opponent: tapping the
			// bottom bar targets TOP.
			player = PlayerPosition.BOTTOM;
		} else {
			player = PlayerPosition.TOP;
		}
		PowerManager.Instance.ActivePower(player, power);
		isClickButtonPower = true;
		if (isEndAllListQuestion) {
			// If the lists already ended, the tutorial closes 2 s after the power is used.
			StartCoroutine ("waitToBackToMenu");
		}
	}
	IEnumerator waitToBackToMenu()
	{
		yield return new WaitForSeconds (2f);
		backToMenu ();
		
	}
	IEnumerator waitToShowHandPower()
	{
		yield return new WaitForSeconds (0.5f);
		HandTapCanvas2.SetActive (true);
		// The hand is placed at a fixed world position after a 0.5 s delay.
		HandTapCanvas2.transform.position = new Vector3 (-4.25f,-8.77F,0);
	}

	private void alphaObj(GameObject obj)
	{
		obj.SetActive (true);
		CanvasGroup g = obj.GetComponent<CanvasGroup> ();
		g.alpha = 0;
		LeanTween.alphaCanvas (g, 1, 1);
	}
	private void showScoreDemo()
	{
		PlayerTopBar.SetActive (true);
		PlayerBottomBar.SetActive (true);
		PlayerTopBar.GetComponent<PlayerBarBehaviours> ().SetName ("COM");
		PlayerBottomBar.GetComponent <PlayerBarBehaviours>().SetName ("PLAYER");

	}
	private void setScoreDemo(PlayerPosition pos)
	{
		int step = 20;
		if (pos == PlayerPosition.TOP) {
			PlayerTopBar.GetComponent<PlayerBarBehaviours> ().UpdateScore (step);
		} else {
			PlayerBottomBar.GetComponent<PlayerBarBehaviours> ().UpdateScore (step);
		}
	}
	private void removeList()
	{
		// Destroys every tracked player object and empties the list so no stale references remain.
		for (int i = 0; i < listTutorialOneComponent.Count; i++) {
			Destroy (listTutorialOneComponent [i]);
		}
		listTutorialOneComponent.Clear ();
	}
}
