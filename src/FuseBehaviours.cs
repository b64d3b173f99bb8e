/*
 * Moves a ball up and down a fuse and checks whether it sits inside a defuse zone. Initialize sets
 * speed and zone height from the round data, resets the ball and starts a ping-pong tween. Defuse
 * compares the ball's y with the zone's bounds.
 */
using UnityEngine;
using UnityEngine.UI;

public class FuseBehaviours : MonoBehaviour 
{
	public float minSpeed; 
	public RectTransform Ball; 
	public RectTransform DefuseZone; 
	private float ballSpeed; 

	void Start () 
	{}

	void Update () 
	{}

	public void Initialize(DTBDefuseData data)
	{
		LeanTween.cancel(Ball.gameObject);
		ballSpeed = (float)data.Speed / 100 * minSpeed;
		Debug.Log (ballSpeed);
		Ball.anchoredPosition = new Vector2(Ball.anchoredPosition.x, -250);
		// The zone is data.DefuseZone ball heights tall.
		DefuseZone.sizeDelta = new Vector2(DefuseZone.sizeDelta.x, Ball.rect.height * data.DefuseZone);
		MovingBall();
	}

	public void Initialize(CTFData data)
	{
		gameObject.SetActive(true);
		LeanTween.cancel(Ball.gameObject);
		ballSpeed = (float)data.Speed / 100 * minSpeed;
		Ball.anchoredPosition = new Vector2(Ball.anchoredPosition.x, -250);
		DefuseZone.sizeDelta = new Vector2(DefuseZone.sizeDelta.x, Ball.rect.height * data.DefuseZone);
		MovingBall(data.Delay);
	}

	private void MovingBall()
	{
		// Speed is a percentage of minSpeed: Speed 150 with minSpeed 100 gives 150, so the
		// 200-unit leg from -250 to -50 takes about 1.33 s. Speed 0 makes the time infinite.
		float time = 200f / ballSpeed;
		// A random start delay of 0 to 1 s keeps several fuses out of step; the CTF overload uses
		// the data's delay instead.
		LeanTween.moveLocalY(Ball.gameObject, -50f, time).setLoopPingPong().setDelay(Random.Range(0f, 1f));
	}

	private void MovingBall(float delay)
	{
		float time = 200f / ballSpeed;
		LeanTween.moveLocalY(Ball.gameObject, -50f, time).setLoopPingPong().setDelay(delay);
	}

	void OnDestroy() {
		LeanTween.cancel (Ball.gameObject);
	}

	public void Hide()
	{
		LeanTween.cancel(Ball.gameObject);
		gameObject.SetActive(false);
	}

	public bool Defuse()
	{
		// The zone top is its anchored y, and it extends down by its height, shrunk by half a ball
		// at each end. For example, zone y 0, height 100 and ball height 20 give a valid range of
		// -90 to -10.
		float topDefuseZone = DefuseZone.anchoredPosition.y - Ball.rect.height / 2f;
		// Both bounds are tested; the ball must lie within the zone to count as defused.
		float bottomDefuseZone = DefuseZone.anchoredPosition.y - DefuseZone.rect.height + Ball.rect.height / 2f;
		if (Ball.anchoredPosition.y < bottomDefuseZone || Ball.anchoredPosition.y > topDefuseZone)
		{
			return false;
		}
		return true;
	}
}
