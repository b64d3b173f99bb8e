/*
 * Runs one player's side of a digit code question. Each button shows one option digit. A press
 * writes that digit into the focused slot, hides the button and moves the focus on. The last slot
 * triggers CheckCode. A full positional match scores a ball and ends the question. Otherwise the
 * slots are marked and the attempt resets after one second.
 */
using UnityEngine;
using System.Collections.Generic;
using Text = UnityEngine.UI.Text;
using Button = UnityEngine.UI.Button;

namespace Frontend
{
    public class GTCTentacle : Tentacle
    {
        public NewButtonContainer ButtonContainer;

        public GTCBombSlot[] BombSlots;
        public EndSetBomb EndSetBomb;
        /// <summary>
        /// Digits guessed so far, in slot order. Cleared on each new question and on each reset.
        /// </summary>
        private List<int> GuessedCode = new List<int>();

        private List<GTCSet> DataPool;
        private GTCSet currentSet;

        int subquestionIndex;

        public override void Start()
        {
            base.Start();
            GTCRouter.Instance.TentacleReady();
        }

        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            // The cast requires the pool to be a List<GTCSet>.
            DataPool = (List<GTCSet>)data;
        }

        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);
            EndSetBomb.gameObject.SetActive(false);

            GuessedCode.Clear();
            
            currentSet = DataPool[questionIndex];

            //Create Buttons
            ButtonContainer.CreateButtons(currentSet.RowColumn.Row,currentSet.RowColumn.Column, currentSet.Options.Count,currentSet.ShuffledList);
            for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
            {
                // Button i shows Options[i], matching the index its listener passes to
                // OnButtonClick.
                ButtonContainer.Buttons[i].GetComponent<ChangeTextComponent>().SetText(currentSet.Options[i].ToString());
                int index = i;
                ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(() => OnButtonClick(index));
            }

            //Init Slots
            for (int i = 0; i < BombSlots.Length; i++)
            {
                // Hides all slots, then shows one per code digit, so BombSlots needs at least
                // Codes.Count entries.
                BombSlots[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < currentSet.Codes.Count; i++)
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
            BombSlots[subquestionIndex].SetValue(currentSet.Options[buttonIndex]);
            GuessedCode.Add(currentSet.Options[buttonIndex]);
            GameObject target = ButtonContainer.Buttons[buttonIndex];
            BombSlots[subquestionIndex].RemoveFocus();
            // A hidden button cannot be pressed again in the same attempt, so no option fills two
            // slots.
            target.SetActive(false);

            // For a four-digit code, subquestionIndex 3 is the last slot and triggers the check.
            if (subquestionIndex >= currentSet.Codes.Count -1)
            {
                if (CheckCode())
                {
                    OnCorrect();
                }
                else
                {
                    // Delayed by one second so the marks stay visible. The method is found by its
                    // name string.
                    Invoke("ResetCode",1f);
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
            // Re-enables the buttons hidden by presses and disabled by CheckCode, then returns all
            // slots to their covered look.
            EnableButtons();
            foreach (GTCBombSlot target in BombSlots)
            {
                target.Reset();
            }
            BombSlots[subquestionIndex].SetFocus();
        }

        bool CheckCode()
        {
            DisableButtons();
            //TURN OFF ALL THE BUTTON

            bool result = true;
            // A count mismatch returns false before any slot is marked. The buttons stay disabled
            // until ResetCode runs.
            if (GuessedCode.Count != currentSet.Codes.Count) return false;

            for (int i = 0; i < currentSet.Codes.Count; i++)
            {
                // Compared position by position. A guess of 3-1-4 against the code 3-4-1 marks
                // slot 0 correct and slots 1 and 2 wrong.
                if (GuessedCode[i] != currentSet.Codes[i])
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

            // The win view is shown only when data.PlayerPosition is this tentacle's Player.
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

        protected override float CalculateScoreTime()
        {
            float endTime = Time.realtimeSinceStartup;
            // Seconds per code digit, counted from when the question started. 8 seconds on a
            // four-digit code gives 2.
            float time = (endTime - startQuestionTime)/currentSet.Codes.Count;
            return time;
        }

        protected override int CalculateAccuracyNumber()
        {
            // Clicks per code digit, rounded up. 9 clicks on a four-digit code gives ceil(2.25) =
            // 3.
            int value = Mathf.CeilToInt((float)clickCounter/(float)currentSet.Codes.Count);
            return value;
        }
    }
}
