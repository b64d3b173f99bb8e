/*
 * A router found once with FindObjectOfType and then cached. ShowTimeUp passes a timeout to each
 * tentacle it tracks.
 */
using UnityEngine;
using Frontend;

public class TimerRouter : Router
{
    private static TimerRouter _instancce;
    public static TimerRouter Instance
    { 
        get
        {
            // Unity's null check is also true after the cached router is destroyed, so a new
            // scene's router is found again.
            if (_instancce == null)
            {
                _instancce = FindObjectOfType<TimerRouter>();
            }

            return _instancce;
        }
    }
    
    public void ShowTimeUp()
    {
        Debug.Log("show time up");
        foreach (GameObject go in TentacleInstances.Values)
        {
            // Skips entries whose GameObject is gone, but any live entry must have a TimerTentacle
            // component.
            if (go != null)
            {
                go.GetComponent<TimerTentacle>().ShowTimeUp();
            }
        }
    }
}
