/*
 * Player-side view of the animal true-or-false round. SetDataPool stores the shared set list, and
 * StartAQuestion resets the host and lights, picks a set by index and walks its statements one at
 * a time. A press counts as right when the chosen button matches the statement's IsCorrect. A
 * right answer fills a tracker and moves on, while a wrong one only changes the lights. After the
 * last statement EndAQuestion runs, and ShowResult later shows a win or a loss.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Frontend {
	public class RWATentacle : Tentacle {

		public QuestionTracker[] Trackers;
		public GameShowBody GameShowBody;
		public Text Name;
		public Text TextDescription;
		public LightBulbsController LightBulbsController;
		public GameObject TrueButton;
		public GameObject FalseButton;
		private List<RWASet> DataPool;

		private RWASet currentSet;
		private RWASubSet subSet;
		private int subquestionIndex;
		private float startSubQuestionTime;


		public RWATentacle () {}

		public override void Start () {
			base.Start ();
			RWARouter.Instance.TentacleReady ();
			// Index 0 is the False button and 1 the True button; OnButtonClick and
			// GetButtonTransform use the same mapping.
			FalseButton.GetComponent<Button> ().onClick.AddListener(()=>OnButtonClick(0));
			TrueButton.GetComponent<Button> ().onClick.AddListener(()=>OnButtonClick(1));
			
		}

		public override void SetDataPool (object data) {
			base.SetDataPool (data);
			// The object must be a List<RWASet>, or the cast throws.
			DataPool= (List<RWASet>)data;
		}

		public override void StartAQuestion(int questionIndex) {
			base.StartAQuestion (questionIndex);
			GameShowBody.ChangeState (GameShowBody.State.None);
			LightBulbsController.ChangeState (LightBulbsController.State.None);
			EnableButtons();
			// Indexes the pool directly, so questionIndex must be below its count.
			currentSet=DataPool[questionIndex];
			foreach (QuestionTracker qt in Trackers) {
				qt.SetSetTracker();
			}
			subquestionIndex=0;
			StartSubquestion();
		}

		private void StartSubquestion () {
			// Components on this GameObject with an OnStartASubQuestion method receive the index;
			// DontRequireReceiver means none has to exist.
			SendMessage("OnStartASubQuestion",subquestionIndex,SendMessageOptions.DontRequireReceiver);
			// Start time for CalculateScoreTime, which times one statement, not the whole set.
			startSubQuestionTime=Time.realtimeSinceStartup;
			clickCounter=0;
			subSet=currentSet.SetValues[subquestionIndex];
			Name.text=subSet.Question1;
			TextDescription.text=subSet.Question2;
		}

		public override void OnButtonClick (int buttonIndex) {
			if (!QuestionIsActive) {
				return;
			}
			base.OnButtonClick (buttonIndex);
			GameObject button;
			bool option=false;

			if (buttonIndex==0) {
				button=FalseButton;
			}
			else {
				button=TrueButton;
				option=true;
			}

			// For example, IsCorrect false and a press of False give option false, which counts as
			// correct.
			if (subSet.IsCorrect==option) {
				OnCorrect(button);
			}
			else {
				OnWrong(button);
			}
		}

		public override void OnCorrect (GameObject button) {
			base.OnCorrect (button);
			LightBulbsController.ChangeState(LightBulbsController.State.Correct);
			Trackers[subquestionIndex].Fill();
			subquestionIndex++;
			// With five statements, the index reaches 5, equals Count and ends the question.
			if (subquestionIndex>=currentSet.SetValues.Count) {
				EndAQuestion();
			}
			else {
				StartSubquestion();
			}
		}

		public override void OnWrong (GameObject button) {
			base.OnWrong (button);
			LightBulbsController.ChangeState(LightBulbsController.State.Wrong);
		}

		public override void OnAfterCorrectAquestion (GameObject button) {
			base.OnAfterCorrectAquestion (button);
			button.GetComponent<ButtonResponseComponent>().ResetButton();
		}

		public override void ShowResult (EndQuestionData data) {
			base.ShowResult (data);
			HideButtons();
			if (data.PlayerPosition==Player) {
				GameShowBody.ChangeState(GameShowBody.State.Happy);
				LightBulbsController.ChangeState(LightBulbsController.State.Win);
				ResultBoard.GetComponent<ResultBoard>().EndSet(Player,true);
			}
			else {
				GameShowBody.ChangeState(GameShowBody.State.Sad);
				LightBulbsController.ChangeState(LightBulbsController.State.None);
				ResultBoard.GetComponent<ResultBoard>().EndSet(Player,false);
			}
		}

		protected override Vector2 GetButtonTransform (int index) {
			if (index==0) {
				return FalseButton.transform.position;
			}
			return TrueButton.transform.position;
		}

		protected override float CalculateScoreTime () {
			float endQuestionTime=Time.realtimeSinceStartup;
			return endQuestionTime-startSubQuestionTime;
		}

	}
}
