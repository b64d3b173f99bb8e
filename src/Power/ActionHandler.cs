/*
 * Base ScriptableObject for powers. Execute stores the sending and receiving players and marks the
 * power active, Stop clears that flag, and Initialize is an empty hook for subclasses.
 */
using System;
using UnityEngine;

namespace Power
{
	public class ActionHandler : ScriptableObject
	{
		public HandlerId Id;
		public PowerType Type;
		protected PlayerPosition FromPlayer;
		protected PlayerPosition ToPlayer;
		protected bool IsActive = false;

		/*=====================================
		 = 				Init				 =
		 =====================================*/
		public virtual void Execute(PlayerPosition fromPlayer, PlayerPosition toPlayer)
		{
			this.FromPlayer = fromPlayer;
			this.ToPlayer = toPlayer;
			this.IsActive = true;
		}

		public virtual void Stop()
		{
			this.IsActive = false;
		}

		public virtual void Initialize()
		{
			
		}
	}
}
