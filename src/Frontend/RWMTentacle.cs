/*
 * Player-side view of the math true-or-false round. Each set holds five CheckMath equations, and
 * StartSubquestion shows each one as a main text plus a description built from the equation's
 * parts. The player judges it with True or False. A press matching IsCorrect lights the bulbs,
 * fills a tracker and advances, while a wrong press only changes the lights. After the fifth
 * equation EndAQuestion runs, and ShowResult then shows a win or a loss.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Frontend {
	public class RWMTentacle : Tentacle {

		public QuestionTracker[] Trackers;
		public GameShowBody GameShowBody;
		public Text MainText;
		public Text TextDescription;
		public LightBulbsController LightBulbsController;
		public GameObject TrueButton;
		public GameObject FalseButton;
		private List<RWMSet> DataPool;

		private RWMSet currentSet;
		private CheckMathData subSet;
		private int subquestionIndex;
		private float startSubQuestionTime;

		public RWMTentacle () {}

		public override void Start () {
			base.Start ();
			RWMRouter.Instance.TentacleReady ();
			// Index 0 is False and 1 is True, matching OnButtonClick and GetButtonTransform.
			FalseButton.GetComponent<Button> ().onClick.AddListener(()=>OnButtonClick(0));
			TrueButton.GetComponent<Button> ().onClick.AddListener(()=>OnButtonClick(1));
		}

		public override void SetDataPool (object data) {
			base.SetDataPool (data);
			// The object must be a List<RWMSet>, or the cast throws.
			DataPool= (List<RWMSet>)data;
		}

		public override void StartAQuestion(int questionIndex) {
			base.StartAQuestion (questionIndex);
			GameShowBody.ChangeState(GameShowBody.State.None);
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
			startSubQuestionTime=Time.realtimeSinceStartup;
			clickCounter=0;
			subSet=currentSet.SetValues[subquestionIndex];
			MainText.text=subSet._MSequation.GetMainText();
			// The six text parts are joined in this order with no separators, so any spacing must
			// come from the parts themselves.
			TextDescription.text=subSet._MSequation.GetFirstVariableValueText()+
				subSet._MSequation.GetOperatorValue1Text()+subSet._MSequation.GetOperatorValue2Text()+
					subSet._MSequation.GetSecondVariableValueText()+subSet._MSequation.GetThirdVariableValueText()
					+subSet._MSequation.GetResultValueText();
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
			
			// For example, IsCorrect true and a press of True give option true, which counts as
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
			LightBulbsController.ChangeState (LightBulbsController.State.Correct);
			Trackers[subquestionIndex].Fill();
			subquestionIndex++;
			// With five equations, the index reaches 5, equals Count and ends the question.
			if (subquestionIndex>=currentSet.SetValues.Count) {
				EndAQuestion();
			}
			else {
				StartSubquestion();
			}
		}

		public override void OnWrong (GameObject button) {
			base.OnWrong (button);
			LightBulbsController.ChangeState (LightBulbsController.State.Wrong);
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
			// Covers only the current equation, timed from StartSubquestion.
			float endQuestionTime=Time.realtimeSinceStartup;
			return endQuestionTime-startSubQuestionTime;
		}


	}
}
