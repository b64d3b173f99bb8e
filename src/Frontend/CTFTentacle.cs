using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Frontend;

namespace Frontend
{
    /// <summary>
    /// Each button index drives the fuse, the bomb slot and the button at that same index. The
    /// question ends once every fuse has been defused.
    /// </summary>
    public class CTFTentacle : Tentacle
    {
        public GameObject[] Buttons;
        public FuseBehaviours[] Fuses;
        public CTFBombSlot[] BombSlots;

        private List<CTFSet> DataPool;
        private CTFSet currentSet;
        private int defusedNumber;

        public override void Start()
        {
            base.Start();
            CTFRouter.Instance.TentacleReady();

            for (int i = 0; i < Buttons.Length; i++)
            {
                // This copies the loop variable so that each listener keeps its own index. A C#
                // for-loop variable is shared by all iterations, so capturing i directly would
                // make every lambda see Buttons.Length.
                int index = i;
                Buttons[i].GetComponent<Button>().onClick.AddListener(() => OnButtonClick(index));
            }

        }

        public override void SetDataPool(object data)
        {
            base.SetDataPool(data);
            DataPool = (List<CTFSet>)data;
        }

        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);
            // The counter is reset here because OnCorrect compares it with Fuses.Length to decide
            // when the question ends.
            defusedNumber = 0;
            EnableButtons();

            currentSet = DataPool[questionIndex];

            // Buttons, BombSlots and currentSet.SetValues are indexed by the fuse index, so each
            // must hold at least Fuses.Length items.
            for (int i = 0; i < Fuses.Length; i++)
            {
                Fuses[i].Initialize(currentSet.SetValues[i]);
                BombSlots[i].Init(null);
                Buttons[i].transform.localScale = new Vector2(0.8f, 0.8f);
            }

        }

        public override void OnButtonClick(int buttonIndex)
        {
            // Clicks that arrive after the question has ended are dropped before the base handler
            // sees them.
            if (!QuestionIsActive)
                return;

            base.OnButtonClick(buttonIndex);

            var currentButton = Buttons[buttonIndex];
            if (Fuses[buttonIndex].Defuse())
            {
                Fuses[buttonIndex].Hide();
                BombSlots[buttonIndex].SetCorrect();
                OnCorrect(currentButton);
            }
            else
            {
                BombSlots[buttonIndex].SetWrong();
                OnWrong(currentButton);
            }
        }

        public override void OnCorrect(GameObject button)
        {
            base.OnCorrect(button);
            GameBody.Instance.CreateABall(Player, 0.5f);

            defusedNumber++;
            // For example, four fuses need four correct clicks before EndAQuestion runs.
            if (defusedNumber >= Fuses.Length)
            {
                EndAQuestion();
            }
        }

        public override void OnAfterCorrectAquestion(GameObject button)
        {
            base.OnAfterCorrectAquestion(button);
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


    }
}
