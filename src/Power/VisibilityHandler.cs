/*
 * Action that covers the target player with an image built from Config through PowerManager.
 * Execute stops an active run first. Stop fades out through the same FadeoutBackgroundImage call
 * that the background handler uses.
 */
using UnityEngine;

namespace Power
{
    public class VisibilityHandler : ActionHandler
    {
        public VisibilityActionConfig Config;

        public override void Execute(PlayerPosition fromPlayer, PlayerPosition toPlayer)
        {
            if (IsActive)
            {
                Stop();
            }
            base.Execute(fromPlayer, toPlayer);
            ShowBlock();
        }

        void ShowBlock()
        {
            PowerManager.Instance.CreateVisibilityImage(ToPlayer, Config);
        }

        public override void Stop()
        {
            base.Stop();
            PowerManager.Instance.FadeoutBackgroundImage(ToPlayer);
        }
    }

}
