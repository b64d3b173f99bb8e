/*
 * After StartFadeOut is called, disables interaction, fades the CanvasGroup alpha to zero and then
 * destroys the GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonFadeOutComponent : MonoBehaviour 
{
	void Start () 
	{
		canvasGroup = GetComponent<CanvasGroup> ();
	}

	bool isStart;
	float currentTime;
	float duration = 0.3f;
	CanvasGroup canvasGroup;
	void Update () 
	{
		if (!isStart)
			return;
		// Lerp clamps, so alpha reaches 0 after 0.3 seconds, but the object is only destroyed once
		// currentTime passes 1 second.
		if (currentTime < 1f)
		{
			currentTime += Time.deltaTime;
			GetComponent<CanvasGroup> ().alpha = Mathf.Lerp (1, 0, currentTime / duration);
		} else {
			isStart = false;
			Destroy (gameObject);
		}
	}

	public void StartFadeOut()
	{
		canvasGroup.interactable = false;
		isStart = true;
	}

}
