/*
 * Runs an animal-type round: the question text names a type, and each subset fills a grid of
 * buttons with animal names. A click counts as correct when AnimalPackage.IsMathType accepts that
 * animal for the set's type. A correct answer spawns a ball for the player and advances the index.
 * After the correct-answer step, the clicked button is destroyed and the next subset starts, or
 * the question ends after the last one.
 */
using Backend;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine;

namespace Frontend
{
    public class SAAATentacle : Tentacle
    {

        public AnimalPackage AnimalPackage;
        public  Text QuestionText;
		public NewButtonContainer ButtonContainer;

        protected List<SAAASet> DataPool;
        protected SAAASet currentSet;
        /// <summary>
        /// Counts subsets in currentSet.SubSets; OnCorrect moves it forward.
        /// </summary>
        int subquestionIndex;

        // Use this for initialization
        public override void Start()
        {
            base.Start();
			SAAARouter.Instance.TentacleReady();
        }

        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            DataPool = (List<SAAASet>)data;
        }


        public override void StartAQuestion(int questionIndex)
        {
			base.StartAQuestion(questionIndex);
            currentSet = DataPool[questionIndex];

            QuestionText.text = "Which is a\n" + currentSet.AnimalType;


            subquestionIndex = 0;
            StartSubquestion();
        }

        void StartSubquestion()
        {
            var currentSubSet = currentSet.SubSets[subquestionIndex];
			// The container builds one button per option, placed on the subset's row-by-column
			// grid with its shuffled index list.
			ButtonContainer.CreateButtons(currentSubSet.RowColumn.Row,currentSubSet.RowColumn.Column, currentSubSet.Options.Count, currentSubSet.ShuffledList);
			for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
			 {
				// Button i shows Options[i], so button indices and option indices line up.
				ButtonContainer.Buttons[i].GetComponent<ChangeTextComponent>().SetText(currentSubSet.Options[i]);
				// The loop variable is copied so that each listener captures its own index rather
				// than the shared i.
				int index = i;
				ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(() => { OnButtonClick(index); });
			 }
			// Receivers on this GameObject are told which subset started, after its buttons exist.
			SendMessage("OnStartASubQuestion",subquestionIndex, SendMessageOptions.DontRequireReceiver);


          
        }


        public override void OnButtonClick(int buttonIndex)
        {
            if (!QuestionIsActive) return;
			base.OnButtonClick(buttonIndex); 
			GameObject button = ButtonContainer.Buttons[buttonIndex];
            
			var currentSubSet = currentSet.SubSets[subquestionIndex];
			// The clicked button's index picks the option, since buttons and options share
			// indices.
			var Animal = currentSubSet.Options[buttonIndex];

			if (AnimalPackage.IsMathType (Animal, currentSet.AnimalType)) {
				OnCorrect (button);
			} else {
				OnWrong (button);
			}


        }


        public override void OnCorrect(GameObject button)
        {
            base.OnCorrect(button);
			// Each correct pick creates one ball for this player through GameBody.
			GameBody.Instance.CreateABall(Player, 1);
			// The next subset is not shown here; OnAfterCorrectAquestion does that after the
			// correct-answer step.
			subquestionIndex++;
        }


        public override void OnAfterCorrectAquestion(GameObject button)
        {
            base.OnAfterCorrectAquestion(button);
            // The clicked button is removed before the next subset's buttons are created.
            Destroy(button);

			if (subquestionIndex >= currentSet.SubSets.Count)
            {
                EndAQuestion();
            }
            else
            {
                StartSubquestion();
            }
        }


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
			// An out-of-range index falls back to the first button's position.
			if (index < 0 || index >= ButtonContainer.Buttons.Count) return ButtonContainer.Buttons[0].transform.position;
			return ButtonContainer.Buttons[index].transform.position;
		}


    }
}
