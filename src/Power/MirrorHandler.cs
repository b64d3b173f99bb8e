/*
 * Defence action with the same steps as the guard handler: it turns on the caster's defence effect
 * for its DefenseType and disables it on Stop. The two differ only in the DefenseType set on each
 * asset.
 */
using UnityEngine;

namespace Power
{
    public class MirrorHandler : DefenseHandler
    {
        public override void Execute(PlayerPosition fromPlayer, PlayerPosition toPlayer)
        {
            if (IsActive)
            {
                Stop();
            }
            base.Execute(fromPlayer, toPlayer);
            ActiveMirror();
        }

        void ActiveMirror()
        {
            PowerManager.Instance.ActiveDefenseEffect(FromPlayer, DefenseType);
        }

        public override void Stop()
        {
            base.Stop();
            PowerManager.Instance.DisableDefenseEffect(FromPlayer);
        }
    }
}
