/*
 * Runs one player's side of the SIAA animal-type game. SetDataPool stores the sets, and
 * StartAQuestion picks one by index, fills the name queue, creates one labelled button per type
 * and wires the clicks. Each click is checked against the answer for the current subquestion. A
 * correct answer moves the front animal to the robot and advances subquestionIndex. The base class
 * then calls OnAfterCorrectAquestion, which either ends the question after the last name or starts
 * the next subquestion. A wrong answer re-enables the buttons through OnAfterWrongAquestion.
 * startSubQuestionTime is set at each subquestion start and read by CalculateScoreTime.
 */
using Frontend;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Frontend
{
    public class SIAATentacle : Tentacle
    {
        [SerializeField]
        public NewButtonContainer ButtonContainer;

        private List<SIAASet> DataPool;
        public QueueTextBehaviours Queue;

        private SIAASet currentSet;
        public SIRobotBehaviours SIRobotBehaviours;
        /// <summary>
        /// Position in currentSet.NameAnimals and AnswerTypeCorrects; reset to 0 for each question.
        /// </summary>
        private int subquestionIndex;
        private float startSubQuestionTime;

        public override void Start()
        {
            base.Start();
            SIAARouter.Instance.TentacleReady();
        }

        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            DataPool = (List<SIAASet>)data;
        }

        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);
            SIRobotBehaviours.ChangeState(SIRobotBehaviours.State.Default);
            currentSet = DataPool[questionIndex];

            Queue.Setup(currentSet.NameAnimals);
            ButtonContainer.CreateButtons(currentSet.RowColumn.Row, currentSet.RowColumn.Column, currentSet.TypeAnimals.Count, currentSet.ShuffledList);
            for (int i = 0; i < currentSet.TypeAnimals.Count; i++)
            {
                // Button i shows TypeAnimals[i], so OnButtonClick can compare the answer using the
                // same index.
                ButtonContainer.Buttons[i].GetComponent<ChangeTextComponent>().SetText(currentSet.TypeAnimals[i]);
            }
            for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
            {
                // A per-iteration copy is needed because a C# for-loop variable is shared across
                // iterations. Without it, every listener would receive the final value of i.
                int index = i;
                ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(() => { OnButtonClick(index); });
            }
            subquestionIndex = 0;
            StartSubquestion();
        }

        void StartSubquestion()
        {
            // Calls OnStartASubQuestion on every component of this GameObject. DontRequireReceiver
            // keeps Unity from reporting an error when none has it.
            SendMessage("OnStartASubQuestion", subquestionIndex, SendMessageOptions.DontRequireReceiver);
            startSubQuestionTime = Time.realtimeSinceStartup;
            // Resets the inherited click counter so each subquestion is counted on its own.
            clickCounter = 0;
        }

        public override void OnButtonClick(int buttonIndex)
        {
            // Clicks made while no question is active are ignored before the base class records
            // anything.
            if (!QuestionIsActive)
            {
                return;
            }
            base.OnButtonClick(buttonIndex);

            GameObject button = ButtonContainer.Buttons[buttonIndex];


            Debug.Log("====================");
            Debug.Log(currentSet.AnswerTypeCorrects[subquestionIndex]);
            Debug.Log(currentSet.TypeAnimals[buttonIndex]);

            // Types are compared as strings. For example, if the answer is "Bird" and the clicked
            // button shows "Bird", the answer is correct.
            if (currentSet.AnswerTypeCorrects[subquestionIndex] == currentSet.TypeAnimals[buttonIndex])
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
            GameBody.Instance.CreateABall(Player, 0.5f);
            GameObject animalObject = Queue.Dequeue();
            // The robot only takes the animal and changes state when the queue actually returned
            // an object.
            if (animalObject != null)
            {
                SIRobotBehaviours.AddBox(animalObject);
                animalObject.GetComponent<ChangeOrderLayer>().ChangeOrder(12);
                SIRobotBehaviours.ChangeState(SIRobotBehaviours.State.Correct);
            }

            subquestionIndex++;
            // After the last name is answered the buttons are hidden. Ending the question is left
            // to OnAfterCorrectAquestion.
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
            // subquestionIndex was already advanced in OnCorrect, so reaching the count means
            // every name has been sorted.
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
            // The robot state and result board show a win only when the reported winning position
            // is this tentacle's Player.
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
            // realtimeSinceStartup ignores Time.timeScale, so the response time is measured in
            // real seconds since StartSubquestion.
            float realTime = Time.realtimeSinceStartup;
            return realTime - startSubQuestionTime;
        }

        #endregion
    }
}
