/*
 * Code slot that shows a colored shape, with an extra Response image marking the outcome. Init and
 * SetValue paint the slot's shape and color, and SetFocus uncovers it. SetCorrect shows the
 * response and the indicators in the correct color without calling the base. SetWrong shows the
 * response in the active color. Reset returns the slot to covered, unfocused and active-colored.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Frontend
{
    public class MTSBombSlot : BombSlot
    {
        public Image Response;
        public override void Start()
        {
            base.Start();
            Response.gameObject.SetActive(false);
        }
        public override void Init(object data = null)
        {
            base.Init(data);
            // Init may be called without data; the slot then keeps its current image.
            if (data != null)
            {
                ColorShapeCore value = (ColorShapeCore)data;
                ChangeImageComponent changeImage = SlotObject.GetComponent<ChangeImageComponent>();
                changeImage.SetImage(value.Shape);
                changeImage.SetColor(value.Color);
            }
        }
        public void SetValue(ColorShapeCore value)
        {
            ChangeImageComponent changeImage = SlotObject.GetComponent<ChangeImageComponent>();
            changeImage.SetImage(value.Shape);
            changeImage.SetColor(value.Color);

        }
        public void Reset()
        {
            RemoveFocus();
            CoverObject.SetActive(true);
            SlotObject.SetActive(false);
            Response.gameObject.SetActive(false);
            for (int i = 0; i < Indicators.Length; i++)
            {
                Indicators[i].color = ActiveColor;
            }
        }
        public override void SetFocus()
        {
            base.SetFocus();
            CoverObject.SetActive(false);
            SlotObject.SetActive(true);
        }
        /// <summary>
        /// Builds the whole correct-state display itself: the response, the uncovered slot and
        /// every indicator in the correct color.
        /// </summary>
        public override void SetCorrect()
        {
            Response.gameObject.SetActive(true);
            Response.color = CorrectColor;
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
            Response.color = ActiveColor;
            Response.gameObject.SetActive(true);
        }
    }
}
