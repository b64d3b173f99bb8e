using UnityEngine;

/// <summary>
/// Empty component with no fields or behaviour; attaching it changes nothing at runtime.
/// </summary>
public class PowerNameSpace : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
