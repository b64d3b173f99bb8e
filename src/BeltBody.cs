/*
 * Scrolls its transform left at Speed units per second and snaps x back to 0 after 1080 units, so
 * the belt loops.
 */
using UnityEngine;

public class BeltBody : MonoBehaviour 
{
	public float Speed;
	void Start () 
	{
	
	}

	/// <summary>
	/// One 1080-unit loop takes time seconds; for example, time 2 gives a speed of 540.
	/// </summary>
	public void SetSpeed(float time)
	{
		Speed = 1080f / time;
	}

	void Update () 
	{
		transform.localPosition += Vector3.left * Time.deltaTime * Speed;
		if (transform.localPosition.x <= -1080) {
			var pos = (Vector2)transform.localPosition;
			pos.x = 0;
			transform.localPosition = pos;
		}
	}

	public void StopMoving()
	{
		Speed = 0;
	}

	public void Reset()
	{
		var pos = (Vector2)transform.localPosition;
		pos.x = 0;
		transform.localPosition = pos;
	}
}
