/*
 * Numeric code slot: Init writes the code number into the slot's Text, SetFocus uncovers the slot
 * and tints the number with the active color, and SetCorrect recolors it with the correct color.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Frontend
{
    public class MTNBombSlot : BombSlot
    {
        public override void Start()
        {
            base.Start();
        }
        public override void Init(object data = null)
        {
            base.Init(data);
            SlotObject.GetComponent<Text>().text = ((int)data).ToString();

        }
        public override void SetFocus()
        {
            base.SetFocus();
            CoverObject.SetActive(false);
            SlotObject.SetActive(true);
            SlotObject.GetComponent<Text>().color = ActiveColor;
        }
        public override void SetCorrect()
        {
            base.SetCorrect();

            SlotObject.GetComponent<Text>().color = CorrectColor;
        }
    }
}
