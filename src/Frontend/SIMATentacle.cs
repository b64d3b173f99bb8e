/*
 * Front end for the odd/even round. Each question fills a queue with the set's values, makes two
 * buttons (0 odd, 1 even) and works through the values one subquestion at a time. A click is
 * checked against IsEvenNumber for the current subquestion. A correct click moves the dequeued box
 * onto the robot and advances the index; after the feedback, the next subquestion starts or the
 * question ends. A wrong click puts the robot in its wrong state, and the buttons are re-enabled
 * after the feedback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Frontend
{
	public class SIMATentacle : Tentacle
	{
		public NewButtonContainer ButtonContainer;
		private List<SIMASet> DataPool;
		private SIMASet currentSet;
		/// <summary>
		/// Position of the value being judged in Values and IsEvenNumber; it equals Values.Count
		/// once every value is answered.
		/// </summary>
		private int subquestionIndex;
		public QueueTextBehaviours Queue;
		public SIRobotBehaviours SIRobotBehaviours;

		#region Init
		public override void Start()
		{
			base.Start();
			SIMARouter.Instance.TentacleReady();
		}

		public override void SetDataPool(object data)
		{
			base.SetDataPool(data);
			DataPool = (List<SIMASet>)data;
		}

		public override void StartAQuestion(int questionIndex)
		{
			base.StartAQuestion(questionIndex);
			currentSet = DataPool[questionIndex];
			SIRobotBehaviours.ChangeState(SIRobotBehaviours.State.Default);
			Queue.Setup(Ulti.ListIntToListString(currentSet.Values));
			ButtonContainer.CreateButtons(currentSet.RowColumn.Row, currentSet.RowColumn.Column, 2, currentSet.ShuffledList);
			ButtonContainer.Buttons[1].GetComponent<ChangeTextComponent>().SetText("even\nnumber");
			ButtonContainer.Buttons[0].GetComponent<ChangeTextComponent>().SetText("odd\nnumber");
			for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
			{
				// A copy made on each pass, because a lambda that captured i would see the loop's
				// final value.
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
			// Lets other components on this object react to each subquestion; if none handles it,
			// that is not an error.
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
			bool isEvenNumberValue = false;
			if (buttonIndex == 1)
			{
				isEvenNumberValue = true;
			}
			if (currentSet.IsEvenNumber[subquestionIndex] == isEvenNumberValue)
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
			base.OnCorrect();
			GreatText.transform.position = button.transform.position;
			GreatText.SetActive(true);
			GameObject box = Queue.Dequeue();
			if (box != null)
			{
				SIRobotBehaviours.AddBox(box);
				box.GetComponent<ChangeOrderLayer>().ChangeOrder(12);
				SIRobotBehaviours.ChangeState(SIRobotBehaviours.State.Correct);
			}

			subquestionIndex++;
			// Only hides the buttons here; the question ends in OnAfterCorrectAquestion, once the
			// correct feedback is over.
			if (subquestionIndex >= currentSet.Values.Count)
			{
				HideButtons();
			}
		}

		public override void OnWrong(GameObject button)
		{
			base.OnWrong(button);
			SIRobotBehaviours.ChangeState(SIRobotBehaviours.State.Wrong);
			Queue.WrongResponse();
		}

		public override void OnAfterCorrectAquestion()
		{
			base.OnAfterCorrectAquestion();
			if (subquestionIndex >= currentSet.Values.Count)
			{
				EndAQuestion();
			}
			else
			{
				StartSubquestion();
			}
		}

		public override void OnAfterWrongAquestion(GameObject button)
		{
			base.OnAfterWrongAquestion();
			EnableButtons();
		}
		#endregion
		public override void ShowResult(EndQuestionData data)
		{
			base.ShowResult(data);
			HideButtons();
			Queue.RemoveAll();
			// The winner's robot shows its win state and the other robot its lose state.
			if (data.PlayerPosition == Player)
			{
				SIRobotBehaviours.ChangeState(SIRobotBehaviours.State.Win);
				ResultBoard.GetComponent<ResultBoard>().EndSet(Player, true);
			}
			else
			{
				SIRobotBehaviours.ChangeState(SIRobotBehaviours.State.Lose);
				ResultBoard.GetComponent<ResultBoard>().EndSet(Player, false);
			}
		}
		protected override Vector2 GetButtonTransform(int index)
		{
			return (Vector2)ButtonContainer.Buttons[index].transform.position;
		}
	}
}
