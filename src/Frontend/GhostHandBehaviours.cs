using UnityEngine;

namespace Frontend
{
    /// <summary>
    /// The hand that shows a player's moves: it rests, clenches when the other player wins the
    /// question, moves onto the button the bot is about to tap, and is dazed while stunned.
    /// </summary>
    public class GhostHandBehaviours : MonoBehaviour
    {
        public enum State
        {
            Default,
            Clench,
            MoveToButton,
            WTF
        }

        public Animator Animator;

        /// <summary>
        /// Seconds the hand takes to reach a button; the bot starts its move 0.3 s before the tap.
        /// </summary>
        public float MoveTime = 0.3f;

        private Vector3 restPosition;

        void Awake()
        {
            restPosition = transform.position;
        }

        /// <summary>
        /// data is the button's position for MoveToButton and the stun duration for WTF, after
        /// which the hand goes back to Default.
        /// </summary>
        public void ChangeState(State state, object data = null)
        {
            Animator.SetTrigger(state.ToString());
            switch (state)
            {
                case State.Default:
                    CancelInvoke("BackToDefault");
                    LeanTween.cancel(gameObject);
                    transform.position = restPosition;
                    break;
                case State.MoveToButton:
                    LeanTween.cancel(gameObject);
                    LeanTween.move(gameObject, (Vector2)data, MoveTime);
                    break;
                case State.WTF:
                    CancelInvoke("BackToDefault");
                    Invoke("BackToDefault", (float)data);
                    break;
            }
        }

        void BackToDefault()
        {
            ChangeState(State.Default);
        }
    }
}
