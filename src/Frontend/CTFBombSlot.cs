/*
 * Bomb slot that takes focus straight after its base initialisation.
 */
using UnityEngine;
using Frontend;
using UnityEngine.UI;

namespace Frontend
{
    public class CTFBombSlot : BombSlot
    {
        public override void Start()
        {
            base.Start();
        }

		public override void Init (object data = null)
		{
			base.Init (data);

			SetFocus();
		}
    }
}
