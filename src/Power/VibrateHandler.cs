/*
 * Button action that shakes a random set of the victim's buttons. Execute copies the duration per
 * attack from the config before the base Execute. OnExecute runs the base step and then Vibrate,
 * which picks between Min and Max buttons. On each one it starts a ping-pong tween along x, along
 * y, or as a small rotation, depending on the config's Type. Tween ids go into Tweens, and Reset
 * puts back the rotation and world position of every button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Power
{
    public class VibrateHandler : ButtonActionHandler
    {
        public VibrateActionConfig VibrateActionConfig;

        public override void Execute(PlayerPosition fromPlayer, PlayerPosition toPlayer)
        {
            DurationPerAttack = VibrateActionConfig.DurationPerAttack;
            base.Execute(fromPlayer, toPlayer);
        }

        protected override void OnExecute()
        {
            base.OnExecute();
            Vibrate();
        }

        void Vibrate()

        {
            bool run = CheckCanRun();
            if (!run) return;
            // Max + 1 is needed because the int overload of Random.Range excludes the upper bound.
            List<GameObject> randomNumber = Ulti.RandomUniqueListFromList
                (Buttons, UnityEngine.Random.Range(VibrateActionConfig.Min, VibrateActionConfig.Max + 1));

            switch (VibrateActionConfig.Type)
            {
                case VibrateType.HORIZONTAL:

                    foreach (var item in randomNumber)
                    {

                        // The button first jumps to its left edge and then tweens to its right
                        // edge and back. For example, x 100 with HorizontalDistance 20 swings
                        // between 80 and 120.
                        Vector3 vecDes = item.transform.localPosition;
                        float maxx = vecDes.x + VibrateActionConfig.HorizontalDistance;
                        float minx = vecDes.x - VibrateActionConfig.HorizontalDistance;
                        vecDes.x = minx;
                        item.transform.localPosition = vecDes;
                        // Each leg covers twice HorizontalDistance, so 40 units at Speed 200 takes
                        // 0.2 seconds per leg.
                        Tweens.Add(LeanTween.moveLocalX(item, maxx, Mathf.Abs(minx - maxx) / VibrateActionConfig.Speed).setLoopPingPong().id);

                    }
                    break;
                case VibrateType.VERTICAL:
                    foreach (var item in randomNumber)
                    {

                        // Same as the horizontal case, but on y: y 50 with VerticalDistance 10
                        // swings between 40 and 60.
                        Vector3 vecDes = item.transform.localPosition;
                        float maxy = vecDes.y + VibrateActionConfig.VerticalDistance;
                        float miny = vecDes.y - VibrateActionConfig.VerticalDistance;
                        vecDes.y = miny;
                        item.transform.localPosition = vecDes;
                        Tweens.Add(LeanTween.moveLocalY(item, maxy, Mathf.Abs(miny - maxy) / VibrateActionConfig.Speed).setLoopPingPong().id);

                    }
                    break;
                case VibrateType.RANDOM:
                    foreach (var item in randomNumber)
                    {

                        // Speed and the distances are not used here. With a starting z angle of 0,
                        // the button is set to -7 degrees and the tween turns it by 7 degrees. It
                        // therefore swings between -7 and 0, each leg lasting 0.05 seconds.
                        var currentAngle = item.GetComponent<RectTransform>().localEulerAngles;
                        item.GetComponent<RectTransform>().localEulerAngles = new Vector3(currentAngle.x, currentAngle.y, currentAngle.z - 7);
                        Tweens.Add(LeanTween.rotateAroundLocal(item, Vector3.forward, currentAngle.z + 7, 0.05f).setLoopPingPong().id);

                    }
                    break;
                // Any other Type starts no tween.
                default:
                    break;
            }
        }

        public override void Reset()
        {
            base.Reset();
            foreach (var item in Buttons)
            {
                // Both rotation and position are restored, because the random case tilts the
                // buttons and the axis cases move them.
                item.transform.localEulerAngles = Vector3.zero;
                item.transform.position = item.GetComponent<PowerVictimButton>().Position;
            }
        }

        public override void Stop()
        {
            base.Stop();
        }

    }
}
