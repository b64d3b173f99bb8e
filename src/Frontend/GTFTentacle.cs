/*
 * Shows a flag-choice question: it lays out one button per answer in the set's shuffled grid,
 * gives each button the flag of its answer country, and displays the country name being asked for.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Frontend{
	public class GTFTentacle: CountryTentacle{
		[SerializeField] public Text Country;

        public override void StartAQuestion (int questionIndex)
		{
			base.StartAQuestion (questionIndex);

			// currentSet, DataPool and GetCountry come from the base tentacle. DataPool must have
			// been set before a question starts.
			currentSet = DataPool [questionIndex];

			ButtonContainer.CreateButtons (currentSet.RowColumn.Row, currentSet.RowColumn.Column, 
				currentSet.Answers.Count, currentSet.ShuffledList);

			for (int i = 0; i < ButtonContainer.Buttons.Count; i++) {
				// Button i is paired with Answers[i], so the loop relies on the button list
				// matching the answers.
				Country choiceCountry = GetCountry (currentSet.Answers [i]);
				ButtonContainer.Buttons [i].GetComponent<ChangeImageComponent>().SetImage(choiceCountry.FlagImage);

				// A copy of i is captured so each listener passes its own button index. A captured
				// loop variable would be shared by all listeners.
				int index = i;
				ButtonContainer.Buttons [i].GetComponent<Button> ().onClick.AddListener (() => OnButtonClick (index));
			}
			this.Country.text = currentSet.CountryName;
		}

	}
}
