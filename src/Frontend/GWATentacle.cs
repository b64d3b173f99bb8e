/*
 * Runs the guess-the-animal word question on screen. StartAQuestion shows the trivia hint, sets up
 * the scrolling picture with the set's time and scroll settings, builds letter buttons over the
 * shuffled grid, and prepares input cells for the answer. Each click goes through the base
 * tentacle and then checks whether every cell is filled, at which point the entered letters are
 * compared position by position with CellValues. Scoring divides elapsed time and click count by
 * the number of letters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Frontend{
	public class GWATentacle: GuessWordTentacle {
		[SerializeField] public ChangeTextComponent HintText;

		protected List<GWASet> DataPool;
		protected GWASet currentSet;

		public override void Start()
		{
			base.Start ();
			GWARouter.Instance.TentacleReady ();
		}

		public override void SetDataPool (object data)
		{
			base.SetDataPool (data);
			// SetDataPool must run before StartAQuestion, which indexes DataPool.
			DataPool = (List<GWASet>) data;
		}

		public override void StartAQuestion(int questionIndex)
		{
			base.StartAQuestion (questionIndex);

			currentSet = DataPool [questionIndex];

			HintText.SetText (currentSet.Hint);
			GWTVBehaviour.SetupTv (currentSet.Time, currentSet.GWConfigVar);

			ButtonContainer.CreateButtons (currentSet.RowColumn.Row, currentSet.RowColumn.Column, 
				currentSet.CellValues.Count, currentSet.ShuffledList);
			// Input cells are sized from CompleteString, which has no spaces and so matches the
			// number of letters.
			InputCellContainer.SetUp (currentSet.CompleteString);

			for (int i = 0; i < ButtonContainer.Buttons.Count; i++) {
				ButtonContainer.Buttons [i].GetComponent<ChangeTextComponent>().SetText (currentSet.CellValues [i].ToString());

				// Each listener gets its own copy of the index. A captured loop variable would be
				// shared by all of them.
				int index = i;
				ButtonContainer.Buttons [i].GetComponent<Button> ().onClick.AddListener (() => OnButtonClick (index));
			}
		}

		public override void OnButtonClick (int buttonIndex)
		{
			// Clicks after the question has ended are ignored.
			if(QuestionIsActive == false)
			{return;}

			base.OnButtonClick (buttonIndex);

			AfterFlyCellArrive ();
		}


		private void AfterFlyCellArrive()
		{
			// Judging happens only once the input index has reached the letter count, that is,
			// when all cells are filled.
			if (inputCellIndex >= currentSet.CellValues.Count) {
				if (CheckIsCorrect ()) {
					OnCorrect ();
				} else {
					OnWrong ();
				}
			}
		}

		/// <summary>
		/// Compares each selected character with the cell value at the same position. The first
		/// mismatch makes the answer wrong.
		/// </summary>
		private bool CheckIsCorrect()
		{
			for (int i = 0; i < currentSet.CellValues.Count; i++) {
				if (selectedChar [i] != currentSet.CellValues [i]) {
					return false;
				}
			}

			return true;
		}
			
		protected override string GetValueFromButton (int buttonIndex)
		{
			return currentSet.CellValues [buttonIndex].ToString ();
		}

		protected override Vector2 GetButtonTransform (int index)
		{
			return ButtonContainer.Buttons [index].transform.position;
		}
			
		protected override float CalculateScoreTime ()
		{	
			float curTime = Time.realtimeSinceStartup;
			// Seconds per letter, for example 14 seconds on a 7-letter answer gives 2.
			float scoreTime = (curTime - startQuestionTime) / currentSet.CellValues.Count;

			return scoreTime;
		}

		protected override int CalculateAccuracyNumber ()
		{
			// Clicks per letter, rounded up: 7 clicks on 7 letters gives 1, and 9 clicks gives 2.
			int ret = (int)Mathf.Ceil ((float)clickCounter / (float)currentSet.CellValues.Count);
			return ret;
		}
	}
}
