/*
 * Button action that makes a random set of the victim's buttons vanish and reappear in each
 * other's places. Execute stops an active run, copies the duration per attack and runs the base
 * Execute. OnExecute calls Teleport, which shrinks each chosen button to zero scale and moves it
 * to the next button's stored position once the shrink ends. It then grows the button back to its
 * stored Scale after a delay equal to the fade-out time. Reset restores the stored position and
 * scale of every button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Power
{
    public class TeleportHandler : ButtonActionHandler
    {
        [SerializeField]
        public TeleportActionConfig TeleportActionConfig;

        public override void Execute(PlayerPosition fromPlayer, PlayerPosition toPlayer)
        {
            if (IsActive)
            {
                Stop();
            }
            DurationPerAttack = TeleportActionConfig.DurationPerAttack;
            base.Execute(fromPlayer, toPlayer);
        }

        protected override void OnExecute()
        {
            Teleport();
        }

        void Teleport()

        {
            bool run = CheckCanRun();
            if (!run) return;
            // Max + 1 is needed because the int overload of Random.Range excludes the upper bound.
            int randomNumber = UnityEngine.Random.Range(TeleportActionConfig.Min, TeleportActionConfig.Max + 1);
            List<GameObject> randomList = Ulti.RandomUniqueListFromList
                 (Buttons, randomNumber);
            List<Vector2> listPosition = new List<Vector2>();
            foreach (var item in randomList)
            {
                var position = item.GetComponent<PowerVictimButton>().Position;
                listPosition.Add(new Vector2(position.x, position.y));
            }

            for (int i = 0; i < randomList.Count; i++)
            {
                GameObject item = randomList[i];
                PowerVictimButton MyItem = item.GetComponent<PowerVictimButton>();
                // The index wraps, so the last chosen button takes the first one's old place, as
                // in the cycle A to B, B to C, C to A.
                int nextIndex = (i + 1) % randomList.Count;
                Vector2 nextPosition = listPosition[nextIndex];
                // Position and transform change only when the shrink completes, so the jump
                // happens while the button is at scale zero. MyItem and nextPosition are declared
                // inside the loop, so each callback keeps its own button and target.
                Tweens.Add(LeanTween.scale(MyItem.gameObject, Vector2.zero, TeleportActionConfig.FadeOutTime).setOnComplete(() =>
                {
                    MyItem.Position = nextPosition;
                    MyItem.transform.position = nextPosition;
                }).id);

                // A delay equal to FadeOutTime starts the grow right after the shrink. For
                // example, 0.3 seconds out and 0.2 seconds in take 0.5 seconds in total.
                Tweens.Add(LeanTween.scale(MyItem.gameObject, MyItem.Scale, TeleportActionConfig.FadeInTime).setDelay(TeleportActionConfig.FadeOutTime).id);
            }
        }

        public override void Reset()
        {
            base.Reset();
            foreach (var item in Buttons)
            {
                PowerVictimButton MyItem = item.GetComponent<PowerVictimButton>();
                item.transform.position = MyItem.Position;
                // Scale is restored as well, because a button caught partway through a fade would
                // otherwise keep a partial size.
                item.transform.localScale = MyItem.Scale;
            }
        }
    }
}
