/*
 * Front end of the MTN mode, where the player enters a code one digit at a time. StartAQuestion
 * builds the number buttons, gives each bomb slot its code digit and starts subquestion 0. Each
 * subquestion focuses one slot and broadcasts OnStartASubQuestion through SendMessage, so other
 * components on the same GameObject can react. A click is judged against the code digit of the
 * current slot. A correct click spawns a ball and advances subquestionIndex, then either focuses
 * the next slot or ends the question once every code digit is matched.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
namespace Frontend
{

    public class MTNTentacle : Tentacle
    {
        public NewButtonContainer ButtonContainer;
        public MTNBombSlot[] BombSlots;
        private List<MTNSet> DataPool;
        private MTNSet currentSet;
        private int subquestionIndex;

        public override void Start()
        {
            base.Start();
            MTNRouter.Instance.TentacleReady();
        }
        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            DataPool = (List<MTNSet>)data;
        }
        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);
            currentSet = DataPool[questionIndex];
            ButtonContainer.CreateButtons(currentSet.RowColumn.Row, currentSet.RowColumn.Column,
                currentSet.Options.Count, currentSet.ShuffledList);
            for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
            {
                ButtonContainer.Buttons[i].GetComponent<ChangeTextComponent>().SetText(currentSet.Options[i].ToString());
                int index = i;
                ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(
                    () =>
                    {
                        OnButtonClick(index);
                    }
                );
            }

            // Slots are filled by position from Codes, so there can be no more slots than code
            // digits.
            for (int i = 0; i < BombSlots.Length; i++)
            {
                BombSlots[i].Init(currentSet.Codes[i]);
            }
            // Reset before StartSubquestion, which uses this index to pick the slot to focus.
            subquestionIndex = 0;
            StartSubquestion();
        }

        private void StartSubquestion()
        {
            SendMessage("OnStartASubQuestion", subquestionIndex, SendMessageOptions.DontRequireReceiver);
            BombSlots[subquestionIndex].SetFocus();
        }
        public override void OnButtonClick(int buttonIndex)
        {
            if (!QuestionIsActive)
            {
                return;
            }
            base.OnButtonClick(buttonIndex);
            GameObject clickedButton = ButtonContainer.Buttons[buttonIndex];
            // Values are compared, not positions; the options are distinct, so only the button
            // showing the current code digit matches.
            if (currentSet.Options[buttonIndex] == currentSet.Codes[subquestionIndex])
            {
                BombSlots[subquestionIndex].SetCorrect();
                OnCorrect(clickedButton);
            }
            else
            {
                BombSlots[subquestionIndex].SetWrong();
                OnWrong(clickedButton);
            }
        }
        public override void OnCorrect(GameObject button)
        {
            base.OnCorrect(button);
            GameBody.Instance.CreateABall(Player, 0.5f);
            subquestionIndex++;
            // With four code digits, the fourth correct click makes the index 4 and ends the
            // question.
            if (subquestionIndex >= currentSet.Codes.Count)
            {
                EndAQuestion();
            }
            else
            {
                StartSubquestion();
            }
        }
        public override void OnAfterCorrectAquestion(GameObject button)
        {
            base.OnAfterCorrectAquestion(button);
            button.GetComponent<ButtonResponseComponent>().ResetButton();

        }

        public override void ShowResult(EndQuestionData data)
        {
            base.ShowResult(data);
            // Reports a win on this player's result board only when the ending data names this
            // player.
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
            return ButtonContainer.Buttons[index].transform.position;
        }
    }
}
