/*
 * Front end of a guess-word mode with a hint. For each question it shows the set's hint, lays out
 * one button per cell value and prepares input cells for the complete string. Each button is wired
 * to OnButtonClick with its own index. After every accepted click it checks whether inputCellIndex
 * has reached the number of cell values. When it has, the picked characters are compared in order
 * with the cell values, which decides between OnCorrect and OnWrong.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using DG.Tweening;
using System;
using System.Linq;
namespace Frontend
{
    public class GWCBTentacle : GuessWordTentacle
    {
        public ChangeTextComponent HintText;
        protected List<GWCBSet> DataPool;

        protected GWCBSet currentSet;
        public override void Start()
        {
            base.Start();
            GWCBRouter.Instance.TentacleReady();
        }

        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            DataPool = (List<GWCBSet>)data;
        }
        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);
            currentSet = DataPool[questionIndex];
            HintText.SetText(currentSet.Hint);
            ButtonContainer.CreateButtons(currentSet.RowColumn.Row, currentSet.RowColumn.Column,
                currentSet.CellValues.Count, currentSet.ShuffledList);
            InputCellContainer.SetUp(currentSet.CompleteString);
            for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
            {
                ButtonContainer.Buttons[i].GetComponent<ChangeTextComponent>().SetText(currentSet.CellValues[i].ToString());
                // The loop variable is copied so that each listener captures its own index and not
                // the shared loop counter.
                var index = i;
                ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(
                    () =>
                    {
                        OnButtonClick(index);
                    }
                );
            }

        }
        public override void OnButtonClick(int buttonIndex)
        {
            if (!QuestionIsActive)
            {
                return;
            }
            base.OnButtonClick(buttonIndex);
            AfterFlyCellArrive();
        }

        private void AfterFlyCellArrive()
        {
            // Nothing is judged until the input index reaches the cell count; e.g. with 5 cell
            // values, the answer stays pending until inputCellIndex is 5.
            if (inputCellIndex >= currentSet.CellValues.Count)
            {
                if (CheckIsCorrect())
                {
                    OnCorrect();
                }
                else
                {
                    OnWrong();
                }
            }
        }
        private bool CheckIsCorrect()
        {
            for (int i = 0; i < currentSet.CellValues.Count; i++)
            {
                // The comparison is by position, so the right letters in a different order count
                // as wrong.
                if (selectedChar[i] != currentSet.CellValues[i])
                {
                    return false;
                }

            }
            return true;
        }
        protected override string GetValueFromButton(int buttonIndex)
        {
            return currentSet.CellValues[buttonIndex].ToString();
        }
        protected override Vector2 GetButtonTransform(int index)
        {
            return ButtonContainer.Buttons[index].transform.position;
        }
    }
}
