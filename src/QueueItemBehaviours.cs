using UnityEngine;

public class QueueItemBehaviours : MonoBehaviour
{
    public GameObject Stroke;

    public void SetFocus()
    {
        // Overwrites the scale outright, discarding any scale set by the queue.
        transform.localScale = new Vector2(0.8f, 0.8f);
    }
}
