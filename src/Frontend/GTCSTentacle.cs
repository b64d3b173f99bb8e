/*
 * Runs one player's side of a shape code question. StartAQuestion makes a button for each coloured
 * shape option and shows one slot per code entry. Each press fills the focused slot, hides that
 * button and moves the focus on. After the last slot, CheckCode compares the guess with the code
 * position by position. A full match scores a ball and ends the question. A miss marks the slots
 * and resets the attempt after one second.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Text = UnityEngine.UI.Text;
using Button = UnityEngine.UI.Button;

namespace Frontend
{
    public class GTCSTentacle : Tentacle
    {
        public ColorPack ColorPack;
        public ShapePack ShapePack;
        public NewButtonContainer ButtonContainer;

        public GTCSBombSlot[] BombSlots;
        public EndSetBomb EndSetBomb;

        private List<GTCSSet> DataPool;
        private GTCSSet currentSet;
        private int subquestionIndex;
        
        /// <summary>
        /// Guesses in slot order for the current attempt. Cleared on each new question and on each
        /// reset.
        /// </summary>
        private List<ColorShapeSimple> GuessedCode = new List<ColorShapeSimple>();

        public override void Start()
        {
            base.Start();
            GTCSRouter.Instance.TentacleReady();
        }

        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            // The cast requires the pool to be a List<GTCSSet>, and each question index selects
            // one of its sets.
            DataPool = (List<GTCSSet>)data;
        }

        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);
            EndSetBomb.gameObject.SetActive(false);
            GuessedCode.Clear();
            currentSet = DataPool[questionIndex];
            //Create Buttons
            ButtonContainer.CreateButtons(currentSet.RowColumn.Row,currentSet.RowColumn.Column, currentSet.ColorShapeOptions.Count, currentSet.ShuffledList);
            // Button i shows ColorShapeOptions[i], and i is the index OnButtonClick receives.
            for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
            {
                ColorShapeCore q = GetColorShape(currentSet.ColorShapeOptions[i]);
                ChangeImageComponent c = ButtonContainer.Buttons[i].GetComponent<ChangeImageComponent>();
                c.SetColor(q.Color);
                c.SetImage(q.Shape);
                
                int index = i;
                ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(() => OnButtonClick(index));
            }

            //Init Slots
            for (int i = 0; i < BombSlots.Length; i++)
            {
                // All slots are hidden first and then only the first ColorShapeCodes.Count are
                // shown. BombSlots must therefore hold at least that many.
                BombSlots[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < currentSet.ColorShapeCodes.Count; i++)
            {
                BombSlots[i].gameObject.SetActive(true);
                BombSlots[i].Init();
            }

            subquestionIndex = 0;
            BombSlots[subquestionIndex].SetFocus();
        }

        public override void OnButtonClick(int buttonIndex)
        {
            if (!QuestionIsActive) return;
            base.OnButtonClick(buttonIndex);
            ColorShapeCore p = GetColorShape(currentSet.ColorShapeOptions[buttonIndex]);
            BombSlots[subquestionIndex].SetValue(p);
            GuessedCode.Add(currentSet.ColorShapeOptions[buttonIndex]);

            GameObject target = ButtonContainer.Buttons[buttonIndex];
            BombSlots[subquestionIndex].RemoveFocus();
            // Hiding the pressed button keeps one option from filling two slots in the same
            // attempt.
            target.SetActive(false);

            // With three code entries, presses at slots 0 and 1 move the focus on, and the press
            // at slot 2 triggers the check.
            if (subquestionIndex >= currentSet.ColorShapeCodes.Count - 1)
            {
                if (CheckCode())
                {
                    OnCorrect();
                }
                else
                {
                    // The one-second delay leaves the wrong and correct marks visible before
                    // ResetCode clears them.
                    Invoke(nameof(ResetCode), 1f);
                }
            }
            else
            {
                subquestionIndex++;
                BombSlots[subquestionIndex].SetFocus();
            }
        }

        void ResetCode()
        {
            GuessedCode.Clear();
            subquestionIndex = 0;
            // Brings back the buttons hidden by presses and disabled by CheckCode, then resets
            // every slot, active or not.
            EnableButtons();
            foreach (GTCSBombSlot target in BombSlots)
            {
                target.Reset();
            }
            BombSlots[subquestionIndex].SetFocus();
        }

        bool CheckCode()
        {
            // Buttons are disabled before comparing, so no press lands during the delay before
            // ResetCode.
            DisableButtons();
            //TURN OFF ALL THE BUTTON

            bool result = true;
            if (GuessedCode.Count != currentSet.ColorShapeCodes.Count) return false;

            for (int i = 0; i < currentSet.ColorShapeCodes.Count; i++)
            {
                ColorShapeCore q = GetColorShape(currentSet.ColorShapeCodes[i]);

                // A slot matches only when both the colour id and the shape id equal the code's
                // entry at the same position.
                if (GuessedCode[i].ColorId != currentSet.ColorShapeCodes[i].ColorId||GuessedCode[i].ShapeId !=currentSet.ColorShapeCodes[i].ShapeId)
                {
                    BombSlots[i].SetWrong();
                    result = false;
                }
                else
                {
                    BombSlots[i].SetCorrect();
                }
            }
            return result;
        }

        public override void OnCorrect()
        {
            base.OnCorrect();
            GameBody.Instance.CreateABall(Player,1f);
            EndAQuestion();
        }

        public override void ShowResult(EndQuestionData data)
        {
            base.ShowResult(data);
            EndSetBomb.gameObject.SetActive(true);

            // The result board and bomb show a win only for the player whose position matches
            // data.PlayerPosition.
            if (data.PlayerPosition == Player)
            {
                ResultBoard.GetComponent<ResultBoard>().EndSet(Player, true);
                EndSetBomb.SetWin();
            }
            else
            {
                ResultBoard.GetComponent<ResultBoard>().EndSet(Player, false);
                EndSetBomb.SetLose();
            }
        }

        public ColorShapeCore GetColorShape(ColorShapeSimple colorShapeSimple)
        {
            var result = new ColorShapeCore();

            var colorVar = new ColorVariable();
            // The last matching entry wins. With no match, the fresh ColorVariable and
            // ShapeVariable supply the colour and the sprite.
            foreach (var cv in ColorPack.ColorValues)
            {
                if (cv.ColorId == colorShapeSimple.ColorId)
                {
                    colorVar = cv;
                }
            }
            result.Color = colorVar.Color;
            var shapeVar = new ShapeVariable();
            foreach (var sv in ShapePack.ShapeVariables)
            {
                if (sv.ShapeId == colorShapeSimple.ShapeId)
                {
                    shapeVar = sv;
                }
            }
            result.Shape = shapeVar.Shape;
            return result;
        }

        protected override float CalculateScoreTime()
        {
            float endTime = Time.realtimeSinceStartup;
            // Time per code entry. 6 seconds for a three-entry code gives 2.
            float time = (endTime - startQuestionTime)/currentSet.ColorShapeCodes.Count;
            return time;
        }

        protected override int CalculateAccuracyNumber()
        {
            // Clicks per code entry, rounded up. 7 clicks on a three-entry code gives ceil(2.33) =
            // 3.
            int value = Mathf.CeilToInt((float)clickCounter/(float)currentSet.ColorShapeCodes.Count);
            return value;
        }
    }
}
