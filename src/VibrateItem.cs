/*
 * Shakes an object by ping-ponging its Z rotation with LeanTween. A shake is started by
 * PlayVibrate, or automatically TimeDelayToStart after the object is enabled. It can repeat while
 * IsLooping is set and can destroy itself timeAutoQuit after enabling. The rotation captured in
 * Awake is restored on enable, on a forced stop and at the end of each shake.
 */
using UnityEngine;

public class VibrateItem : MonoBehaviour {
	public float timeAutoQuit = 0.4f;
	public int numberVibrate = 6;
	public int GocRung = 10;
	public float timePerOneTime = 0.05f;
	public bool IsAutoQuit;
	public bool IsAutovibrate;
	public float TimeDelayToStart;
	public bool IsLooping;
	public bool IsFlip;

	public CallBackEndTimeVibrate CallBackEnd;

	Vector3 rotateStart = new Vector3();

	void Awake()
	{
		// Captured once, so later shakes always return to this rotation, not to wherever a tween
		// left the object.
		rotateStart = transform.localEulerAngles;
	}

	void OnEnable()
	{
		transform.localEulerAngles = rotateStart;
		if(IsAutovibrate)
		{			
			Invoke("waitToStart", TimeDelayToStart);
		}
		if(IsAutoQuit)
		{
			// With IsAutoQuit the whole object is destroyed after timeAutoQuit, even in the middle
			// of a shake.
			Invoke("autoQuit", timeAutoQuit);	
		}

	}

	void OnDisable()
	{
		if(this.enabled)
		{
			CancelInvoke("waitToStart");		
		}
		
	}

	public void PlayVibrate()
	{
		vibrateItem (gameObject, rotateStart);
	}

	void autoQuit()
	{
		Destroy(gameObject);
	}

	void waitToStart()
	{
		vibrateItem (gameObject, rotateStart);
	}

	public void StopForceCorotine()
	{
		StopCoroutine("waitToStart");
		CancelInvoke("waitToStart");
		// Cancelling the pending start and the tween, then restoring rotateStart, leaves the
		// object at rest even in the middle of a shake.
		LeanTween.cancel (gameObject, false);
		transform.localEulerAngles = rotateStart;
	}

	void vibrateItem(GameObject obj, Vector3 rotateStart)
	{ 
		// GocRung/2 uses integer division; with z 0 and GocRung 10 the shake starts at -5 and
		// tweens to 10, and with IsFlip it tweens to 190 whatever the start.
		obj.transform.localEulerAngles = new Vector3(rotateStart.x, rotateStart.y, rotateStart.z - GocRung/2);
		LeanTween.rotateZ (obj, (IsFlip ? 180f : rotateStart.z) + GocRung, timePerOneTime).setLoopPingPong (numberVibrate).setOnComplete (delegate() {
			obj.transform.localEulerAngles = rotateStart;
			if(CallBackEnd != null) CallBackEnd(); 
			// Looping re-arms the delayed start only while the component is enabled.
			if(IsLooping && this.enabled) Invoke("waitToStart", TimeDelayToStart);
		});
	}
}
