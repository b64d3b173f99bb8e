using UnityEngine;

/// <summary>
/// Adds nothing yet; its Start and Update are empty.
/// </summary>
public class QueueItemTextBehaviours : QueueItemBehaviours
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
