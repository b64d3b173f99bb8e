/*
 * Runs the wing question on screen for one player. It takes the set pool, shows the question text,
 * builds a button grid for each subquestion and checks each click against the winged animal's
 * name. StartAQuestion resets the subquestion index and StartSubquestion reads it.
 * OnAfterCorrectAquestion advances the index and either builds the next grid or ends the question
 * once every subset has been answered. Each correct answer spawns a ball for this player.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Frontend
{
    public class SAADTentacle : Tentacle
    {
        public AnimalPackage AnimalPackage;
        public Text QuestionText;
        public NewButtonContainer ButtonContainer;
        protected List<SAADSet> DataPool;
        protected SAADSet currentSet;
        int subquestionIndex;

        public override void Start()
        {
            base.Start();
            SAADRouter.Instance.TentacleReady();
        }

        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            // The cast requires the list built by SAADDataFactory; any other type throws.
            DataPool = (List<SAADSet>)data;
        }

        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);

            currentSet = DataPool[questionIndex];
            // The text is the same for every set, because every SAAD set asks the same thing.
            QuestionText.text = "Which animal\n<size=60><b>has wings?</b></size>";

            subquestionIndex = 0;

            StartSubquestion();
        }

        void StartSubquestion()
        {
            SAADSubSet subSet = currentSet.SubSets[subquestionIndex];
            // The grid layout comes from ShuffledList, and each button i is given the text of
            // Options[i] below.
            ButtonContainer.CreateButtons(subSet.RowColumn.Row, subSet.RowColumn.Column, subSet.Options.Count, subSet.ShuffledList);

            for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
            {
                ButtonContainer.Buttons[i].GetComponent<ChangeTextComponent>().SetText(subSet.Options[i]);
                // The copy gives each listener its own index instead of the shared loop variable's
                // final value.
                int index = i;
                ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(() => OnButtonClick(index));
            }

            // Calls OnStartASubQuestion on any component of this GameObject that has it, such as a
            // bot's handler; if none has it, nothing happens.
            SendMessage("OnStartASubQuestion", subquestionIndex, SendMessageOptions.DontRequireReceiver);
        }

        public override void OnButtonClick(int buttonIndex)
        {
            // Clicks made while no question is active are ignored.
            if (!QuestionIsActive) return;

            base.OnButtonClick(buttonIndex);

            GameObject button = ButtonContainer.Buttons[buttonIndex];
            SAADSubSet subset = currentSet.SubSets[subquestionIndex];
            string answer = subset.Options[buttonIndex];

            // Correctness is decided by comparing names, not positions.
            if (answer == subset.NameAnimalCorrect)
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
            // The index does not change here, so until OnAfterCorrectAquestion runs it still
            // points at the subquestion just answered.
            GameBody.Instance.CreateABall(Player, 1f);
        }

        public override void OnAfterCorrectAquestion(GameObject button)
        {
            base.OnAfterCorrectAquestion(button);

            // back to next subquestion
            subquestionIndex++;
            // Only the button that was answered correctly is destroyed.
            Destroy(button);

            // Check is end of a question
            if (subquestionIndex >= currentSet.SubSets.Count)
            {
                EndAQuestion();
            }
            else
            {
                StartSubquestion();
            }
        }

        public override void ShowResult(EndQuestionData data)
        {
            base.ShowResult(data);

            // EndSet is told whether this player holds the winning position.
            if (data.PlayerPosition == Player)
            {
                ResultBoard.GetComponent<ResultBoard>().EndSet(Player, true);
            }
            else
            {
                ResultBoard.GetComponent<ResultBoard>().EndSet(Player, false);
            }

        }

        protected override Vector2 GetButtonTransform(int index)
        {
            // An index past the last button falls back to the first button's position, so at least
            // one button must exist.
            if (index >= ButtonContainer.Buttons.Count)
            {
                return ButtonContainer.Buttons[0].transform.position;
            }
            return ButtonContainer.Buttons[index].transform.position;
        }
    }
}
