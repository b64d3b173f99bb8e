using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ball world behind the older challenge scene: each point scored sends a ball from the
/// middle into the scorer's half (TOP up, BOTTOM down), where it keeps moving around; a correct
/// answer pushes the balls of that half away from the button, and at the end they all fly off.
/// </summary>
public class BackgroundWorld : MonoBehaviour
{
	static BackgroundWorld _instance;

	public static BackgroundWorld Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameObject.FindObjectOfType<BackgroundWorld>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Prefab of a ball: Ball, MovingAroundComponent, Rigidbody2D, CircleCollider2D and
	/// DestroyOnInvisible.
	/// </summary>
	public GameObject Ball;
	public float StartSpeed = 5f;
	public float ExplodeRadius = 5f;
	public float ExplodeForce = 10f;
	public float RunMultiplier = 2f;
	public float BigBangForce = 50f;

	private List<GameObject> balls = new List<GameObject>();

	/// <summary>
	/// direct is true for a ball that goes down (BOTTOM scored), false for one that goes up (TOP).
	/// </summary>
	public void CreateABall(bool direct, float scale)
	{
		GameObject ball = Instantiate(Ball, Vector3.zero, Quaternion.identity);
		ball.transform.parent = transform;
		ball.transform.localScale = Vector3.one * scale;
		// Layer 8 is TOP's half and 9 BOTTOM's, as for the answer buttons.
		ball.layer = direct ? 9 : 8;
		ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, direct ? -1 : 1) * StartSpeed;
		balls.Add(ball);
	}

	/// <summary>
	/// The balls in the player's half are pushed away from the position.
	/// </summary>
	public void AddExplode(PlayerPosition player, Vector2 position)
	{
		foreach (GameObject ball in balls)
		{
			bool isTop = ball.transform.position.y > 0;
			if (isTop == (player == PlayerPosition.TOP))
			{
				ball.GetComponent<MovingAroundComponent>().AddExplodeForce(position, ExplodeRadius, ExplodeForce);
			}
		}
	}

	public void RemoveBall(GameObject ball)
	{
		balls.Remove(ball);
	}

	/// <summary>
	/// The balls speed up for the last part of the game.
	/// </summary>
	public void BallRun()
	{
		foreach (GameObject ball in balls)
		{
			ball.GetComponent<MovingAroundComponent>().RunFaster(RunMultiplier);
		}
	}

	/// <summary>
	/// The end of the game: every ball is pushed out from the middle, off the screen, where
	/// DestroyOnInvisible removes it.
	/// </summary>
	public void BigBang()
	{
		foreach (GameObject ball in balls)
		{
			Vector2 away = ball.transform.position;
			if (away == Vector2.zero)
			{
				away = new Vector2(0, 1);
			}
			ball.GetComponent<MovingAroundComponent>().enabled = false;
			ball.GetComponent<Rigidbody2D>().velocity = away.normalized * BigBangForce;
		}
	}
}
