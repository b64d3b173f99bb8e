/*
 * Runs a continent-sorting question on screen. StartAQuestion takes the set at the question index,
 * queues its flags, labels one button per continent and opens the first subquestion; each click is
 * checked against the shown country's continent. A correct answer hands the flag to the robot and
 * advances subquestionIndex, after which OnAfterCorrectAquestion either opens the next subquestion
 * or ends the question. After a wrong answer, OnAfterWrongAquestion re-enables the buttons. The
 * subquestion start time feeds CalculateScoreTime.
 */
using Frontend;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Frontend
{
    public class SICATentacle : Tentacle
    {
        public CountryPackage CountryPackage;

        public NewButtonContainer ButtonContainer;

        public QueueImageBehaviours Queue;

        public SIRobotBehaviours SIRobotBehaviours;

        public Text Hint;

        List<SICASet> DataPool;
        SICASet currentSet;
        /// <summary>
        /// Index into currentSet.Countries of the country being asked; OnCorrect advances it before
        /// OnAfterCorrectAquestion reads it.
        /// </summary>
        private int subquestionIndex;
        private float startSubQuestionTime;


        public override void Start()
        {
            base.Start();
            SICARouter.Instance.TentacleReady();
        }

        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            DataPool = (List<SICASet>)data;

        }

        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);
            SIRobotBehaviours.ChangeState(SIRobotBehaviours.State.Default);

            currentSet = DataPool[questionIndex];


            Queue.Setup(GetSprite(currentSet.Countries));


            // The button labels and click handlers below use the same index, so the continent
            // checked in OnButtonClick is the one printed on the clicked button.
            ButtonContainer.CreateButtons(currentSet.RowColumn.Row, currentSet.RowColumn.Column, currentSet.Continents.Count, currentSet.ShuffledList);

            for (int index = 0; index < ButtonContainer.Buttons.Count; index++)
            {
                ButtonContainer.Buttons[index].GetComponent<ChangeTextComponent>().SetText(currentSet.Continents[index]);

                // A fresh copy per iteration: C# shares a for-loop variable across iterations, so
                // a lambda capturing index directly would pass its final value from every button.
                int i = index;
                ButtonContainer.Buttons[index].GetComponent<Button>().onClick.AddListener(() =>
                {
                    OnButtonClick(i);
                });
            }

            subquestionIndex = 0;
            StartSubquestion();
        }

        private void StartSubquestion()
        {
            Hint.text = currentSet.Countries[subquestionIndex];
            // Sends the subquestion index to any component on this GameObject that defines
            // OnStartASubQuestion; DontRequireReceiver avoids an error when none does.
            SendMessage("OnStartASubQuestion", subquestionIndex, SendMessageOptions.DontRequireReceiver);
            startSubQuestionTime = Time.realtimeSinceStartup;
            clickCounter = 0;
            // Started by name so that OnCorrect can cancel it with StopCoroutine("ShowHintText")
            // when the answer comes before the one-second delay ends.
            StartCoroutine("ShowHintText");
        }

        IEnumerator ShowHintText()
        {
            yield return new WaitForSeconds(1.0f);
            Hint.gameObject.SetActive(true);
        }

        public override void OnButtonClick(int buttonIndex)
        {
            if (!QuestionIsActive)
            {
                return;
            }

            base.OnButtonClick(buttonIndex);

            GameObject result = ButtonContainer.Buttons[buttonIndex];

            string response = currentSet.Continents[buttonIndex];
            // The correct continent is looked up in the package by country name, so a button is
            // right only when its label string equals that continent exactly.
            Country country = CountryPackage.GetCountryByName(currentSet.Countries[subquestionIndex]);
            if (response == country.Continent)
            {
                OnCorrect(result);
            }
            else
            {
                OnWrong(result);
            }
        }
        public override void OnCorrect(GameObject button)
        {
            base.OnCorrect();

            GameObject flag = Queue.Dequeue();
            if (flag != null)
            {
                SIRobotBehaviours.AddBox(flag);
                flag.GetComponent<ChangeOrderLayer>().ChangeOrder(12);
                SIRobotBehaviours.ChangeState(SIRobotBehaviours.State.Correct);
            }

            GreatText.transform.position = button.transform.position;
            GreatText.SetActive(true);


            StopCoroutine("ShowHintText");
            Hint.gameObject.SetActive(false);

            // After the last country the buttons are hidden; ending the question is left to
            // OnAfterCorrectAquestion, which checks the same bound.
            subquestionIndex++;
            if (subquestionIndex >= currentSet.Countries.Count)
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
            // Relies on OnCorrect having already advanced subquestionIndex, so reaching Count here
            // means the last country was just answered.
            if (subquestionIndex >= currentSet.Countries.Count)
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

            if (data.PlayerPosition == this.Player)
            {
                this.SIRobotBehaviours.ChangeState(SIRobotBehaviours.State.Win);
                this.ResultBoard.GetComponent<ResultBoard>().EndSet(Player, true);
            }
            else
            {
                this.SIRobotBehaviours.ChangeState(SIRobotBehaviours.State.Lose);
                this.ResultBoard.GetComponent<ResultBoard>().EndSet(Player, false);
            }
        }

        protected override Vector2 GetButtonTransform(int index)
        {
            return ButtonContainer.Buttons[index].transform.position;
        }

        /// <summary>
        /// Skips countries whose looked-up Name is empty, so the flag queue can hold fewer entries
        /// than currentSet.Countries.
        /// </summary>
        List<Sprite> GetSprite(List<string> countryNames)
        {
            var result = new List<Sprite>();

            foreach (var item in countryNames)
            {
                var country = CountryPackage.GetCountryByName(item);
                if (country.Name != string.Empty)
                {
                    result.Add(country.FlagImage);
                }
            }

            return result;
        }

        /// <summary>
        /// Seconds since the current subquestion started, measured with realtimeSinceStartup, which
        /// Time.timeScale does not affect.
        /// </summary>
        protected override float CalculateScoreTime()
        {
            float time = Time.realtimeSinceStartup;


            return time - startSubQuestionTime;
        }



    }
}
