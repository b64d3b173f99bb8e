/*
 * Digit slot for the code bomb. It switches between a cover and a text showing the guessed digit.
 * It colours that text and its indicators for the reset, correct and wrong states.
 */
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Button = UnityEngine.UI.Button;

namespace Frontend
{
    public class GTCBombSlot : BombSlot
    {
        public override void Start()
        {
            base.Start();
        }

        public override void Init(object data = null)
        {
            base.Init(data);
        }

        public void Reset()
        {
            // Returns the slot to its covered, empty look and paints every indicator ActiveColor,
            // the state ResetCode needs before a new attempt.
            RemoveFocus();
            CoverObject.SetActive(true);
            SlotObject.SetActive(false);

            for (int i = 0; i < Indicators.Length; i++)
            {
                Indicators[i].color = ActiveColor;
            }
        }

        public void SetValue(int value)
        {
            // Set back to white because SetCorrect and SetWrong recolour the same text.
            SlotObject.GetComponent<Text>().color = Color.white;
            SlotObject.GetComponent<Text>().text = value.ToString();
            CoverObject.SetActive(false);
            SlotObject.SetActive(true);
        }

        public override void SetFocus()
        {
            base.SetFocus();
        }

        public override void SetCorrect()
        {
            SlotObject.GetComponent<Text>().color = CorrectColor;
            RemoveFocus();
            CoverObject.SetActive(false);
            SlotObject.SetActive(true);

            for (int i = 0; i < Indicators.Length; i++)
            {
                Indicators[i].color = CorrectColor;
            }
        }

        public override void SetWrong()
        {
            base.SetWrong();
            SlotObject.GetComponent<Text>().color = ActiveColor;

        }
    }
}
