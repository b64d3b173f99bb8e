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
		if(gameObject.activeInHierarchy)
			StartCoroutine(StopAnimation(eventId, 0.5f));
	}

	IEnumerator StopAnimation(int id, float duration)
	{
		yield return new WaitForSeconds(duration);
		if (gameObject != null && gameObject.activeInHierarchy)
		{
			transform.localEulerAngles=Vector3.zero;
			LeanTween.cancel(id);
		}
	}
}
