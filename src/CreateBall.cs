using UnityEngine;

public class CreateBall : MonoBehaviour
{
    public GameObject Ball;
    bool isAddingForce;
    public float Radius = 5.0f;
    public float Power = 10.0F;
    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A new press is ignored until the previous one has been released.
            if (isAddingForce) return;
            var position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The explosion point sits at y = ±8.4 on the tapped half's side, so a tap at y = 3
            // gives (x, 8.4).
            float y = 8.4f * (position.y > 0 ? 1 : -1);
            float x = UnityEngine.Random.Range(-5f, 5f);

            var balls = GameObject.FindGameObjectsWithTag("BALL");
            int layer = 0;
            // Upper-half taps act on layer 8 balls, and lower-half taps (including y = 0) act on
            // layer 9.
            if (position.y > 0)
            {
                layer = 8;
            }
            else {
                layer = 9;
            }
            foreach (var item in  balls)
            {
                Debug.Log(item.layer);
                Debug.Log("Abc " + layer);
                if (item.layer == layer)
                {
                    // isTop is passed as true, so every affected ball is pushed downward.
                    AddExplosionForce(item.GetComponent<Rigidbody2D>(), Power, new Vector3(x, y, 1), Radius, true);
                }
            }

            isAddingForce = true;
        }
        if (Input.GetMouseButtonUp(0))
        {
            isAddingForce = false;
        }
    }

    public static void AddExplosionForce(Rigidbody2D body, float expForce, Vector3 expPosition, float expRadius, bool isTop = true)
    {
        var dist = body.transform.position - expPosition;
        // Falls off linearly to zero at the radius: with radius 5, a ball 2 units away gets 0.6 of
        // expForce.
        float calc = 1 - (dist.magnitude / expRadius);
        if (calc <= 0)
        {
            calc = 0;
        }
        if (isTop)
        {
            body.AddForce(Vector3.down * expForce * calc, ForceMode2D.Impulse);
        }
        else
        {

            body.AddForce(Vector3.up * expForce * calc, ForceMode2D.Impulse);
        }
    }

}
