/*
 * Shape slot for the code bomb. It hides the guessed coloured shape under a cover until SetValue
 * reveals it. It recolours its indicators for the reset and correct states.
 */
using UnityEngine;

namespace Frontend
{
    public class GTCSBombSlot : BombSlot
    {
        public UnityEngine.UI.Image Response;

        public override void Start()
        {
            base.Start();
            Response.gameObject.SetActive(false);
        }

        public override void Init(object data = null)
        {
            base.Init(data);
            CoverObject.SetActive(true);
            // Without data the slot only gets its cover. With data, the data must be a
            // ColorShapeCore or the cast throws, and the shape and colour are preloaded while the
            // slot is still covered.
            if (data != null)
            {
                var value = (ColorShapeCore)data;
                ChangeImageComponent q = SlotObject.GetComponent<ChangeImageComponent>();
                q.SetImage(value.Shape);
                q.SetColor(value.Color);
            }
        }

        public void SetValue(ColorShapeCore value)
        {
            CoverObject.SetActive(false);
            SlotObject.SetActive(true);
            ChangeImageComponent q = SlotObject.GetComponent<ChangeImageComponent>();
            q.SetImage(value.Shape);
            q.SetColor(value.Color);
        }

        public void Reset()
        {
            RemoveFocus();
            CoverObject.SetActive(true);
            SlotObject.SetActive(false);
            for (int i = 0; i < Indicators.Length; i++)
            {
                Indicators[i].color = ActiveColor;
            }
        }

        public override void SetFocus()
        {
            base.SetFocus();
        }

        public override void SetCorrect()
        {
            // Unlike the digit slot, the shown value keeps its own colour and only the indicators
            // turn CorrectColor.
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
        }

    }
}
