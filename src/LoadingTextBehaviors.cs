/*
 * Animates a UI Text as a loading indicator by appending a changing number of dots once per
 * second, starting the animation when the object is enabled and stopping it when disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class LoadingTextBehaviors : MonoBehaviour
{
	public bool LoadSpecial = false;

	private string textValue;
	private Text text;

	void Awake()
	{
		text = this.gameObject.GetComponent<Text>();
		// The text present at Awake becomes the base word that ChangeDot appends dots to.
		textValue = text.text;
	}

	void OnEnable()
	{
		if(LoadSpecial){
			StartCoroutine ("ChangeDotSpecial", textValue);
		}else{
			StartCoroutine ("ChangeDot", textValue);
		}

	}

	void OnDisable()
	{
		if(LoadSpecial){
			StopCoroutine ("ChangeDotSpecial");
		}else{
			StopCoroutine ("ChangeDot");
		}

	}

	IEnumerator ChangeDot(string status)
	{
		int dot = 1;

		while (true) {
			yield return new WaitForSeconds (1f);
			// Pre-increment then modulo 3 moves dot 1→2→0→1, so the label shows 2, 0, 1, 2… dots,
			// one step per second.
			dot = ++dot % 3;

			string dotsString = new string ('.', dot);
			text.text = status + dotsString;
		}
	}

	IEnumerator ChangeDotSpecial()
	{
		string status = "BREWING";
		int dot = 0;

		while (true) {
			yield return new WaitForSeconds (1f);
			dot++;
			// After three dots the word flips between BREWING and LOADING and the count restarts
			// at zero, so the next tick shows the other word with no dots.
			if(dot == 4){
				status = status == "BREWING" ? "LOADING" : "BREWING";
				dot = 0;
			}

			string dotsString = new string ('.', dot);
			text.text = status + dotsString;
		}
	}
}
