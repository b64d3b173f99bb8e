/*
 * Runs a true-or-false color-and-shape round for one player. Each sub-question shows a shape
 * sprite tinted with a color, with a color name and a shape name as text, and the player judges it
 * against the item's IsCorrect flag. Correct answers fill a tracker and move to the next item;
 * wrong answers only set the bulbs to Wrong. After the last item, EndAQuestion runs, and
 * ShowResult sets the win or lose visuals.
 */
using Backend;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine;


namespace Frontend
{

    public class RWSTentacle : Tentacle
    {

        /// <summary>
        /// Lookup tables that turn an item's ColorId and ShapeId into a display color and a sprite.
        /// </summary>
        public ColorPack ColorConfigPack;
        public ShapePack ShapeConfigPackage;
        /// <summary>
        /// One tracker per item, indexed by subquestionIndex.
        /// </summary>
        public QuestionTracker[] Trackers;
        public GameShowBody GameShowBody;
        public LightBulbsController LightBulbsController;
        public GameObject ColorShapeObject;
        public GameObject TruetButton;
        public GameObject FalseButton;


        List<RWSSet> DataPool;
        RWSSet currentSet;
        int subquestionIndex;

        ColorShapeSimple subSet;

        float startSubQuestionTime;

        // Use this for initialization
        public override void Start()
        {
            base.Start();
            RWSRouter.Instance.TentacleReady();
            // Index 0 is the False button and 1 is the True button, matching OnButtonClick and
            // GetButtonTransform.
            FalseButton.GetComponent<Button>().onClick.AddListener(() => { OnButtonClick(0); });
            TruetButton.GetComponent<Button>().onClick.AddListener(() => { OnButtonClick(1); });
        }

        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            DataPool = (List<RWSSet>)data;
        }


        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);
            // Visual state is cleared before the new set so no earlier result is still shown.
            GameShowBody.ChangeState(GameShowBody.State.None);
            LightBulbsController.ChangeState(LightBulbsController.State.None);
            EnableButtons();
            currentSet = DataPool[questionIndex];

            foreach (var item in Trackers)
            {
                item.SetSetTracker();
            }

            subquestionIndex = 0;
            StartSubquestion();
        }

        void StartSubquestion()
        {
            // Components on this GameObject that have an OnStartASubQuestion method receive the
            // item index; a missing receiver is allowed.
            SendMessage("OnStartASubQuestion", subquestionIndex, SendMessageOptions.DontRequireReceiver);
            // CalculateScoreTime measures the time from this stamp.
            startSubQuestionTime = Time.realtimeSinceStartup;
            clickCounter = 0;
            subSet = currentSet.SetValues[subquestionIndex];


            var changeImageComponent = ColorShapeObject.GetComponent<ChangeImageComponent>();
            // The sprite comes from the shape id and the tint from the color id, both looked up in
            // the config packs.
            changeImageComponent.SetImage(GetShape(subSet.ShapeId).Shape);
            changeImageComponent.SetColor(GetColor(subSet.ColorId).Color);

            // The text puts the item's color name on one line and its shape name on the next.
            var txt = subSet.ColorName + "\n" + subSet.ShapeName;
            ColorShapeObject.GetComponent<ChangeTextComponent>().SetText(txt);
        }


        public override void OnButtonClick(int buttonIndex)
        {
            // Input is dropped while the question is inactive.
            if (!QuestionIsActive) return;
            base.OnButtonClick(buttonIndex);

            GameObject button;
            bool buttonResponse;
            if (buttonIndex == 0)
            {
                button = FalseButton;
                buttonResponse = false;
            }
            else
            {
                button = TruetButton;
                buttonResponse = true;
            }



            // For example, an item with IsCorrect true answered with True (index 1) counts as
            // correct.
            if (subSet.IsCorrect == buttonResponse)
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
            LightBulbsController.ChangeState(LightBulbsController.State.Correct);
            Trackers[subquestionIndex].Fill();
            subquestionIndex++;
            // Reaching the end of SetValues ends the question; otherwise the next item is shown.
            if (subquestionIndex >= currentSet.SetValues.Count)
            {
                EndAQuestion();
            }
            else
            {
                StartSubquestion();
            }
        }


        public override void OnWrong(GameObject button)
        {
            base.OnWrong(button);
            // The same item stays on screen after a wrong answer.
            LightBulbsController.ChangeState(LightBulbsController.State.Wrong);

        }


        public override void OnAfterCorrectAquestion(GameObject button)
        {
            base.OnAfterCorrectAquestion(button);
            // The pressed button is reset after the correct-answer step.
            button.GetComponent<ButtonResponseComponent>().ResetButton();
        }


        public override void ShowResult(EndQuestionData data)
        {
            base.ShowResult(data);
            HideButtons();


            // Win visuals only appear when the reported position equals this player.
            if (data.PlayerPosition == Player)
            {
                GameShowBody.ChangeState(GameShowBody.State.Happy);
                LightBulbsController.ChangeState(LightBulbsController.State.Win);
                ResultBoard.GetComponent<ResultBoard>().EndSet(Player, true);
            }
            else
            {
                GameShowBody.ChangeState(GameShowBody.State.Sad);
                LightBulbsController.ChangeState(LightBulbsController.State.None);
                ResultBoard.GetComponent<ResultBoard>().EndSet(Player, false);
            }
        }


        protected override Vector2 GetButtonTransform(int index)
        {
            if (index == 0) return FalseButton.transform.position;
            return TruetButton.transform.position;
        }

        /// <summary>
        /// Linear search that returns the first entry with a matching ColorId, or
        /// default(ColorVariable) if none matches, so every id used in the sets needs an entry in
        /// the pack.
        /// </summary>
        ColorVariable GetColor(ColorId Id)
        {
            foreach (var item in ColorConfigPack.ColorValues)
            {

                if (item.ColorId == Id)
                {
                    return item;
                }
            }

            return default(ColorVariable);
        }

        /// <summary>
        /// Returns the first shape entry with the given id, or default(ShapeVariable) when the pack
        /// has no match.
        /// </summary>
        ShapeVariable GetShape(ShapeId Id)
        {
            foreach (var item in ShapeConfigPackage.ShapeVariables)
            {
                if (item.ShapeId == Id) return item;
            }

            return default(ShapeVariable);
        }

        /// <summary>
        /// Seconds since the current item appeared, measured with realtimeSinceStartup.
        /// </summary>
        protected override float CalculateScoreTime()
        {
            var currentTime = Time.realtimeSinceStartup;
            return currentTime - startSubQuestionTime;
        }
    }
}
