/*
 * Handles the player's side of the country quiz. It signals CountryRouter when ready and keeps the
 * question list from SetDataPool. It judges each tap by comparing the tapped answer text with
 * currentSet's country name. A correct tap scores and ends the question; a wrong one marks the
 * luggage and leaves the base class to re-enable buttons later. ShowResult stops the belt and sets
 * the luggage to win or lose.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Frontend
{
    public class CountryTentacle : TimerTentacle
    {
        public CountryPackage CountryData;
        public NewButtonContainer ButtonContainer;
        public BeltBody BeltBody;
        public Luggage Luggage;
        protected List<CountrySet> DataPool;
        protected CountrySet currentSet;

        public override void Start()
        {
            base.Start();
            CountryRouter.Instance.TentacleReady();
        }

        public override void SetDataPool(object data)
        {
            // The base call forwards the pool by SendMessage to sibling components such as the bot
            // and the log, and this copy is kept for local lookups.
            base.SetDataPool(data);
            DataPool = (List<CountrySet>)data;
        }

        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);
        }

        public override void OnButtonClick(int buttonIndex)
        {
            if (!QuestionIsActive)
            {
                return;
            }
            base.OnButtonClick(buttonIndex);
            var _luggage = ButtonContainer.Buttons[buttonIndex];
            // A tap is correct when the answer string at the tapped index equals CountryName. The
            // button object comes from the same index in ButtonContainer.
            if (currentSet.CountryName == currentSet.Answers[buttonIndex])
            {
                OnCorrect(_luggage);

            }
            else
            {
                OnWrong(_luggage);

            }
        }

        public override void OnCorrect(GameObject button)
        {
            base.OnCorrect(button);
            // Ending here, after the base class has scored, sends the time taken to Router. A
            // wrong tap does not end the question.
            EndAQuestion();
        }

        public override void OnWrong(GameObject button)
        {
            this.Luggage.SetWrong();
            base.OnWrong(button);

        }

        public override void ShowResult(EndQuestionData data)
        {
            base.ShowResult(data);

            HideButtons();
            this.BeltBody.StopMoving();


            // Win or lose depends only on whether this view's player is the one recorded in the
            // end data.
            if (data.PlayerPosition == Player)
            {
                this.Luggage.ChangeState(global::Luggage.State.Win);
                this.ResultBoard.GetComponent<ResultBoard>().EndSet(Player, true);
            }
            else
            {
                this.Luggage.ChangeState(global::Luggage.State.Lose);
                this.ResultBoard.GetComponent<ResultBoard>().EndSet(Player, false);
            }
        }

        protected override Vector2 GetButtonTransform(int index)
        {
            return ButtonContainer.Buttons[index].transform.position;
        }

        protected Country GetCountry(string countryName)
        {
            foreach (var c in CountryData.Countries)
            {
                if (c.Name == countryName)
                {
                    return c;
                }
            }
            // Returns default(Country) when no entry's Name matches.
            return default(Country);
        }
    }
}
