using UnityEngine;

/// <summary>
/// A text that scrolls across a masked window, from right to left, once each time it shows.
/// </summary>
public class MovingInMask : MonoBehaviour
{
    public GameObject MovingObject;
    public float Distance = 600f;
    public float MoveTime = 4f;

    void OnEnable()
    {
        OMCommon.SetNewX(MovingObject, Distance / 2);
        LeanTween.moveLocalX(MovingObject, -Distance / 2, MoveTime);
    }

    void OnDisable()
    {
        LeanTween.cancel(MovingObject);
    }
}
