/*
 * Runs a true-or-false equation round for one player. StartAQuestion picks a set from the data
 * pool by index, resets the visuals and trackers, and shows the first equation. Each correct
 * answer fills that sub-question's tracker and moves on; a wrong answer only changes the light
 * bulbs and leaves the same equation on screen. When the last equation is answered, EndAQuestion
 * runs, and ShowResult switches the host and bulbs to win or lose depending on the player's
 * position.
 */
using Backend;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine;

namespace Frontend
{
    public class RWMTentacle :  Tentacle
    {

        /// <summary>
        /// Indexed by subquestionIndex, so there must be at least as many trackers as items in a
        /// set.
        /// </summary>
        public  QuestionTracker[] Trackers;
        public GameShowBody GameShowBody;
        public LightBulbsController LightBulbsController;
        public GameObject TruetButton;
        public GameObject FalseButton;


        List<RWMSet> DataPool;
        RWMSet currentSet;
        /// <summary>
        /// Position within currentSet.SetValues; it only moves forward on correct answers.
        /// </summary>
        int subquestionIndex;

        CheckMathData subSet;

        float startSubQuestionTime;
        float endSubQuestionTime;

        // Use this for initialization
        public override void Start()
        {
            base.Start();
            RWMRouter.Instance.TentacleReady();
            // Button index 0 always means False and 1 means True; OnButtonClick and
            // GetButtonTransform use the same mapping.
            FalseButton.GetComponent<Button>().onClick.AddListener(() => { OnButtonClick(0); });
            TruetButton.GetComponent<Button>().onClick.AddListener(() => { OnButtonClick(1); });
        }

        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            DataPool = (List<RWMSet>)data;
        }


        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);
            // The host, bulbs and buttons are reset here so the result from the previous question
            // does not carry over.
            GameShowBody.ChangeState(GameShowBody.State.None);
            LightBulbsController.ChangeState(LightBulbsController.State.None);
            EnableButtons();
            currentSet = DataPool[questionIndex];

            foreach (var item in Trackers)
            {
                item.SetSetTracker();
            }

            subquestionIndex = 0;
            StartSubquestion();
        }

        void StartSubquestion()
        {
            // Every component on this GameObject that has an OnStartASubQuestion method receives
            // the index, and with DontRequireReceiver it is not an error if none has one.
            SendMessage("OnStartASubQuestion", subquestionIndex, SendMessageOptions.DontRequireReceiver);
            // This start time is what CalculateScoreTime measures from.
            startSubQuestionTime = Time.realtimeSinceStartup;
            // The inherited click counter restarts for each equation.
            clickCounter = 0;
            subSet = currentSet.SetValues[subquestionIndex];

            GameShowBody.GetComponent<ChangeTextComponent>().SetText(subSet.Equation);
        }


        public override void OnButtonClick(int buttonIndex)
        {
            // Clicks are ignored while no question is active.
            if (!QuestionIsActive) return;
            base.OnButtonClick(buttonIndex);
            GameObject button;
            bool buttonResponse;
            if (buttonIndex == 0)
            {
                button = FalseButton;
                buttonResponse = false;
            }
            else
            {
                button = TruetButton;
                buttonResponse = true;
            }


            // For example, if an equation has IsCorrect false, pressing False (index 0) sets
            // buttonResponse to false, and the answer counts as correct.
            if (subSet.IsCorrect == buttonResponse)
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
            LightBulbsController.ChangeState(LightBulbsController.State.Correct);
            Trackers[subquestionIndex].Fill();
            subquestionIndex++;
            // With five equations in a set, the fifth correct answer raises the index to 5, and
            // the question ends.
            if (subquestionIndex >= currentSet.SetValues.Count)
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
            // The index does not move, so the player keeps answering the same equation.
            LightBulbsController.ChangeState(LightBulbsController.State.Wrong);

        }


        public override void OnAfterCorrectAquestion(GameObject button)
        {
            base.OnAfterCorrectAquestion(button);
            // The pressed button is restored after the correct-answer step.
            button.GetComponent<ButtonResponseComponent>().ResetButton();
        }

        protected override Vector2 GetButtonTransform(int index)
        {
            if (index == 0) return FalseButton.transform.position;
            return TruetButton.transform.position;
        }

        public override void ShowResult(EndQuestionData data)
        {
            base.ShowResult(data);
            HideButtons();
            // The player has won only when the reported position equals this player.
            if (data.PlayerPosition == Player)
            {
                GameShowBody.ChangeState(GameShowBody.State.Happy);
                LightBulbsController.ChangeState(LightBulbsController.State.Win);
                ResultBoard.GetComponent<ResultBoard>().EndSet(Player, true);
            }
            else
            {
                GameShowBody.ChangeState(GameShowBody.State.Sad);
                LightBulbsController.ChangeState(LightBulbsController.State.None);
                ResultBoard.GetComponent<ResultBoard>().EndSet(Player, false);
            }
        }


        /// <summary>
        /// Returns the seconds since the current equation appeared, using realtimeSinceStartup,
        /// which keeps counting regardless of Time.timeScale.
        /// </summary>
        protected override float CalculateScoreTime()
        {
            var currentTime = Time.realtimeSinceStartup;
            return currentTime - startSubQuestionTime;
        }
    }
}
