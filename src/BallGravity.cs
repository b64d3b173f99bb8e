using UnityEngine;

public class BallGravity : MonoBehaviour
{
    public bool IsUpSideDown = false;

    Rigidbody2D rigidBody;

    void Awake()
    {
        rigidBody = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        // The force is reversed for layer 8 balls, so they fall upward.
        rigidBody.AddForce(-Vector3.up * 9.8f * (gameObject.layer == 8 ? -1 : 1) * Time.fixedDeltaTime, ForceMode2D.Force);
    }
}
