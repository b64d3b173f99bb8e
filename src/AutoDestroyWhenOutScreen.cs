/*
 * Destroys this object once its local y position drops below -2000.
 */
using UnityEngine;

public class AutoDestroyWhenOutScreen : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

        if (transform.localPosition.y < -2000)
        {
            Destroy(gameObject);
        }
    }
}
