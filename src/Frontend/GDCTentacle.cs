using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using DG.Tweening;

namespace Frontend
{
    /// <summary>
    /// Route practice: the player picks the flag waiting at the end of the correct path through the
    /// yard.
    /// </summary>
    public class GDCTentacle : TimerTentacle
    {
        public CountryPackage CountryPackage;

        public NewButtonContainer ButtonContainer;
        public YardBehaviours YardBehaviour;

        private List<GDCSet> DataPool;
        private GDCSet currentSet;
        public override void Start()
        {
            base.Start();

            GDCRouter.Instance.TentacleReady();
        }

        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            DataPool = (List<GDCSet>)data;
        }

        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);

            ButtonContainer.gameObject.SetActive(true);

             currentSet = DataPool[questionIndex];

            Debug.Log("correct " + currentSet.CorrectIndex);

            // Flags come back in CountryPackage order, not CountryNames order. A name missing from
            // the package contributes no flag.
            List<Sprite> flags = GetFlag(currentSet.CountryNames);
            // With four rows only four names exist, so the repeated flag fills the fifth row end.
            if (currentSet.DuplicateIndex != -1)
            {
                flags.Add(flags[currentSet.DuplicateIndex]);
            }

            // The row count passed to Setup is NumerRow + 1, so flags must hold that many entries
            // by this point.
            YardBehaviour.Setup(currentSet.NumerRow + 1, currentSet.Branchs, currentSet.CorrectMovePath,flags,currentSet.CorrectIndex);

            ButtonContainer.CreateButtons(currentSet.RowColumn.Row, currentSet.RowColumn.Column, currentSet.CountryNames.Count, currentSet.ShuffledList);

            // Button i shows flags[i], so the flags list must have at least as many entries as
            // there are buttons.
            for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
            {
                ButtonContainer.Buttons[i].GetComponent<ChangeImageComponent>().SetImage(flags[i]);

                // Copies the index so that each listener keeps its own value.
                int index = i;
                ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(() => OnButtonClick(index));
            }
        }

        public override void OnButtonClick(int buttonIndex)
        {
            if (!QuestionIsActive)
                return;
                base.OnButtonClick(buttonIndex);

            var currentButton = ButtonContainer.Buttons[buttonIndex];
            Debug.Log(buttonIndex);
            Debug.Log(currentSet.CorrectIndex);

            // A button is correct only when its index equals the final row of the path.
            if(currentSet.CorrectIndex == buttonIndex)
            {
                OnCorrect(currentButton);
            }
            else
            {
                OnWrong(currentButton);
            }
        }

        public override void OnCorrect(GameObject button)
        {
            base.OnCorrect(button);
            GameBody.Instance.CreateABall(Player, 0.5f);

            YardBehaviour.CorrectDestination();
            HideButtons(button);

        }
        public override void OnWrong(GameObject button)
        {
            base.OnWrong(button);

            YardBehaviour.WrongDestination();
        }

        public override void OnAfterCorrectAquestion(GameObject button)
        {
            base.OnAfterCorrectAquestion(button);
            // The question ends only after the correct-answer handling has finished, not inside
            // OnCorrect.
            EndAQuestion();
        }


        public override void ShowResult(EndQuestionData data)
        {
            base.ShowResult(data);


            if (data.PlayerPosition == Player)
            {
                ResultBoard.GetComponent<ResultBoard>().EndSet(Player, true);
            }
            else
            {
                ResultBoard.GetComponent<ResultBoard>().EndSet(Player, false);
            }
        }

        protected override void OnShowResult()
        {
            YardBehaviour.ShowResult();
            ButtonContainer.gameObject.SetActive(false);

            ResultBoard.SetActive(true);
        }

        /// <summary>
        /// OnTimeUp goes to every component on this GameObject. DontRequireReceiver avoids an error
        /// when none handles it.
        /// </summary>
        public override void ShowTimeUp()
        {
            ResultBoard.SetActive(true);

            YardBehaviour.ShowResult();
            ButtonContainer.gameObject.SetActive(false);

            ResultBoard.GetComponent<TimerResultBoard>().ShowTimeUp();
            // This stops any response coroutines on a listening component, such as
            // GDCBot.OnTimeUp.
            SendMessage("OnTimeUp",SendMessageOptions.DontRequireReceiver);
        }

        protected override Vector2 GetButtonTransform(int index)
        {
            return ButtonContainer.Buttons[index].transform.position;
        }

        private List<Sprite> GetFlag(List<string> countryNames)
        {
            List<Sprite> output = new List<Sprite>();

            foreach (var item in CountryPackage.Countries)
            {
                if (countryNames.Contains(item.Name))
                {
                    output.Add(item.FlagImage);
                }
            }
            return output;
        }
    }
}
