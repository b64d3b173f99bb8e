using UnityEngine;
using System.Collections;

public class PowerIconEntrance : MonoBehaviour {

	Animator animator;
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Runs only via StartCoroutine, and needs Start to have set animator first.
	/// </summary>
	IEnumerator PowerEntrance(){
		yield return new WaitForSeconds(4f);
		animator.Play("Clear");
		yield return new WaitForSeconds(0.5f);
		// Plays 4.5 seconds after the coroutine starts.
		animator.Play("Attack");
	}

}
