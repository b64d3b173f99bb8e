/*
 * A Tentacle that reacts to a timeout. ShowTimeUp closes the question, hides the buttons, shows
 * the result board as a loss and turns off this player's clicks. It then sends OnEndAQuestion and
 * OnTimeUp to the components on the same object, which may ignore them.
 */
using UnityEngine;

namespace Frontend
{
    public class TimerTentacle : Tentacle
    {
        public override void Start()
        {
            base.Start();
        }

        public virtual void ShowTimeUp()
        {
            // Set first, so OnButtonClick in subclasses such as MathTentacle ignores any late
            // click.
            QuestionIsActive = false;
            HideButtons();

            ResultBoard.SetActive(true);

            GameBody.Instance.SetEnableClickButton(Player, false);

            SendMessage("OnEndAQuestion" , SendMessageOptions.DontRequireReceiver);

            ResultBoard.GetComponent<ResultBoard>().EndSet(Player, false);
            SendMessage("OnTimeUp" , SendMessageOptions.DontRequireReceiver);
        }
    }
}
