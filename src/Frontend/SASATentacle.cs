/*
 * Front end for the SASA "spot the colored shape" question. It receives the sets, shows "Spot the"
 * with the target's shape and color names, and plays each subset as a grid of image buttons. Each
 * button is tinted with its option's color. IsCorrects decides whether a click is correct. A
 * correct click spawns a ball and moves to the next subset, and after the fifth subset the
 * question ends. A SendMessage at each subset start lets the bot on this object respond.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Frontend
{
    public class SASATentacle : Tentacle
    {
        public ColorPack ColorConfigPack;
        public ShapePack ShapeConfigPackage;
        public Text QuestionText;
        public NewButtonContainer ButtonContainer;

        /// <summary>
        /// This is assigned by SetDataPool, which must come before StartAQuestion.
        /// </summary>
        protected List<SASASet> DataPool;
        protected SASASet currentSet;

        private int subquestionIndex;

        public override void Start()
        {
            base.Start();
            SASARouter.Instance.TentacleReady();
        }

        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            DataPool = (List<SASASet>)data;
        }

        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);

            currentSet = DataPool[questionIndex];
            
            // Rich-text tags enlarge and bold the target's shape and color names.
            QuestionText.text = "Spot the\n" +
                                "<size=60><b>" + currentSet.NameOfShape + " " + currentSet.ColorOfShape + "</b></size>";

            subquestionIndex = 0;
            StartSubquestion();
        }

        private void StartSubquestion()
        {
            SASASubSet currentSubset = currentSet.SubSets[subquestionIndex];

            // The options list has the target first, but the buttons take their grid cells from
            // ShuffledList, which is passed to CreateButtons.
            ButtonContainer.CreateButtons(currentSubset.RowColumn.Row, currentSubset.RowColumn.Column, currentSubset.Options.Count, currentSubset.ShuffledList);
            for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
            {
                // Button i shows the sprite and color of Options[i].
                ButtonContainer.Buttons[i].GetComponent<ChangeImageComponent>().SetImage(currentSubset.Options[i].Shape);
                ButtonContainer.Buttons[i].GetComponent<ChangeImageComponent>().SetColor(currentSubset.Options[i].Color);
                // The index is copied so each listener keeps its own value.
                int index = i;
                ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(() => OnButtonClick(index));
            }
            // Other components on this GameObject that have OnStartASubQuestion get the subset
            // index, and DontRequireReceiver avoids an error if there are none.
            SendMessage("OnStartASubQuestion", subquestionIndex, SendMessageOptions.DontRequireReceiver);
        }

        public override void OnButtonClick(int buttonIndex)
        {
            // Clicks are ignored unless a question is active.
            if (!QuestionIsActive) return;
            base.OnButtonClick(buttonIndex);
            GameObject buttonObject = ButtonContainer.Buttons[buttonIndex];
            SASASubSet currentSubset = currentSet.SubSets[subquestionIndex];

            if (currentSubset.IsCorrects[buttonIndex])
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

            // This is advanced before OnAfterCorrectAquestion checks it against the subset count.
            subquestionIndex++;
        }

        public override void OnAfterCorrectAquestion(GameObject button)
        {
            base.OnAfterCorrectAquestion(button);
            Destroy(button);
            // Once the index reaches SubSets.Count, the question ends instead of building another
            // grid.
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
            // Tells the result board whether this player is the one named in the end data.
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
            // An index past the last button uses the first button's position.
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
