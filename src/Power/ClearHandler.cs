/*
 * Defence action that asks PowerManager to remove attack powers on the caster, FromPlayer, instead
 * of affecting the target.
 */
using UnityEngine;

namespace Power
{
    public class ClearHandler : DefenseHandler
    {
        public override void Execute(PlayerPosition fromPlayer, PlayerPosition toPlayer)
        {
            if (IsActive)
            {
                Stop();
            }
            base.Execute(fromPlayer, toPlayer);
            ClearEffect();
        }

        void ClearEffect()
        {
            PowerManager.Instance.RemoveAttackPowerOnPlayer(FromPlayer);
            // Stop is called straight after the removal, so the run ends inside the same Execute
            // call.
            Stop();
        }


    }
}
