/*
 * Button action that swaps the places of a random set of the victim's buttons in a cycle. Execute
 * stops an active run, copies the duration per attack from the config and runs the base Execute.
 * OnExecute then calls Shuffle, which tweens each chosen button to the next one's stored Position
 * and records the new Position at once. Reset snaps every button back to its recorded Position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Power
{
    public class ShuffleHandler : ButtonActionHandler
    {
        [SerializeField]
        public ShuffleActionConfig ShuffleConfig;

        public override void Execute(PlayerPosition fromPlayer, PlayerPosition toPlayer)
        {
            if (IsActive)
            {
                Stop();
            }
            DurationPerAttack = ShuffleConfig.DurationPerAttack;
            base.Execute(fromPlayer, toPlayer);
        }

        protected override void OnExecute()
        {
            Shuffle();
        }

        void Shuffle()

        {
            Debug.Log("exe");
            bool run = CheckCanRun();
            if (!run) return;
            Debug.Log("runnnn");
            // Max + 1 lets Max itself be chosen, because the int overload of Random.Range excludes
            // the upper bound.
            int randomNumber = UnityEngine.Random.Range(ShuffleConfig.Min, ShuffleConfig.Max + 1);
            List<GameObject> randomList = Ulti.RandomUniqueListFromList
                 (Buttons, randomNumber);
            // The old positions are copied first, so the cycle still reads them after earlier
            // buttons have had their Position overwritten in the loop below.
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
                // The index wraps to zero, so the last button takes the first one's place. With
                // buttons A, B and C, A moves to B's spot, B to C's and C to A's.
                int nextIndex = (i + 1) % randomList.Count;
                Vector2 nextPosition = listPosition[nextIndex];
                // Time is distance divided by speed, so every button moves at the same pace. For
                // example, 200 units at Speed 100 takes 2 seconds. A single chosen button gets
                // distance 0 and stays where it is.
                float time = Vector2.Distance(MyItem.Position, nextPosition) / ShuffleConfig.Speed;
                Tweens.Add(LeanTween.move(item, nextPosition, time).id);
                // Position is updated before the tween finishes, so a Reset during the move snaps
                // the button to its destination.
                MyItem.Position = nextPosition;
            }
        }

        public override void Reset()
        {
            base.Reset();
            Debug.Log("DSfdsfdsfds");
            foreach (var item in Buttons)
            {
                // This sets the world position, the same space that LeanTween.move animates.
                item.transform.position = item.GetComponent<PowerVictimButton>().Position;
            }
            if (Buttons != null) Debug.Log("abcfsfsd " + Buttons.Count);
        }
    }
}
