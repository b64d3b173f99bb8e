/*
 * Action that places unbreakable objects from Config on the target player through PowerManager.
 * Execute stops an active run before starting again, so earlier blocks fade out first. Stop fades
 * out all blocks for ToPlayer.
 */
using UnityEngine;

namespace Power
{
    public class BlockHandler : ActionHandler
    {
        public BlockActionConfig Config;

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
            PowerManager.Instance.CreateUnbreakableObjects(ToPlayer, Config);
        }

        public override void Stop()
        {
            base.Stop();
            PowerManager.Instance.FadeoutAllBlock(ToPlayer);
        }
    }
}
