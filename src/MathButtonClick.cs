using UnityEngine;

public class MathButtonClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Empty stub; calling it changes nothing on the button.
    /// </summary>
    internal void SetEnable(bool v)
    {
        
    }
}
