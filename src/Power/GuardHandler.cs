/*
 * Defence action that turns on the effect for its DefenseType on the caster, FromPlayer, through
 * PowerManager. Execute stops an active run first. Stop disables the caster's defence effect.
 */
using UnityEngine;

namespace Power
{
    public class GuardHandler : DefenseHandler
    {
        public override void Execute(PlayerPosition fromPlayer, PlayerPosition toPlayer)
        {
            if (IsActive)
            {
                Stop();
            }
            base.Execute(fromPlayer, toPlayer);
            ActiveGuard();
        }

        void ActiveGuard()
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
