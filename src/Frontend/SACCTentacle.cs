/*
 * Front end for the SACC continent question. It receives the list of sets, shows "Country in" plus
 * the continent name, and plays each subset in turn as a grid of text buttons. A correct click
 * spawns a ball and advances subquestionIndex. After the correct-answer step, the next subset is
 * built, or the question ends once all subsets are done. Each subset start is broadcast with
 * SendMessage so other components on this object can respond.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Frontend
{
    public class SACCTentacle : Tentacle
    {
        public Text QuestionText;
        public NewButtonContainer ButtonContainer;

        /// <summary>
        /// This is set by SetDataPool, which must run before StartAQuestion reads it.
        /// </summary>
        protected List<SACCSet> DataPool;
        protected SACCSet currentSet;

        private int subquestionIndex;

        public override void Start()
        {
            base.Start();
            SACCRouter.Instance.TentacleReady();
        }

        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            DataPool = (List<SACCSet>)data;
        }

        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);

            currentSet = DataPool[questionIndex];

            string continentName = "Country in\n";
            // Only "Americas" gets the article "the" before the name.
            if (currentSet.NameContinent == "Americas")
            {
                continentName = "Country in the\n";
            }
            
	        // Unity rich-text tags enlarge the continent name and make it bold.
	        QuestionText.text = continentName + "<size=60><b>" + currentSet.NameContinent + "</b></size>";
            subquestionIndex = 0;
            StartSubquestion();
        }

        private void StartSubquestion()
        {
            SACCSubSet currentSubset = currentSet.SubSets[subquestionIndex];

            // Buttons are created for this subset's option count. Button i shows Options[i] and is
            // judged by IsAnswerCorrect[i].
            ButtonContainer.CreateButtons(currentSubset.RowColumn.Row, currentSubset.RowColumn.Column, currentSubset.Options.Count, currentSubset.ShuffledList);
            for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
            {
                ButtonContainer.Buttons[i].GetComponent<ChangeTextComponent>().SetText(currentSubset.Options[i]);
                // The loop index is copied so each listener captures its own value rather than the
                // shared loop variable.
                int index = i;
                ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(() => OnButtonClick(index));
            }
            // This notifies every component on this GameObject that has OnStartASubQuestion.
            // DontRequireReceiver avoids an error when none exists.
            SendMessage("OnStartASubQuestion", subquestionIndex, SendMessageOptions.DontRequireReceiver);
        }

        public override void OnButtonClick(int buttonIndex)
        {
            // Clicks are ignored while no question is active.
            if (!QuestionIsActive) return;
            base.OnButtonClick(buttonIndex);
            GameObject buttonObject = ButtonContainer.Buttons[buttonIndex];
            SACCSubSet currentSubset = currentSet.SubSets[subquestionIndex];
            string optionValue = currentSubset.Options[buttonIndex];

            if (currentSubset.IsAnswerCorrect[buttonIndex])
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
            // The index is advanced here, before OnAfterCorrectAquestion checks whether the
            // subsets are exhausted.
            subquestionIndex++;
        }

        public override void OnAfterCorrectAquestion(GameObject button)
        {
            base.OnAfterCorrectAquestion(button);
            Destroy(button);
            // With 5 subsets, the fifth correct click brings the index to 5 and ends the question.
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
            // The result board is told whether this tentacle's player is the one recorded in the
            // end data.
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
