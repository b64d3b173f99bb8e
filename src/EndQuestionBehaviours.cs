using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Both methods are empty, so this component does nothing when attached.
/// </summary>
public class EndQuestionBehaviours : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
