/*
 * Runs the guess-the-country word question on screen. StartAQuestion shows the country's flag,
 * sets up the scrolling picture from the set's time and scroll settings, creates letter buttons in
 * the shuffled grid, and prepares input cells for the country name. Each click is handled by the
 * base tentacle. Once all cells are filled, the letters are compared position by position with
 * CellValues, which leads to OnCorrect or OnWrong. Time and click count are both averaged over the
 * number of letters for scoring.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Frontend{
	public class GWCTentacle: GuessWordTentacle {
		[SerializeField] public CountryPackage CountryData;

		[SerializeField] public Image FlagImage;

		protected List<GWCSet> DataPool;
		protected GWCSet currentSet;

		public override void Start()
		{
			base.Start ();
			GWCRouter.Instance.TentacleReady ();
		}

		public override void SetDataPool (object data)
		{
			base.SetDataPool (data);
			// This must run before StartAQuestion, which indexes DataPool.
			DataPool = (List<GWCSet>) data;
		}

		public override void StartAQuestion(int questionIndex)
		{
			base.StartAQuestion (questionIndex);

			currentSet = DataPool [questionIndex];

			// The flag object is switched on before its sprite is set.
			FlagImage.gameObject.SetActive (true);
			FlagImage.sprite = GetCountry (currentSet.CountryName).FlagImage;

			GWTVBehaviour.SetupTv (currentSet.Time, currentSet.GWConfigVar);

			ButtonContainer.CreateButtons (currentSet.RowColumn.Row, currentSet.RowColumn.Column, 
				currentSet.CellValues.Count, currentSet.ShuffledList);
			// The input cells get the raw country name, which may include spaces, whereas
			// CellValues have spaces removed.
			InputCellContainer.SetUp (currentSet.CountryName);

			for (int i = 0; i < ButtonContainer.Buttons.Count; i++) {
				ButtonContainer.Buttons [i].GetComponent<ChangeTextComponent>().SetText (currentSet.CellValues [i].ToString());

				// A per-iteration copy lets each listener report its own button.
				int index = i;
				ButtonContainer.Buttons [i].GetComponent<Button> ().onClick.AddListener (() => OnButtonClick (index));
			}
		}

		public override void OnButtonClick (int buttonIndex)
		{
			// Clicks outside an active question do nothing.
			if(QuestionIsActive == false)
			{return;}

			base.OnButtonClick (buttonIndex);

			AfterFlyCellArrive ();
		}


		private void AfterFlyCellArrive()
		{
			// The answer is judged only after all cells are filled, when the input index reaches
			// the letter count.
			if (inputCellIndex >= currentSet.CellValues.Count) {
				if (CheckIsCorrect ()) {
					OnCorrect ();
				} else {
					OnWrong ();
				}
			}
		}

		private bool CheckIsCorrect()
		{
			// Letters must match in order. The first mismatch returns false.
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

		/// <summary>
		/// Looks up a country by exact name. An unknown name returns a new Country, so FlagImage
		/// then comes from that default object.
		/// </summary>
		protected Country GetCountry(string countryName)
		{
			foreach (Country country in CountryData.Countries) {
				if (country.Name == countryName) {
					return country;
				}
			}

			return new Country ();
		}

		protected override Vector2 GetButtonTransform (int index)
		{
			return ButtonContainer.Buttons [index].transform.position;
		}

		protected override float CalculateScoreTime ()
		{	
			float curTime = Time.realtimeSinceStartup;
			// Average seconds per letter, for example 12 seconds over 6 letters gives 2.
			float scoreTime = (curTime - startQuestionTime) / currentSet.CellValues.Count;

			return scoreTime;
		}

		protected override int CalculateAccuracyNumber ()
		{
			// Clicks per letter, rounded up, for example 8 clicks on 6 letters gives 2.
			int ret = (int)Mathf.Ceil ((float)clickCounter / (float)currentSet.CellValues.Count);
			return ret;
		}
	}
}
