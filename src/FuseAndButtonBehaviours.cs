/*
 * Pairs one fuse with its defuse button. Initialize wires the button to OnDefuse, which asks the
 * fuse whether its ball is in the zone, fades the pair out on success and reports the result and
 * Index to the callback.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FuseAndButtonBehaviours : MonoBehaviour 
{
	public delegate void OnDefuseClickDelegate(GameObject go, bool defused, int index);
	public int Index;

	public OnDefuseClickDelegate OnDefuseClick;

	public Button DefuseButton; 

	public FuseBehaviours Fuse; 

	private CanvasGroup canvasGroupButton;
	private CanvasGroup canvasGroup;

	void Start () 
	{}

	#region public function 
	/// <summary>
	/// Must run before SetEnable or OnDefuse, since it caches the canvas groups and sets the
	/// callback. Clearing the listeners keeps repeat calls from firing OnDefuse twice.
	/// </summary>
	public void Initialize(DTBDefuseData data, OnDefuseClickDelegate callback)
	{
		canvasGroup = GetComponent<CanvasGroup>();
		canvasGroup.alpha = 1f;
		canvasGroupButton = DefuseButton.gameObject.GetComponent<CanvasGroup>();
		OnDefuseClick = callback;
		gameObject.SetActive(true);
		SetEnable(true);
		DefuseButton.onClick.RemoveAllListeners();
		DefuseButton.onClick.AddListener(OnDefuse);
		Fuse.Initialize(data);
	}

	public void SetEnable(bool enable)
	{
		canvasGroupButton.interactable = enable;
		if (enable) {
			canvasGroupButton.alpha = 1f;
		}
		else {
			canvasGroupButton.alpha = 0.5f;
			// Disabling dims the button to half alpha, and AutoEnable turns it back on after 0.5
			// s.
			StartCoroutine("AutoEnable");
		}
	}

	IEnumerator AutoEnable()
	{
		yield return new WaitForSeconds(0.5f);
		SetEnable(true);
	}

	public void OnDefuse()
	{
		bool isCorrect = Fuse.Defuse();
		if (isCorrect) {
			FadeOut();
		}

		OnDefuseClick(DefuseButton.gameObject, isCorrect, Index);
	}

	private void FadeOut()
	{
		canvasGroupButton.interactable = false;
		LeanTween.alphaCanvas(canvasGroup, 0f, 0.3f);
	}
	#endregion

	void OnDestroy() {
		StopAllCoroutines ();
	}
}
