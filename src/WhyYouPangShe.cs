/*
 * Plays a looping popup gag with two characters. The figure moves to the pow spot, the container
 * shakes, then the figure moves back to its mirrored position and flips to face the other way, and
 * the loop repeats after 1.5 s. Close is hidden until 2.5 s in, then fades in, and OK does
 * nothing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class WhyYouPangShe : BrainDudePopOutBase {

	public GameObject BackgroundObj;
	public GameObject ContainerCharacter;
	public GameObject BruceLee;
	public GameObject PowObj;
	public GameObject TearObj;
	Vector3 rotateStart;
	bool isLeft;

	public override void Start ()
	{
		base.Start ();
		Close.gameObject.SetActive(false);
		if(!GameData.IsOfflineMode)
		{
			TopBarAvatar.Instance.HideAll();
		}

		LeanTween.moveLocalY (BackgroundObj, 585, 1).setEase (LeanTweenType.easeOutQuint);
		// Saved so each shake starts from and ends at the same rotation.
		rotateStart  = ContainerCharacter.transform.localEulerAngles;
		// StartCoroutine by name with a float; the coroutine parameter is float, so the boxed
		// argument type must match for the call to work.
		StartCoroutine ("Vibrate", 1f);
		StartCoroutine ("ShowButton",2.5f);
	}

	IEnumerator ShowButton(float time)
	{
		yield return new WaitForSeconds (time);
		Close.gameObject.SetActive (true);
		Ulti.AlphaCanvasGroup (Close.gameObject, 1, 0.5f);
	}

	IEnumerator Vibrate(float time)
	{
		yield return new WaitForSeconds (time);
		Vector3 pos = BruceLee.transform.localPosition;
		Vector2 piv = BruceLee.GetComponent<RectTransform> ().pivot;
		BruceLee.GetComponent<RectTransform> ().pivot = piv;
		LeanTween.moveLocal (BruceLee, PowObj.transform.localPosition, 0.3f).setOnComplete (()=> 
		{
			PowObj.SetActive (true);
			// Mirroring x sends the figure to the opposite side: from x -200 it hits the pow spot
			// and lands at 200, and the next round takes it back to -200.
			pos.x = -pos.x;
			ContainerCharacter.transform.localEulerAngles = rotateStart;
			OMCommon.VibrateItem(ContainerCharacter,rotateStart,()=> { ContainerCharacter.transform.localEulerAngles = rotateStart; },2,0.05f,4,false);
		
			// The 0.2 s delay lets the pow show before it is swapped for the tear as the return
			// move begins.
			LeanTween.moveLocal (BruceLee, pos, 0.3f).setDelay(0.2f).setOnStart(()=>
			{
				PowObj.SetActive (false);
				TearObj.SetActive (true);
			}).setOnComplete (()=> 
			{


				Vector3 scale = BruceLee.transform.localScale;
				scale.x = -scale.x;
				BruceLee.transform.localScale = scale;
				// Restarts by name, so the gag keeps looping while the popup lives.
				StartCoroutine ("Vibrate", 1.5f);
				isLeft = !isLeft;
			});
		});
	}

	public override void clickButtonClose ()
	{
		base.clickButtonClose ();
		TopBarAvatar.Instance.ShowMeAlpha ();
	}

	public override void clickButtonOK ()
	{
	}
}
