using UnityEngine;
using System.Collections;

public class CartonResponse : MonoBehaviour {


	/// <summary>
	/// Same shake as the answer buttons but wider: 10 degrees back, then a 20 degree ping-pong for
	/// 0.5 s.
	/// </summary>
	public void Virbrate()
	{
		var rect = transform.localEulerAngles;
		transform.localEulerAngles = new Vector3(rect.x, rect.y, rect.z - 10);
		int eventId = LeanTween.rotateAroundLocal(gameObject, Vector3.forward, 20, 0.07f).setLoopPingPong().id;
		// A delayed call, unlike a coroutine, runs on while the object is inactive.
		LeanTween.delayedCall(0.5f, () => StopAnimation(eventId));
	}

	void StopAnimation(int id)
	{
		LeanTween.cancel(id);
		if (this != null)
		{
			transform.localEulerAngles=Vector3.zero;
		}
	}
}
