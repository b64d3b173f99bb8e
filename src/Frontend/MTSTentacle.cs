/*
 * Front end of the MTS mode, where the code is a sequence of colored shapes entered one at a time.
 * StartAQuestion paints each button from the set's values, loads each bomb slot with its code
 * pairing and begins subquestion 0. Each subquestion broadcasts OnStartASubQuestion through
 * SendMessage and focuses its slot. A click matches only when both color and shape equal the
 * current code pairing. A correct click spawns a ball and moves to the next slot, or ends the
 * question after the last one. GetColorShape turns stored ids into the actual color and sprite
 * from the two config packs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
namespace Frontend
{
    public class MTSTentacle : Tentacle
    {
        public ColorPack ColorConfigPack;
        public ShapePack ShapeConfigPackage;
        public NewButtonContainer ButtonContainer;
        public MTSBombSlot[] BombSlots;
        private List<MTSSet> DataPool;
        private MTSSet currentSet;
        private int subquestionIndex;
        public override void Start()
        {
            base.Start();
            MTSRouter.Instance.TentacleReady();
        }
        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            DataPool = (List<MTSSet>)data;
        }
        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);
            currentSet = DataPool[questionIndex];
            ButtonContainer.CreateButtons(currentSet.RowColumn.Row, currentSet.RowColumn.Column,
                currentSet.ColorShapeValues.Count, currentSet.ShuffledList);
            for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
            {
                // Button i is painted from ColorShapeValues[i], and its click handler reports that
                // same i, so clicks map straight back to the value list.
                ColorShapeCore value = GetColorShape(currentSet.ColorShapeValues[i]);
                ChangeImageComponent changeImage = ButtonContainer.Buttons[i].GetComponent<ChangeImageComponent>();
                changeImage.SetColor(value.Color);
                changeImage.SetImage(value.Shape);
                // A local copy, so that each listener keeps its own index instead of the shared
                // loop variable.
                int index = i;
                ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(
                    () =>
                    {
                        OnButtonClick(index);
                    }
                );
            }

            // Slots are filled in order from ColorShapeCodes, so there can be no more slots than
            // codes.
            for (int i = 0; i < BombSlots.Length; i++)
            {
                BombSlots[i].Init(GetColorShape(currentSet.ColorShapeCodes[i]));
            }
            subquestionIndex = 0;
            StartSubquestion();
        }
        public ColorShapeCore GetColorShape(ColorShapeSimple colorShapeSimple)
        {

            ColorShapeCore value = new ColorShapeCore();

            ColorVariable color = new ColorVariable();
            // The full pack is scanned and the last matching entry is kept; an id with no entry
            // leaves a default-constructed ColorVariable, and its Color is used.
            foreach (var item in ColorConfigPack.ColorValues)
            {
                if (item.ColorId == colorShapeSimple.ColorId)
                {
                    color = item;
                }
            }
            value.Color = color.Color;

            ShapeVariable shape = new ShapeVariable();
            foreach (var item in ShapeConfigPackage.ShapeVariables)
            {
                if (item.ShapeId == colorShapeSimple.ShapeId)
                {
                    shape = item;
                }
            }
            value.Shape = shape.Shape;
            return value;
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
            // The ids are compared field by field, so a match needs both the same color and the
            // same shape.
            if (currentSet.ColorShapeValues[buttonIndex].ColorId == currentSet.ColorShapeCodes[subquestionIndex].ColorId &&
                currentSet.ColorShapeValues[buttonIndex].ShapeId == currentSet.ColorShapeCodes[subquestionIndex].ShapeId)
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
            // Once the index passes the last code, e.g. reaching 4 after four matches, the
            // question ends instead of focusing another slot.
            if (subquestionIndex >= currentSet.ColorShapeCodes.Count)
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
            // Only the player named in the ending data gets a win on this board.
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
