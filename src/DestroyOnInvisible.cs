using UnityEngine;

public class DestroyOnInvisible : MonoBehaviour
{

    void Update()
    {
        // Nothing is removed while BackgroundWorld.Instance is null.
        if (BackgroundWorld.Instance != null)
        {
            Vector3 posiUnit = transform.position;

            // The play area spans x within ±9 and y within ±14, and the ball is unregistered
            // before it is destroyed.
            if (posiUnit.x < -9 || posiUnit.x > 9 || posiUnit.y < -14 || posiUnit.y > 14)
            {
                BackgroundWorld.Instance.RemoveBall (gameObject);
                // Destroy the unit
                Destroy (gameObject);
            }
        }
    }
}
