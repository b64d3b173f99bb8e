/*
 * Front end for the above/below-average round. Each question fills the queue with the set's values
 * and labels button 0 "less than" and button 1 "more than" the set's average. It then asks about
 * one value per subquestion. A correct click spawns a ball for this player, dequeues the value and
 * moves straight on to the next subquestion or ends the question. A wrong click resets that button
 * after its feedback.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Frontend
{
	public class SIMBTentacle : Tentacle
	{
		public NewButtonContainer ButtonContainer;
		private List<SIMBSet> DataPool;
		private SIMBSet currentSet;
		private int subquestionIndex;
		public QueueTextBehaviours Queue;

		#region Init
		public override void Start()
		{
			base.Start();
			SIMBRouter.Instance.TentacleReady();
		}

		public override void SetDataPool(object data)
		{
			base.SetDataPool(data);
			DataPool = (List<SIMBSet>)data;
		}

		public override void StartAQuestion(int questionIndex)
		{
			base.StartAQuestion(questionIndex);
			currentSet = DataPool[questionIndex];

			Queue.Setup(Ulti.ListIntToListString(currentSet.Values));
			ButtonContainer.CreateButtons(currentSet.RowColumn.Row, currentSet.RowColumn.Column, 2, currentSet.ShuffledList);
			// Button indices matter: OnButtonClick and SIMBBot both treat 0 as below the average
			// and 1 as not below.
			ButtonContainer.Buttons[1].GetComponent<ChangeTextComponent>().SetText("more than\n" + currentSet.NumberAverage);
			ButtonContainer.Buttons[0].GetComponent<ChangeTextComponent>().SetText("less than\n" + currentSet.NumberAverage);
			for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
			{
				int index = i;
				ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(() =>
				{
					OnButtonClick(index);
				});
			}
			subquestionIndex = 0;
			StartSubquestion();
		}

		private void StartSubquestion()
		{
			// Notifies other components on this object, such as SIMBBot, of the new subquestion; a
			// missing receiver is ignored.
			SendMessage("OnStartASubQuestion", subquestionIndex, SendMessageOptions.DontRequireReceiver);
		}
		#endregion

		#region Feedback
		public override void OnButtonClick(int buttonIndex)
		{
			if (!QuestionIsActive)
				return;

			base.OnButtonClick(buttonIndex);
			GameObject button = ButtonContainer.Buttons[buttonIndex];
			if (buttonIndex == 0)
			{
				if (currentSet.IsLessThan[subquestionIndex] == true)
				{
					OnCorrect(button);
				}
				else
				{
					OnWrong(button);
				}
			}
			else {
				// Button 1 is right whenever the value is not below; values equal to the average
				// were already raised above it.
				if (currentSet.IsLessThan[subquestionIndex] == false)
				{
					OnCorrect(button);
				}
				else
				{
					OnWrong(button);
				}
			}
		}

		public override void OnCorrect(GameObject button)
		{
			base.OnCorrect();
			GameBody.Instance.CreateABall(Player, 0.5f);
			// The index moves before the check, so it reaches Values.Count just after the last
			// value.
			subquestionIndex++;
			Queue.Dequeue();
			if (subquestionIndex >= currentSet.Values.Count)
			{
				EndAQuestion();
			}
			else
			{
				StartSubquestion();
			}
		}

		public override void OnWrong(GameObject button)
		{
			base.OnWrong(button);
		}

		public override void OnAfterCorrectAquestion(GameObject button)
		{
			base.OnAfterCorrectAquestion(button);
		}

		public override void OnAfterWrongAquestion(GameObject button)
		{
			base.OnAfterWrongAquestion(button);
			button.GetComponent<ButtonResponseComponent>().ResetButton();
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
		protected override Vector2 GetButtonTransform(int index)
		{
			return (Vector2)ButtonContainer.Buttons[index].transform.position;
		}
	}
}
