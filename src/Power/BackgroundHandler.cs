/*
 * Action that shows a background image for the target player. Execute stops any active run, runs
 * the base Execute, then asks PowerManager to create the image for ToPlayer using BlockTime. Stop
 * fades that player's background image out.
 */
using UnityEngine;

namespace Power
{
    public class BackgroundHandler : ActionHandler
    {
        public Sprite BackgroundImage;

        public int BlockTime;

        public override void Execute(PlayerPosition fromPlayer, PlayerPosition toPlayer)
        {
            // Stopping first fades out the image of an earlier run before a new one is created.
            if (IsActive)
            {
                Stop();
            }
            base.Execute(fromPlayer, toPlayer);
            ShowBlock();
        }

        void ShowBlock()
        {
            PowerManager.Instance.CreateBackgroundImage(ToPlayer, BackgroundImage, BlockTime);
        }

        public override void Stop()
        {
            base.Stop();
            PowerManager.Instance.FadeoutBackgroundImage(ToPlayer);
        }
    }
}
