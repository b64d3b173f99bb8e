/*
 * Button action that spins a random set of the victim's buttons. Execute copies the duration per
 * attack from the config and then runs the base Execute. OnExecute runs the base step and then
 * Rotate, which chooses the buttons and starts a looping full-turn tween on each one. Each tween
 * id is stored in Tweens. Reset sets every button's rotation back to zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Power
{
    public class RotateHandler : ButtonActionHandler
    {
        public RotateActionConfig RotateActionConfig;

        public override void Execute(PlayerPosition fromPlayer, PlayerPosition toPlayer)
        {
            // Assigned before base.Execute, so DurationPerAttack already holds this config's value
            // during that call.
            DurationPerAttack = RotateActionConfig.DurationPerAttack;
            base.Execute(fromPlayer, toPlayer);
        }

        protected override void OnExecute()
        {
            base.OnExecute();
            Rotate();
        }

        void Rotate()

        {
            bool run = CheckCanRun();
            if (!run) return;


            // The int overload of Random.Range excludes its upper bound, hence Max + 1. For
            // example, Min 2 and Max 4 pick 2, 3 or 4 distinct buttons.
            List<GameObject> randomNumber = Ulti.RandomUniqueListFromList
                (Buttons, UnityEngine.Random.Range(RotateActionConfig.Min, RotateActionConfig.Max + 1));
            // Seconds per full turn. At Speed 90 degrees per second, time is 360 / 90 = 4. A Speed
            // of zero gives an infinite time.
            float time = 360 / RotateActionConfig.Speed;
            Vector3 rotateAround = Vector3.forward;
            // NORMAL spins in the screen plane around z, FLIP_SIDE spins around y and FLIP_UP
            // spins around x. Any other value keeps the z axis set above.
            switch (RotateActionConfig.Type)
            {
                case RotateType.NORMAL:
                    rotateAround = Vector3.forward;
                    break;
                case RotateType.FLIP_SIDE:
                    rotateAround = Vector3.up;
                    break;
                case RotateType.FLIP_UP:
                    rotateAround = Vector3.right;
                    break;

            }
            foreach (var item in randomNumber)
            {

                var rectTransform = item.GetComponent<RectTransform>().localEulerAngles;
                // Each tween turns the button 360 degrees over time seconds and repeats up to 1000
                // times.
                Tweens.Add(LeanTween.rotateAroundLocal(item, rotateAround, 360, time).setLoopCount(1000).id);
            }
        }

        public override void Reset()
        {
            base.Reset();
            // Zeroing the local angles removes any partial turn that remains when the tweens end.
            foreach (var item in Buttons)
            {
                item.transform.localEulerAngles = Vector3.zero;
            }
        }

        public override void Stop()
        {
            base.Stop();
        }
    }
}
