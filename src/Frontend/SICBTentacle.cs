/*
 * Runs a country-or-city question on screen. StartAQuestion takes the set at the question index,
 * fills the text queue with either a country name or its capital per entry, labels two buttons and
 * opens the first subquestion. A click counts as correct when the button's meaning matches the
 * entry's IsCountry flag. A correct answer moves the queue's head to the robot and advances
 * subquestionIndex, after which OnAfterCorrectAquestion opens the next subquestion or ends the
 * question; a wrong one re-enables the buttons. Subquestion start times feed CalculateScoreTime.
 */
using Frontend;
using System.Collections.Generic;
using UnityEngine;

namespace Frontend
{
    public class SICBTentacle : Tentacle
    {
        public CountryPackage CountryPackage;

        public NewButtonContainer ButtonContainer;
        List<SICBSet> DataPool;

        public QueueTextBehaviours Queue;

        public SIRobotBehaviours SIRobotBehaviours;

        SICBSet currentSet;

        /// <summary>
        /// Index into currentSet.QueueCountries and IsCountry of the entry being asked; advanced in
        /// OnCorrect before OnAfterCorrectAquestion reads it.
        /// </summary>
        private int subquestionIndex;
        private float startSubQuestionTime;

        public override void Start()
        {
            base.Start();

            SICBRouter.Instance.TentacleReady();
        }

        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            DataPool = (List<SICBSet>)data;
        }

        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);
            SIRobotBehaviours.ChangeState(SIRobotBehaviours.State.Default);

            currentSet = DataPool[questionIndex];


            // Each queue entry is either the country's name or its capital, chosen by the set's
            // parallel IsCountry flag.
            Queue.Setup(GetString(currentSet.QueueCountries, currentSet.IsCountry));



            ButtonContainer.CreateButtons(currentSet.RowColumn.Row, currentSet.RowColumn.Column, currentSet.Options.Count, currentSet.ShuffledList);

            for (int en = 0; en < ButtonContainer.Buttons.Count; en++)
            {
                // Each label is "is a" with the option on a second line; button 0 reads "is a
                // country", which OnButtonClick relies on.
                ButtonContainer.Buttons[en].GetComponent<ChangeTextComponent>().SetText("is a\n" + currentSet.Options[en]);

                // A per-iteration copy: the for-loop variable en is shared across iterations, so
                // capturing it directly would give every button the final value.
                int i = en;
                ButtonContainer.Buttons[en].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
                {
                    OnButtonClick(i);
                });
            }

            subquestionIndex = 0;
            StartSubquestion();
        }

        private void StartSubquestion()
        {
            // Tells other components on this GameObject, such as a bot, which subquestion started;
            // no receiver is required.
            SendMessage("OnStartASubQuestion", subquestionIndex, SendMessageOptions.DontRequireReceiver);
            startSubQuestionTime = Time.realtimeSinceStartup;
            clickCounter = 0;
        }

        public override void OnButtonClick(int buttonIndex)
        {
            if (!QuestionIsActive)
            {
                return;
            }

            base.OnButtonClick(buttonIndex);

            GameObject result = ButtonContainer.Buttons[buttonIndex];
            // Button 0 means "the shown text is a country" and any other button means "it is a
            // city". Example: IsCountry true with button 0 gives true == true, which is correct;
            // IsCountry false with button 1 gives false == false, also correct.
            bool temp = false;
            if (buttonIndex == 0)
            {
                temp = true;
            }

            if (currentSet.IsCountry[subquestionIndex] == temp)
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
            GreatText.transform.position = button.transform.position;
            GreatText.SetActive(true);

            GameObject country = Queue.Dequeue();
            if (country != null)
            {
                SIRobotBehaviours.AddBox(country);
                country.GetComponent<ChangeOrderLayer>().ChangeOrder(12);
                SIRobotBehaviours.ChangeState(SIRobotBehaviours.State.Correct);
            }

            subquestionIndex++;
            // After the last entry the buttons are hidden; OnAfterCorrectAquestion checks the same
            // bound and ends the question.
            if (subquestionIndex >= currentSet.QueueCountries.Count)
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
            // Relies on OnCorrect having already advanced subquestionIndex.
            if (subquestionIndex >= currentSet.QueueCountries.Count)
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
        /// Builds the queue texts in set order; countriesName and isCountry must be the same
        /// length, which CreateSetSICB ensures by adding to both in one loop.
        /// </summary>
        List<string> GetString(List<string> countriesName, List<bool> isCountry)
        {
            List<string> result = new List<string>();

            for (int index = 0; index < countriesName.Count; index++)
            {
                var country = CountryPackage.GetCountryByName(countriesName[index]);
                if (isCountry[index])
                {
                    result.Add(country.Name);
                }
                else
                {
                    result.Add(country.Capital);
                }
            }
            return result;
        }

        /// <summary>
        /// Seconds since the current subquestion started, using realtimeSinceStartup, which ignores
        /// Time.timeScale.
        /// </summary>
        protected override float CalculateScoreTime()
        {
            float time = Time.realtimeSinceStartup;


            return time - startSubQuestionTime;
        }
    }
}
