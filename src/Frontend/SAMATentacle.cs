/*
 * Front end for the SAMA number questions. It receives the sets, shows "Which number is the" with
 * the set's question word, and plays each subset as a grid of number buttons. ListAnswers decides
 * whether a click is correct. A correct click spawns a ball and advances to the next subset, or
 * the question ends after the last one. Each subset start is broadcast with SendMessage, which is
 * how the bot learns it should answer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Frontend
{
    public class SAMATentacle : Tentacle
    {
        public Text QuestionText;
        public NewButtonContainer ButtonContainer;

        /// <summary>
        /// This is set by SetDataPool and must be filled before StartAQuestion.
        /// </summary>
        protected List<SAMASet> DataPool;
        protected SAMASet currentSet;

        private int subquestionIndex;

        public override void Start()
        {
            base.Start();
            SAMARouter.Instance.TentacleReady();
        }

        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            DataPool = (List<SAMASet>)data;
        }

        public override void StartAQuestion(int questionIndex)
        {
            
            base.StartAQuestion(questionIndex);
            
            currentSet = DataPool[questionIndex];
            
            
            // The question word ("Largest", "Smallest" or "prime") is shown large and bold using
            // rich-text tags.
            QuestionText.text = "Which number is the\n" + "<size=60><b>" + currentSet.Question + "</b></size>";
            subquestionIndex = 0;
            StartSubquestion();
        }

        private void StartSubquestion()
        {
            SAMASubSet currentSubset = currentSet.SubSets[subquestionIndex];

            // The button count follows the subset's option count. Button i shows Options[i],
            // converted to text.
            ButtonContainer.CreateButtons(currentSubset.RowColumn.Row, currentSubset.RowColumn.Column, currentSubset.Options.Count, currentSubset.ShuffledList);
            for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
            {
                ButtonContainer.Buttons[i].GetComponent<ChangeTextComponent>().SetText(currentSubset.Options[i] +"");
                // Each listener captures its own copy of the index instead of the loop variable.
                int index = i;
                ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(() => OnButtonClick(index));
                
            }
            //Fire the event that allows Bot to execute
            SendMessage("OnStartASubQuestion", subquestionIndex, SendMessageOptions.DontRequireReceiver);
        }

        public override void OnButtonClick(int buttonIndex)
        {
            // Clicks outside an active question do nothing.
            if (!QuestionIsActive) return;
            
            base.OnButtonClick(buttonIndex);
            GameObject buttonObject = ButtonContainer.Buttons[buttonIndex];

            if (currentSet.SubSets[subquestionIndex].ListAnswers[buttonIndex])
            {
                OnCorrect(buttonObject);
            }
            else
            {
                OnWrong(buttonObject);
            }
        }

        public override void OnCorrect(GameObject button)
        {
            base.OnCorrect(button);

            GameBody.Instance.CreateABall(Player, 1f);

            // Incrementing here lets OnAfterCorrectAquestion decide between ending and moving on.
            subquestionIndex++;
        }

        public override void OnAfterCorrectAquestion(GameObject button)
        {
            base.OnAfterCorrectAquestion(button);
            Destroy(button);
            // After the last subset, the index equals SubSets.Count and the question ends.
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
            // Reports a win to the result board only when the end data names this player.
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
            // Indexes past the last button map to the first button's position.
            if (index >= ButtonContainer.Buttons.Count)
            {
                return ButtonContainer.Buttons[0].transform.position;
            }
            else
            {
                return ButtonContainer.Buttons[index].transform.position;
            }
        }
    }
}
