/*
 * Shakes a UI element by tilting it 7 degrees and ping-ponging a 14-degree rotation every 0.05
 * seconds. After 2.4 seconds the shake stops and the rotation resets to zero. A pending stop is
 * cancelled if the object is disabled or destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonGetSaboComponent : MonoBehaviour 
{
	LTDescr tween;

	void Start () 
	{
		
	}

	void Update () 
	{
		
	}

	public void StartGrillAnimation()
	{
		var rotation = gameObject.GetComponent<RectTransform> ().localEulerAngles;
		gameObject.GetComponent<RectTransform>().localEulerAngles = new Vector3 (rotation.x, rotation.y, rotation.z - 7);
		tween = LeanTween.rotateAroundLocal (gameObject, Vector3.forward, 14f, 0.05f).setLoopPingPong();
		Invoke ("StopAnimation", 2.4f);
	}

	void OnDisable()
	{
		CancelInvoke ();
	}

	public void StopAnimation()
	{
		gameObject.GetComponent<RectTransform>().localEulerAngles = new Vector3 (0, 0, 0);
		// Cancelling by the stored id stops only this shake and leaves any other tweens on the
		// object running.
		LeanTween.cancel ((int)tween.id);
	}

	void OnDestroy()
	{
		StopAllCoroutines ();
		CancelInvoke ();
	}

	
}
