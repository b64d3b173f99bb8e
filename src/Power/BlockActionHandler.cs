/*
 * Power that places a copy of Block on the receiving player's side through PowerManager and
 * removes it on Stop.
 */
using UnityEngine;

namespace Power
{
    public class BlockActionHandler : ActionHandler
    {
		public GameObject Block;
		protected GameObject BlockInstance;
		public override void Execute(PlayerPosition fromPlayer, PlayerPosition toPlayer)
		{
			if (IsActive)
			{
				// Any block already shown is removed first, so only one stays.
				Stop();
			}
			base.Execute(fromPlayer, toPlayer);
			ShowBlock();
		}

        private void ShowBlock()
        {
			BlockInstance = PowerManager.Instance.CreateGameObject(ToPlayer, Block);
        }

        public override void Stop()
        {
            base.Stop();
			PowerManager.Instance.RemoveGameObject(BlockInstance);
        }
    }
}
