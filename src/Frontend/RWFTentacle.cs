/*
 * Player-side view of the flag round: each set shows five country names, each with a flag image
 * that may or may not belong to that country. The player answers True or False. An answer that
 * matches IsCorrect spawns a ball, fills a tracker and advances, and the fifth right answer ends
 * the question. Wrong answers are handled by the base class alone.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Frontend {
	public class RWFTentacle : Tentacle {

		public CountryPackage CountryPackage;
		public QuestionTracker[] Trackers;
		public Image FlagImage;
		public Text CountryName;
		public GameObject TrueButton;
		public GameObject FalseButton;
		private List<RWFSet> DataPool;

		private RWFSet currentSet;
		private RWFSubSet subSet;
		private int subquestionIndex;
		private float startSubQuestionTime;

		public RWFTentacle () {}

		public override void Start () {
			base.Start ();
			RWFRouter.Instance.TentacleReady ();
			// Index 0 is False and 1 is True, the same mapping OnButtonClick and
			// GetButtonTransform use.
			FalseButton.GetComponent<Button> ().onClick.AddListener(()=>OnButtonClick(0));
			TrueButton.GetComponent<Button> ().onClick.AddListener(()=>OnButtonClick(1));

		}

		public override void SetDataPool (object data) {
			base.SetDataPool (data);
			DataPool= (List<RWFSet>)data;
		}

		public override void StartAQuestion(int questionIndex) {
			base.StartAQuestion (questionIndex);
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
			CountryName.text=subSet.CountryName;
			// The flag is looked up by FlagName, which differs from CountryName when the pairing
			// is false.
			FlagImage.sprite=CountryPackage.GetCountryByName(subSet.FlagName).FlagImage;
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
			
			if (subSet.IsCorrect==option) {
				OnCorrect(button);
			}
			else {
				OnWrong(button);
			}
		}

		public override void OnCorrect (GameObject button) {
			base.OnCorrect (button);
			GameBody.Instance.CreateABall(Player,0.5f);
			Trackers[subquestionIndex].Fill();
			subquestionIndex++;
			if (subquestionIndex>=currentSet.SetValues.Count) {
				EndAQuestion();
			}
			else {
				StartSubquestion();
			}
		}

		public override void OnAfterCorrectAquestion (GameObject button) {
			base.OnAfterCorrectAquestion (button);
			button.GetComponent<ButtonResponseComponent>().ResetButton();
		}

		public override void ShowResult (EndQuestionData data) {
			base.ShowResult (data);
			if (data.PlayerPosition==Player) {
				ResultBoard.GetComponent<ResultBoard>().EndSet(Player,true);
			}
			else {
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
			// Timed from the start of the current pairing, not the whole set.
			float endQuestionTime=Time.realtimeSinceStartup;
			return endQuestionTime-startSubQuestionTime;
		}


	}
}
