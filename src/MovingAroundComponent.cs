using UnityEngine;

public class MovingAroundComponent : MonoBehaviour
{
    Rigidbody2D rigid;
    public float MinSpeed;
    public float MaxSpeed;

    bool isStartMoving;

    public string TopWallName;
    public string BottomWallName;
    public string LeftWallName;
    public string RightWallName;
    public bool MoveAtStart;

    void Start()
    {
        speed = UnityEngine.Random.Range(MinSpeed, MaxSpeed);
        rigid = GetComponent<Rigidbody2D>();
        if (MoveAtStart)
        {
            // Each axis gets magnitude 0.5–1 and a random sign, so the start angle from either
            // axis stays between about 27° and 63°.
            float normX = UnityEngine.Random.Range(0.5f, 1.0f) * (UnityEngine.Random.Range(0, 10) >= 5 ? 1 : -1);
            float normY = UnityEngine.Random.Range(0.5f, 1.0f) * (UnityEngine.Random.Range(0, 10) >= 5 ? 1 : -1);

            // Velocity in random direction with random speed
            rigid.velocity = new Vector2(normX, normY).normalized * speed;
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.transform.name == TopWallName || col.transform.name == BottomWallName)
        {
            // On a top or bottom hit the vertical part is set away from the wall and the horizontal
            // sign is kept.
            float dirY = col.transform.name == BottomWallName ? 1 : -1;
            if (rigid.velocity.x < 0)
            {
                rigid.velocity = new Vector2(-1, dirY) * speed;
            }
            else
            {
                rigid.velocity = new Vector2(+1, dirY) * speed;
            }
        }

        if (col.transform.name == LeftWallName || col.transform.name == RightWallName)
        {
            // On a side hit the horizontal part is set away from the wall and the vertical sign is kept.
            float dirX = col.transform.name == LeftWallName ? 1 : -1;
            if (rigid.velocity.y < 0)
            {
                rigid.velocity = new Vector2(dirX, -1) * speed;
            }
            else
            {
                rigid.velocity = new Vector2(dirX, +1) * speed;
            }
        }
    }

    public void RunFaster(float multi)
    {
        speed *= multi;
    }

    float acceleration = 0;
    float speed;
    void FixedUpdate()
    {
        // The explosion boost decays by 0.03 per physics step and is clamped at zero, so 0.9 lasts
        // 30 steps.
        if (acceleration > 0)
        {
            acceleration -= 0.03f;
            acceleration = acceleration <= 0 ? 0 : acceleration;
        }
    }

    void LateUpdate()
    {
        // Runs every frame, so speed plus the boost overrides any magnitude set by collisions or
        // forces. A zero velocity stays zero.
        rigid.velocity = (speed + acceleration) * rigid.velocity.normalized;
    }

    public void AddExplodeForce(Vector3 positionForce, float radius, float force)
    {
        Vector2 dist = transform.position - positionForce;
        float percent = 1 - (dist.magnitude / radius);
        float calc = percent * force;
        // At or beyond the radius nothing changes.
        if (percent <= 0)
        {
            percent = 0;
            return;
        }
        if (rigid!=null)
        {
            acceleration = calc / rigid.mass;   
            // Adding the offset bends the direction away from the explosion point.
            rigid.velocity = (rigid.velocity + dist).normalized * (speed + acceleration);
        }
    }

}
