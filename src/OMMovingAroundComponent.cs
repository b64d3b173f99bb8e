/*
 * Moves a 2D body at a fixed speed and bounces it off four walls, which it recognizes by their
 * GameObject names. AddRigibody must run before any collision is handled, because it creates the
 * Rigidbody2D that OnCollisionEnter2D reads and overwrites. Each bounce keeps the speed chosen at
 * setup and only flips signs, so the body moves only along diagonals.
 */
using UnityEngine;

public class OMMovingAroundComponent : MonoBehaviour
{
    public float MinSpeed;
    public float MaxSpeed;
    float speed;
    public string TopWallName;
    public string BottomWallName;
    public string LeftWallName;
    public string RightWallName;
    public bool MoveAtStart;

    private Rigidbody2D rigid;
 
    float acceleration;
    Vector3 savePos;

    void Start()
    {
        
    }

    /// <summary>
    /// Picks the speed once, between MinSpeed and MaxSpeed, and uses it for each velocity axis, so
    /// the real speed is √2 times larger: speed 3 gives (-3,-3), about 4.24 units per second.
    /// </summary>
    public void AddRigibody()
    {
        speed = Random.Range(MinSpeed, MaxSpeed);
        rigid = gameObject.AddComponent<Rigidbody2D>();
        rigid.useAutoMass = true;
        // Zero gravity and never sleeping keep the body drifting at a constant velocity instead of
        // falling or coming to rest.
        rigid.gravityScale = 0f;
        rigid.angularDrag = 0f;
        rigid.sleepMode = RigidbodySleepMode2D.NeverSleep;
        rigid.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
        rigid.interpolation = RigidbodyInterpolation2D.None;
        rigid.freezeRotation = true;
        rigid.position = transform.position;
        rigid.velocity = new Vector2(-1, -1) * speed;
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        // Walls are matched by exact name, so a renamed wall is ignored and the body keeps
        // whatever velocity the physics engine gives it.
        if (col.transform.name == TopWallName || col.transform.name == BottomWallName)
        {
            if (rigid.velocity.x < 0)
            {
                // A horizontal wall keeps the x direction and sends y away from the wall.
                rigid.velocity = new Vector2(-1, col.transform.name == BottomWallName ? 1 : -1) * speed;
            }
            else
            {
                rigid.velocity = new Vector2(1, col.transform.name == BottomWallName ? 1 : -1) * speed;
            }
        }
        if (col.transform.name == LeftWallName || col.transform.name == RightWallName)
        {
            // A vertical wall keeps the y direction and sends x away from the wall.
            if (rigid.velocity.y < 0)
            {
                // Example: speed 2 moving at (-2,-2) hits the left wall and leaves at (2,-2).
                rigid.velocity = new Vector2(col.transform.name == LeftWallName ? 1 : -1, -1) * speed;
            }
            else
            {
                rigid.velocity = new Vector2(col.transform.name == LeftWallName ? 1 : -1, 1) * speed;
            }
        }
    }
}
