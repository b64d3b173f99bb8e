using UnityEngine;
using UnityEngine.UI;

namespace OlderScene
{
	/// <summary>
	/// The base that the older challenge scene's views (ATWTentacle, BTHTentacle, ...) call
	/// Tentacle: the shared Frontend.Tentacle (Player read from the parent PlayerController, the
	/// answer buttons), plus what only the older scene uses: the answer buttons' layer by side, the
	/// sabotage state and the stop at the end of the game.
	/// </summary>
	public class Tentacle : Frontend.Tentacle
	{
		protected Power.PowerID currentPower;
		protected bool isGettingSabo;
		protected bool isAniamtionSabo;

		/// <summary>
		/// The game is over: the view's pending rounds stop and its answer buttons take no more
		/// taps.
		/// </summary>
		public virtual void StopChallenge()
		{
			StopAllCoroutines();
			CancelInvoke();
			DisableButtons();
		}

		/// <summary>
		/// Sets the layer by side, 8 for TOP and 9 for BOTTOM; only active buttons tagged "BUTTON"
		/// are changed.
		/// </summary>
		protected void SetLayerForButton()
		{
			Component[] Buttons = GetComponentsInChildren(typeof(Button), false);
			foreach (Component button in Buttons)
			{
				if (button.gameObject.tag == "BUTTON")
				{
					if (Player == PlayerPosition.TOP)
					{
						button.gameObject.layer = 8;
					}
					else if (Player == PlayerPosition.BOTTOM)
					{
						button.gameObject.layer = 9;
					}
				}
			}
		}
	}
}
