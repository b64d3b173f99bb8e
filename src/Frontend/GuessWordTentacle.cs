/*
 * Runs the word-guessing game for one player. Each letter button tap writes its value into the
 * next input cell, hides the button and records its index, so the clear button can undo taps in
 * reverse order. On a correct answer it colours the cells and ends the question. On a wrong answer
 * it shakes the cells, and after the base delay it wipes all input and shows every button again.
 * ShowResult hides the input cells and sets the TV figure to win or lose. GetValueFromButton is
 * virtual and returns an empty string in this class.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Frontend
{
    public class GuessWordTentacle : TimerTentacle
    {
        public GWTVBehaviour GWTVBehaviour;
        public Button ClearButton;

        public NewButtonContainer ButtonContainer;
        public InputCellContainerBehaviours InputCellContainer;

        /// <summary>
        /// inputCellIndex is the number of letters currently entered. It decides when the clear
        /// button turns off.
        /// </summary>
        protected int inputCellIndex;
        protected List<string> selectedChar = new List<string>();
        /// <summary>
        /// Tapped button indices are kept in tap order, so the last entry is the button to restore
        /// on clear.
        /// </summary>
        protected List<int> ButtonIndex = new List<int>();

        public override void Start()
        {
            base.Start();
            ClearButton.onClick.AddListener(OnClearButtonClick);

        }

        void OnClearButtonClick()
        {
            // Undoes one letter: it lowers the count, disables clear when none are left and clamps
            // at zero. It then drops the last letter, shows its button again and blanks the last
            // filled cell. With two letters entered, one press leaves one and clear stays on; a
            // second press leaves zero and turns clear off.
            inputCellIndex--;
            if (inputCellIndex <= 0)
            {
                DisableClearButton();
            }
            inputCellIndex = inputCellIndex < 0 ? 0 : inputCellIndex;
            selectedChar.RemoveAt(selectedChar.Count - 1);
            int buttonIndex = ButtonIndex.Count - 1;


            ButtonContainer.Buttons[ButtonIndex[buttonIndex]].SetActive(true);
            ButtonIndex.RemoveAt(buttonIndex);

            InputCellContainer.ClearLastFill();

        }

        void ShowButton()
        {
            foreach (GameObject b in ButtonContainer.Buttons)
            {
                b.SetActive(true);
            }
        }

        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);
            InputCellContainer.gameObject.SetActive(true);
            ButtonContainer.gameObject.SetActive(true);
            // Clear stays off until the first letter is tapped.
            DisableClearButton();

            selectedChar.Clear();
            inputCellIndex = 0;
        }

        public override void OnButtonClick(int buttonIndex)
        {
            //==========Tentacle controll
            if (!QuestionIsActive)
            {
                return;
            }
            base.OnButtonClick(buttonIndex);

            EnableClearButton();
            ButtonIndex.Add(buttonIndex);

            //==========Tentacle controll
            string selectedValue = GetValueFromButton(buttonIndex);
            selectedChar.Add(selectedValue);
            InputCellContainer.SetValueToCell(selectedValue);
            // Hiding the tapped button keeps one letter tile from being used twice.
            ButtonContainer.Buttons[buttonIndex].SetActive(false);


            inputCellIndex++;
        }

        protected virtual string GetValueFromButton(int buttonIndex)
        {

            return string.Empty;
        }


        /// <summary>
        /// Unlike the base version, which only shows ResultBoard, this also keeps PlayArea visible
        /// and hides the letter buttons.
        /// </summary>
        protected override void OnShowResult()
        {
            ResultBoard.SetActive(true);
            PlayArea.SetActive(true);
            ButtonContainer.gameObject.SetActive(false);
        }

        public override void OnCorrect()
        {
            base.OnCorrect();
            DisableClearButton();

            InputCellContainer.CorrectResponse();
            EndAQuestion();
        }

        public override void OnWrong()
        {
            base.OnWrong();
            // The cells and TV figure show the error, but the question stays open for another try.
            GWTVBehaviour.ChangeState(global::GWTVBehaviour.State.Wrong);
            DisableClearButton();
            InputCellContainer.IncorrectResponse();

        }

        public override void OnAfterCorrectAquestion()
        {
            base.OnAfterCorrectAquestion();
        }

        /// <summary>
        /// Runs 0.5 s after a wrong answer. It resets the cell fill, tap history and letter count
        /// and shows all buttons, so the player starts the word over.
        /// </summary>
        public override void OnAfterWrongAquestion()
        {
            base.OnAfterWrongAquestion();

            InputCellContainer.ClearFill();
            ButtonIndex.Clear();
            inputCellIndex = 0;

            foreach (GameObject b in ButtonContainer.Buttons)
            {
                b.SetActive(true);
            }
            // OnWrong disabled the buttons; they take taps again while the question is on.
            if (QuestionIsActive)
            {
                EnableButtons();
            }

            selectedChar.Clear();
        }

        public override void ShowResult(EndQuestionData data)
        {
            base.ShowResult(data);
            InputCellContainer.gameObject.SetActive(false);


            if (data.PlayerPosition == Player)
            {
                GWTVBehaviour.ChangeState(global::GWTVBehaviour.State.Win);
                this.ResultBoard.GetComponent<ResultBoard>().EndSet(Player, true);
            }
            else
            {
                GWTVBehaviour.ChangeState(global::GWTVBehaviour.State.Lose);
                this.ResultBoard.GetComponent<ResultBoard>().EndSet(Player, false);
            }

            DisableClearButton();
        }

        void ClearInput()
        {
            inputCellIndex = 0;
        }

        void DisableClearButton()
        {
            // The clear button must carry a CanvasGroup; half alpha plus no interaction is the
            // disabled look used throughout.
            ClearButton.GetComponent<CanvasGroup>().alpha = 0.5f;
            ClearButton.GetComponent<CanvasGroup>().interactable = false;
        }
        void EnableClearButton()
        {
            ClearButton.GetComponent<CanvasGroup>().alpha = 1f;
            ClearButton.GetComponent<CanvasGroup>().interactable = true;
        }
    }
}
