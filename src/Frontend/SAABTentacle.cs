/*
 * Runs the leg-count question on screen for one player. It takes the set pool, shows the question
 * text, builds a button grid for each subquestion and checks each click against the correct name.
 * StartAQuestion resets the subquestion index, and StartSubquestion reads it. OnCorrect advances
 * the index, and OnAfterCorrectAquestion then either builds the next grid or ends the question
 * once every subset is done. Each correct answer also spawns a ball for this player.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Frontend
{
    public class SAABTentacle : Tentacle
    {
        public AnimalPackage AnimalPackage;
        public Text QuestionText;
        public NewButtonContainer ButtonContainer;
        protected List<SAABSet> DataPool;
        protected SAABSet currentSet;
        int subquestionIndex;

        public override void Start()
        {
            base.Start();
            SAABRouter.Instance.TentacleReady();
        }

        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            // The cast requires the list built by SAABDataFactory; any other type throws.
            DataPool = (List<SAABSet>)data;
        }

        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);

            currentSet = DataPool[questionIndex];
            // Rich-text tags show the set's leg count in large bold type under the first line.
            QuestionText.text = "Which animal has\n<size=60><b>" + currentSet.AnimalCountLegs + " legs?</b></size>";

            subquestionIndex = 0;

            StartSubquestion();
        }

        void StartSubquestion()
        {
            SAABSubSet subSet = currentSet.SubSets[subquestionIndex];
            // ShuffledList is passed for placing the buttons, while each button i is given the
            // text of Options[i] below.
            ButtonContainer.CreateButtons(subSet.RowColumn.Row, subSet.RowColumn.Column, subSet.Options.Count, subSet.ShuffledList);

            for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
            {
                ButtonContainer.Buttons[i].GetComponent<ChangeTextComponent>().SetText(subSet.Options[i]);
                // Copying i gives each listener its own value. Without the copy, every lambda
                // would capture the shared loop variable and report its final value.
                int index = i;
                ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(() => OnButtonClick(index));
            }

            // Calls OnStartASubQuestion on any component of this GameObject that has it, such as a
            // bot's handler; if none has it, nothing happens and no error is raised.
            SendMessage("OnStartASubQuestion", subquestionIndex, SendMessageOptions.DontRequireReceiver);
        }

        public override void OnButtonClick(int buttonIndex)
        {
            // Clicks made while no question is active are ignored.
            if (!QuestionIsActive) return;

            base.OnButtonClick(buttonIndex);

            GameObject button = ButtonContainer.Buttons[buttonIndex];
            SAABSubSet subset = currentSet.SubSets[subquestionIndex];
            string answer = subset.Options[buttonIndex];

            // The answer is matched by name, not by button position.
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

            GameBody.Instance.CreateABall(Player, 1f);
            // The index advances here, before OnAfterCorrectAquestion runs, so that method already
            // sees the next index. With five subsets, the fifth correct click makes it 5 and ends
            // the question.
            subquestionIndex++;
        }

        public override void OnAfterCorrectAquestion(GameObject button)
        {
            base.OnAfterCorrectAquestion(button);

            // Only the button that was answered correctly is removed.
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
            if(index >= ButtonContainer.Buttons.Count)
            {
                return ButtonContainer.Buttons[0].transform.position;
            }
            return ButtonContainer.Buttons[index].transform.position;
        }
    }
}
