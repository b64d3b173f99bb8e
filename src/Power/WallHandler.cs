/*
 * Action that creates breakable objects for the target player through PowerManager, passing
 * Toughness along with the BlockActionConfig. Execute stops an active run first. Stop fades out
 * all blocks for ToPlayer, the same call the block handler uses.
 */
using UnityEngine;

namespace Power
{
    public class WallHandler : ActionHandler
    {
        public BlockActionConfig Config;

        public int Toughness;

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
            PowerManager.Instance.CreateBreakableObjects(ToPlayer, Config, Toughness);
        }

        public override void Stop()
        {
            base.Stop();
            PowerManager.Instance.FadeoutAllBlock(ToPlayer);
        }
    }
}
