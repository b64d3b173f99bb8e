/*
 * Shows a bomb slot as covered, focused, wrong or correct. Init returns it to covered with
 * ActiveColor indicators. SetFocus pulses each indicator's CanvasGroup until RemoveFocus restores
 * alpha and cancels those tweens. SetWrong shakes SlotObject for a second and then restores the
 * position recorded in Start. SetCorrect removes focus, hides the cover and slot, and pops in
 * CorrectMark.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Frontend {
	public class BombSlot : MonoBehaviour
	{
		public Color CorrectColor;
		public Color ActiveColor;
		public Image[] Indicators;
		public GameObject CorrectMark;
		public GameObject CoverObject;
		public GameObject SlotObject;

		private Vector2 originalSlotObjectPosition;

		public virtual void Start()
		{
			originalSlotObjectPosition = SlotObject.transform.position;
		}

		public virtual void Init(object data = null)
		{
			CorrectMark.SetActive (false);
			SlotObject.SetActive (false);
			CoverObject.SetActive (true);
			for (int i = 0; i < Indicators.Length; i++) 
			{
				Indicators[i].color = ActiveColor;
			}
		}

		public virtual void SetFocus()
		{
			for (int i = 0; i < Indicators.Length; i++) 
			{
				// Each indicator needs a CanvasGroup, and its pulse runs until tweens on that
				// indicator are cancelled.
				LeanTween.alphaCanvas(Indicators[i].GetComponent<CanvasGroup>(), 0.5f, 0.3f).setLoopPingPong();
			}
		}

		public void RemoveFocus()
		{
			for (int i = 0; i < Indicators.Length; i++)
			{
				Indicators[i].GetComponent<CanvasGroup>().alpha = 1;
				LeanTween.cancel(Indicators[i].gameObject);
			}
		}

		public virtual void SetWrong()
		{
			var t = SlotObject.transform;
			var pos = (Vector2)t.position;
			// Shifts 0.04 left of the starting world x, then ping-pongs to 0.04 right; for
			// example, x 1.0 swings between 0.96 and 1.04.
			t.position = new Vector2 (pos.x - 0.04f, pos.y);
			var id = LeanTween.moveX (SlotObject, pos.x + 0.04f, 0.05f).setLoopPingPong ().id;
			for (int i = 0; i < Indicators.Length; i++) 
			{
				Indicators[i].color = ActiveColor;
			}
			// The tween id is passed along so that only this shake is cancelled after the delay.
			StartCoroutine (StopWrongAnimation (id, 1f));
		}

		public virtual void SetCorrect()
		{
			RemoveFocus ();
			CoverObject.SetActive (false);
			SlotObject.SetActive (false);
			CorrectMark.SetActive (true);
			CorrectMark.transform.localScale = new Vector3 (0f, 0f, 0f);
			LeanTween.scale (CorrectMark, Vector3.one, 0.15f);
			for (int i = 0; i < Indicators.Length; i++) 
			{
				Indicators [i].color = CorrectColor;
			}
		}

		private IEnumerator StopWrongAnimation(int index, float delay)
		{
			yield return new WaitForSeconds (delay);
			LeanTween.cancel (index);
			// Restores the world position captured in Start, not the position at the moment the
			// shake began.
			SlotObject.transform.position = originalSlotObjectPosition;
		}
	}
}
