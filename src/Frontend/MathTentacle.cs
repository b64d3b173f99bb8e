/*
 * Shows and answers the math questions for one player. SetDataPool stores the shared question
 * list, and each question first flashes its texts in NumberAppearArea. When the flash ends, the
 * callback wired in Awake calls StartAnswer, which shows the chalkboard and answer buttons and
 * starts the answer timer. A right answer gives the player a ball and ends the question. A wrong
 * one shows the chalkboard's Wrong state until OnAfterWrongAquestion clears it. ShowResult shows
 * the happy or sad board for the winner or the loser.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using DG.Tweening;
using UnityEngine.Events;

namespace Frontend
{
    public class MathTentacle : TimerTentacle
    {
        public NewButtonContainer ButtonContainer;
        public SmallChalkboard SmallChalkboard;
        public NumberAppearArea NumberAppearArea;

        protected MathSet currentSet;

        protected List<MathSet> DataPool;

        int flashIndex = 0;
        private float startAnswerTime;

        void Awake()
        {
            // Set in Awake so the callback is in place before Start or any question can start a
            // flash.
            NumberAppearArea.OnFinishShowUp = OnFinishShowUp;
        }

        public override void Start()
        {
            base.Start();

            MathRouter.Instance.TentacleReady();
        }

        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);

            DataPool = (List<MathSet>)data;
        }

        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);
            
            SmallChalkboard.gameObject.SetActive(false);
            ButtonContainer.gameObject.SetActive(false);

            // The tentacle reads the question straight from the shared pool, so questionIndex must
            // match the brain's index.
            currentSet = DataPool[questionIndex];
            
            NumberAppearArea.gameObject.SetActive(true);
            NumberAppearArea.SetupAndRun(currentSet.FlashTexts, currentSet.FlashTime,
                currentSet.FlashTextSlots);

        }


        protected void StartAnswer()
        {
            SendMessage("OnStartAnswer", SendMessageOptions.DontRequireReceiver);
            // Timing starts when the buttons appear, not when the flash begins, so
            // CalculateScoreTime measures only the time spent answering.
            startAnswerTime = Time.realtimeSinceStartup;

            NumberAppearArea.gameObject.SetActive(false);
            SmallChalkboard.gameObject.SetActive(true);

            SmallChalkboard.ChangeState(SmallChalkboard.State.None);


            ButtonContainer.gameObject.SetActive(true);
            // ShuffledList is passed to the container so it can arrange the button order; label i
            // below still shows Answers[i].
            ButtonContainer.CreateButtons(currentSet.RowColumn.Row, currentSet.RowColumn.Column,
                currentSet.Answers.Count, currentSet.ShuffledList);

            for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
            {
                ButtonContainer.Buttons[i].GetComponent<ChangeTextComponent>().SetText(currentSet.Answers[i].ToString());
            
                // A copy is needed because the lambda would otherwise capture the shared loop
                // variable, and every button would report the final value of i.
                int index = i;
                ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(() =>
                {
                    OnButtonClick(index);
                });
            }
        }
        
        void OnFinishShowUp()
        {
            StartAnswer();
        }

        public override void OnButtonClick(int buttonIndex)
        {
            // Clicks after the question is closed, such as after time runs out, are ignored.
            if (QuestionIsActive == false) return;

            base.OnButtonClick(buttonIndex);

            var button = ButtonContainer.Buttons[buttonIndex];
            // Compares values, so two buttons with the same value as CorrectAnswer would both
            // count as correct.
            if (currentSet.CorrectAnswer == currentSet.Answers[buttonIndex])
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

            GameBody.Instance.CreateABall(Player, 1);

            EndAQuestion();
        }

        public override void OnWrong(GameObject button)
        {
            SmallChalkboard.ChangeState(SmallChalkboard.State.Wrong);
            base.OnWrong(button);
        }

        public override void OnAfterWrongAquestion(GameObject button)
        {
            base.OnAfterWrongAquestion(button);
            SmallChalkboard.ChangeState(SmallChalkboard.State.None);
        }

        public override void ShowResult(EndQuestionData data)
        {
            base.ShowResult(data);

            HideButtons();

            if (data.PlayerPosition == Player)
            {
                SmallChalkboard.ChangeState(SmallChalkboard.State.Happy);
                ResultBoard.GetComponent<ResultBoard>().EndSet(Player, true);
            }
            else
            {
                SmallChalkboard.ChangeState(SmallChalkboard.State.Sad);
                ResultBoard.GetComponent<ResultBoard>().EndSet(Player, false);
            }
        }

        protected override Vector2 GetButtonTransform(int index)
        {
            return ButtonContainer.Buttons[index].transform.position;
        }

        protected override float CalculateScoreTime()
        {
            float endTime = Time.realtimeSinceStartup;
            // Real time is used, so the measured answer time is not affected by Time.timeScale.
            return endTime - startAnswerTime;
        }
    }
}
