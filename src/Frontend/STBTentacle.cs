/*
 * Front end for the sorting round. Buttons are labelled with the set's values in list order, and
 * the player must tap them from smallest to largest. A tap is correct when its value equals
 * SortedValue at the current step. Each correct tap spawns a ball, advances the step and destroys
 * the button after feedback, and the question ends after the last value.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Frontend
{
	public class STBTentacle : Tentacle
	{
		public NewButtonContainer ButtonContainer;
		private List<STBSet> DataPool;
		private STBSet currentSet;
		/// <summary>
		/// Number of values tapped so far, which is also the index of the next expected value in
		/// SortedValue.
		/// </summary>
		private int subquestionIndex;
		public override void Start()
		{
			base.Start();
			STBRouter.Instance.TentacleReady();
		}

		public override void SetDataPool(object data)
		{
			base.SetDataPool(data);
			DataPool = (List<STBSet>)data;
		}

		public override void StartAQuestion(int index)
		{
			base.StartAQuestion(index);
			currentSet = DataPool[index];
			ButtonContainer.CreateButtons(currentSet.RowColumn.Row, currentSet.RowColumn.Column, currentSet.Values.Count
				, currentSet.ShuffledList);
			for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
			{
				ButtonContainer.Buttons[i].GetComponent<ChangeTextComponent>().SetText(currentSet.Values[i].ToString());
				// Copied so each listener keeps its own button index instead of the loop's last
				// value.
				int indexNumber = i;
				ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(() =>
				{
					OnButtonClick(indexNumber);
				});
			}
            subquestionIndex = 0;
		}

        #region Feedback
        public override void OnButtonClick(int buttonIndex)
        {
            if (!QuestionIsActive)
                return;

            base.OnButtonClick(buttonIndex);
            GameObject button = ButtonContainer.Buttons[buttonIndex];
            // Buttons are indexed like Values, so the tapped button's value is compared with the
            // next smallest value.
            if (currentSet.Values[buttonIndex] == currentSet.SortedValue[subquestionIndex])
            {
                OnCorrect(button);
            }
            else
            {
                OnWrong(button);
            }
        }

		public override void OnCorrect(GameObject button)
        {
			base.OnCorrect(button);
			GameBody.Instance.CreateABall(Player, 0.5f);
			subquestionIndex++;
			if (subquestionIndex >= currentSet.Values.Count)
			{
				EndAQuestion();
			}
        }

        public override void OnWrong(GameObject button)
        {
            base.OnWrong(button);
        }

        public override void OnAfterCorrectAquestion(GameObject button)
        {
            base.OnAfterCorrectAquestion(button);
			Destroy(button);
        }

        #endregion
        
        public override void ShowResult(EndQuestionData data)
        {
            base.ShowResult(data);
            if (data.PlayerPosition == Player)
            {
                ResultBoard.GetComponent<ResultBoard>().EndSet(Player, true);
            }
            else
            {
                ResultBoard.GetComponent<ResultBoard>().EndSet(Player, false);
                
            }
        }
	}
}
