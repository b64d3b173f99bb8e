/*
 * After the base ResultBoard handles a win or a loss, also puts the EndSetBomb container into the
 * matching state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Frontend {
	public class BombResultBoard : ResultBoard
	{
		public EndSetBomb BombContainer;

		void Start () 
		{
			
		}
		
		void Update () 
		{
			
		}

		protected override void OnLose ()
		{
			base.OnLose ();
			BombContainer.SetLose ();
		}

		protected override void OnWin ()
		{
			base.OnWin ();
			BombContainer.SetWin ();
		}
	}
}
