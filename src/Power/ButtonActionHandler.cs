/*
 * Repeats an attack on the receiving player's buttons, running its coroutines on PowerManager
 * because a ScriptableObject cannot run them itself. Initialize must come before Execute, which
 * takes TopButtons or BottomButtons and starts LoopAttack. Each loop step calls OnExecute, waits
 * DurationPerAttack and chains a new step. When the buttons run out, Pause stops the attack and
 * TryToResume checks every 0.1 s until buttons return, when Resume restarts the loop. Stop ends
 * both loops and cancels the tweens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Power
{
	public class ButtonActionHandler : ActionHandler
	{
		[System.NonSerialized]
		public List<GameObject> Buttons;
		protected bool IsPause;
		protected IEnumerator AttackCoroutine;
		protected IEnumerator TryResumeCoroutine;
		protected float DurationPerAttack;
	
		/// <summary>
		/// LeanTween ids, kept so they can be cancelled together.
		/// </summary>
		protected List<int> Tweens = new List<int>();

	
		void OnEnable() {
		}

        public override void Initialize()
        {
            AttackCoroutine = LoopAttack();
            TryResumeCoroutine = TryToResume();
            base.Initialize();
        }
        public override void Execute(PlayerPosition fromPlayer, PlayerPosition toPlayer)
		{
			base.Execute(fromPlayer, toPlayer);
			if (ToPlayer == PlayerPosition.TOP)
			{
				Buttons = PowerManager.Instance.TopButtons;
			}
			else if (ToPlayer == PlayerPosition.BOTTOM)
			{
				Buttons = PowerManager.Instance.BottomButtons;
			}
			PowerManager.Instance.StartCoroutine(AttackCoroutine);
		}

		public override void Stop()
		{
			base.Stop();
			if (AttackCoroutine != null)
			PowerManager.Instance.StopCoroutine(AttackCoroutine);
			if (TryResumeCoroutine != null)
			PowerManager.Instance.StopCoroutine(TryResumeCoroutine);
			CancelTweens();
		}

		protected void CancelTweens()
		{
			foreach (int tweenId in Tweens)
			{
				LeanTween.cancel(tweenId);
			}
            // Reset is a subclass hook that runs after every cancel.
            Reset();
			Tweens.Clear();
		}

		public IEnumerator LoopAttack()
		{
			OnExecute();
			yield return new WaitForSeconds(DurationPerAttack);
			// A finished IEnumerator cannot be restarted, so each step makes a new one and stores
			// it, which lets Stop and Pause stop the step that is running now.
			AttackCoroutine = LoopAttack();
			yield return PowerManager.Instance.StartCoroutine(AttackCoroutine);
		}
		public virtual void Reset() {}
		protected virtual void OnExecute()
		{
            CancelTweens();
		}

		IEnumerator TryToResume()
		{
			Debug.Log("ressume");
			CheckCanRun();
			yield return new WaitForSeconds(0.1f);
			if (IsActive && IsPause)
			{
				TryResumeCoroutine = TryToResume();
				yield return PowerManager.Instance.StartCoroutine(TryResumeCoroutine);
			}
		}

		public void Pause()
		{
			Debug.Log("Pause");
			if (IsPause)
				return;
			IsPause = true;
			if (this.TryResumeCoroutine != null)
				PowerManager.Instance.StopCoroutine(this.TryResumeCoroutine);
			TryResumeCoroutine = TryToResume();
			PowerManager.Instance.StartCoroutine(TryResumeCoroutine);

			if (AttackCoroutine != null)
				PowerManager.Instance.StopCoroutine(AttackCoroutine);
		}

		public virtual void Resume()
		{

			if (!IsPause || !IsActive)
				return;
			IsPause = false;
			if (AttackCoroutine != null)
				PowerManager.Instance.StopCoroutine(AttackCoroutine);
			AttackCoroutine = LoopAttack();
			PowerManager.Instance.StartCoroutine(AttackCoroutine);
		}

		protected bool CheckCanRun()
		{
            if (!IsActive)
            {
                Debug.Log("Unactive");
                return false;
            }
			if (Buttons.Count <= 0)
			{
				Debug.Log("Count < 0");
				if (!IsPause)
				{
					Pause();
				}
				return false;
			}
			if (IsPause && Buttons.Count > 0)
			{
				Debug.Log("Resumeeeeeeee");
				Resume();
			}
			return true;
		}
    }
}
