using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using System.Linq;

namespace Frontend
{
    /// <summary>
    /// The player enters the whole route as direction presses. The yard then moves the object and
    /// reports the result through its callbacks.
    /// </summary>
    public class GOCTentacle : Tentacle
    {
        public NewButtonContainer ButtonContainer;
        public GuideObjectYard Yard;
        public Button ClearButton;

        protected List<GOCSet> DataPool;
        protected GOCSet currentSet;

        private int numberInput;


        public override void Start()
        {
            base.Start();
            GOCRouter.Instance.TentacleReady();

            // The yard decides right or wrong after moving, so its callbacks route back into this
            // tentacle.
            Yard.OnCorrect = OnCorrect;
            Yard.OnWrong = OnWrong;

            // Clear resets both the press count and the entered route so the player can start
            // over.
            ClearButton.onClick.AddListener(() =>
            {
                numberInput = 0;
                Yard.Clear();
            });
        }

        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            DataPool = (List<GOCSet>)data;
        }

        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);
            EnableButtons();
            numberInput = 0;

            ButtonContainer.gameObject.SetActive(true);
            ClearButton.interactable = true;

            currentSet = DataPool[questionIndex];

            Yard.Setup(currentSet.Cells, currentSet.Directions);

            ButtonContainer.CreateButtons(currentSet.RowColumn.Row, currentSet.RowColumn.Column, currentSet.Buttons.Count, currentSet.ShuffledList);

            for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
            {
                // Buttons are set up in set.Buttons order. Press index i therefore maps to
                // currentSet.Buttons[i].
                ButtonContainer.Buttons[i].GetComponent<DirectionButton>().Setup(currentSet.Buttons[i]);

                int index = i;
                ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(() => OnButtonClick(index));
            }
        }

        public override void OnButtonClick(int buttonIndex)
        {
            if (!QuestionIsActive)
                return;
            base.OnButtonClick(buttonIndex);

            numberInput += 1;

            Yard.AddDirection(currentSet.Buttons[buttonIndex]);

            // Input locks once the presses match the path length. For example, 5 cells need 4
            // presses.
            if (numberInput >= currentSet.Directions.Count)
            {
                ClearButton.interactable = false;
                DisableButtons();
                Yard.StartMoveObject();
            }
        }

        protected override Vector2 GetButtonTransform(int index)
        {
            return ButtonContainer.Buttons[index].transform.position;
        }

        public override void OnCorrect()
        {
            base.OnCorrect();
            GameBody.Instance.CreateABall(Player, 1f);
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
            ResultBoard.SetActive(true);
            ButtonContainer.gameObject.SetActive(false);
            ClearButton.interactable = false;
        }

        /// <summary>
        /// After a wrong route the yard and input are restored, so the same question can be tried
        /// again.
        /// </summary>
        public override void OnAfterWrongAquestion()
        {
            Yard.Reset();
            ClearButton.interactable = true;
            EnableButtons();
            numberInput = 0;
        }
    }
}
