using UnityEngine;

[RequireComponent(typeof(MovingAroundComponent))]
[RequireComponent(typeof(Rigidbody2D))]
public class Ball : MonoBehaviour
{
    Rigidbody2D rigid;
    bool isSetLayer;

    // Use this for initialization
    void Start()
    {
        // Collision and wall bouncing stay off until the ball moves beyond y = ±7.
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        gameObject.GetComponent<MovingAroundComponent>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Once a ball has passed y = ±7 it stays switched over, and every later frame skips these
        // checks.
        if (isSetLayer)
            return;
        if (transform.position.y > 1 || transform.position.y < -1)
        {
            GetComponent<ColorSpriteAlphaController>().PlayerColor = PlayerColor.DIF_BG;
        }
        if (transform.position.y > 7 || transform.position.y < -7)
        {
            gameObject.layer = 11;
            isSetLayer = true;
            gameObject.GetComponent<CircleCollider2D>().enabled = true;
            gameObject.GetComponent<MovingAroundComponent>().enabled = true;
        }
    }
}
