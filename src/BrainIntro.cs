/*
 * Plays a timed intro when the object starts: the ready text pops in, the brain image pops in,
 * three labels fade, then the brain rises, doubles in size and fades before the optional end
 * callback runs. Each wait is matched to the tween before it, so changing one length without its
 * wait makes the steps overlap.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BrainIntro : MonoBehaviour {
	public Text TextReady;
	public Text TextIt;
	public Text TextOn;
	public Text TextBrain;
	public Image ImageBrain;
    public CallBackEndAnimation CBEndEffect;
	
	void Start () 
	{
		TextReady.gameObject.SetActive (true);
		// Starting from zero scale lets the easeOutBack tween grow it to full size with a small
		// overshoot.
		TextReady.transform.localScale = Vector3.zero;
		StartCoroutine ("showOneByOne");	
	}

	IEnumerator showOneByOne()
	{
		LeanTween.scale(TextReady.gameObject,Vector3.one,.5f).setEase(LeanTweenType.easeOutBack);
		
		// The 0.7 s wait leaves 0.2 s after the 0.5 s pop-in before the next step.
		yield return new WaitForSeconds (.7f);
		
		Ulti.AlphaCanvasGroup (TextReady.gameObject, 0f,.5f);

		yield return new WaitForSeconds (.5f);
		LeanTween.scale(ImageBrain.gameObject,Vector3.one,.5f).setEase(LeanTweenType.easeOutBack);
		yield return new WaitForSeconds (.5f);

		Ulti.AlphaCanvasGroup (TextBrain.gameObject, 0f, .3f);
		Ulti.AlphaCanvasGroup (TextIt.gameObject, 0f, .3f);
		Ulti.AlphaCanvasGroup (TextOn.gameObject, 0f, .3f);

		yield return new WaitForSeconds (.25f);


		
		LeanTween.moveLocalY(ImageBrain.gameObject,60,.5f).setEase(LeanTweenType.easeOutQuint);
		LeanTween.scale(ImageBrain.gameObject,Vector3.one * 2,.5f).setEase(LeanTweenType.easeOutQuint);
	    Ulti.AlphaCanvasGroup(ImageBrain.gameObject, 0f, .5f);
		yield return new WaitForSeconds (.5f);

	    // If no callback is assigned, the intro just ends after the last tween.
	    if (CBEndEffect != null)
	    {
	        CBEndEffect();
	    }
	}
}
