using UnityEngine;

/// <summary>
/// Behaviour with empty Start and Update methods.
/// </summary>
public class GTCLog : MonoBehaviour
{
    private void Start()
    {

    }

    private void Update()
    {

    }
}
