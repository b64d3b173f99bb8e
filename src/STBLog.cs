using UnityEngine;

/// <summary>
/// Empty component; it holds no logging behaviour.
/// </summary>
public class STBLog : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
