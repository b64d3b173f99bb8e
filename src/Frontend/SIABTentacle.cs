/*
 * Runs one player's side of the SIAB leg-count game. StartAQuestion takes a set by index, queues
 * the animal names and creates one button per leg count, labelled like "4 legs". Clicks compare
 * the current animal's leg count with the clicked button's value. A correct answer hands the
 * animal to the robot and advances subquestionIndex until every name is done, then
 * OnAfterCorrectAquestion ends the question. A wrong answer leads to OnAfterWrongAquestion, which
 * re-enables the buttons. Timing for scores starts at each subquestion.
 */
using System.Collections.Generic;
using Frontend;
using UnityEngine;
using UnityEngine.UI;
using Backend;

namespace Frontend
{
    public class SIABTentacle : Tentacle
    {

        private List<SIABSet> DataPool;
        [SerializeField]
        public NewButtonContainer ButtonContainer;

        public QueueTextBehaviours Queue;

        private SIABSet currentSet;
        public SIRobotBehaviours SIRobotBehaviours;
        /// <summary>
        /// Index into NameAnimals and AnswerLegCountCorrects for the animal currently being
        /// answered.
        /// </summary>
        private int subquestionIndex;
        private float startSubQuestionTime;

        public override void Start()
        {
            base.Start();
            SIABRouter.Instance.TentacleReady();
        }

        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            DataPool = (List<SIABSet>)data;
        }

        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);
            SIRobotBehaviours.ChangeState(SIRobotBehaviours.State.Default);
            currentSet = DataPool[questionIndex];


            Queue.Setup(currentSet.NameAnimals);
            ButtonContainer.CreateButtons(currentSet.RowColumn.Row, currentSet.RowColumn.Column, currentSet.LegCountAnimals.Count, currentSet.ShuffledList);
            for (int i = 0; i < currentSet.LegCountAnimals.Count; i++)
            {
                // The int is concatenated into the label, so 4 becomes "4 legs". Button i maps to
                // LegCountAnimals[i].
                ButtonContainer.Buttons[i].GetComponent<ChangeTextComponent>().SetText(currentSet.LegCountAnimals[i] + " legs");
            }
            for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
            {
                // Copied so each listener captures its own button index rather than the shared
                // loop variable.
                int index = i;
                ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(() => { OnButtonClick(index); });
            }
            subquestionIndex = 0;
            StartSubquestion();
        }

        void StartSubquestion()
        {
            // Notifies other components on this GameObject that a subquestion began. A missing
            // receiver is not an error.
            SendMessage("OnStartASubQuestion", subquestionIndex, SendMessageOptions.DontRequireReceiver);
            startSubQuestionTime = Time.realtimeSinceStartup;
            // The inherited click counter restarts for each subquestion.
            clickCounter = 0;
        }

        public override void OnButtonClick(int buttonIndex)
        {
            // Clicks outside an active question are dropped.
            if (!QuestionIsActive)
            {
                return;
            }
            base.OnButtonClick(buttonIndex);

            GameObject button = ButtonContainer.Buttons[buttonIndex];



            // Integer comparison. For example, an answer of 2 matches only a button whose value is
            // 2.
            if (currentSet.AnswerLegCountCorrects[subquestionIndex] == currentSet.LegCountAnimals[buttonIndex])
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
            GameObject animalObject = Queue.Dequeue();
            // The robot takes the animal only when the queue returned one.
            if (animalObject != null)
            {
                SIRobotBehaviours.AddBox(animalObject);
                animalObject.GetComponent<ChangeOrderLayer>().ChangeOrder(12);
                SIRobotBehaviours.ChangeState(SIRobotBehaviours.State.Correct);
            }

            subquestionIndex++;
            // After the final correct answer the buttons hide. The question ends in
            // OnAfterCorrectAquestion.
            if (subquestionIndex >= currentSet.NameAnimals.Count)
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
            // OnCorrect has already advanced the index, so equality with the name count means the
            // set is finished.
            if (subquestionIndex >= currentSet.NameAnimals.Count)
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

        public override void ShowResult(EndQuestionData data)
        {
            base.ShowResult(data);
            HideButtons();
            Queue.RemoveAll();
            // A win is shown only when the winning position equals this Player.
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


        #region Score

        protected override Vector2 GetButtonTransform(int index)
        {
            return ButtonContainer.Buttons[index].transform.position;
        }

        protected override float CalculateScoreTime()
        {
            // Real-time seconds since StartSubquestion, unaffected by timeScale.
            float realTime = Time.realtimeSinceStartup;
            return realTime - startSubQuestionTime;
        }

        #endregion
    }
}
