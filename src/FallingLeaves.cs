/*
 * Spawns leaf prefabs as children of this object. Each leaf moves 7 units down, or up when IsFlip
 * is set, while it spins, and is destroyed when its move ends. A coroutine keeps spawning while
 * the object is enabled, and disabling it clears the leaves that remain.
 */
using UnityEngine;
using System.Collections;

public class FallingLeaves : MonoBehaviour {

	public GameObject PrefabShape ;
	public bool IsFlip ;
	void OnEnable()
	{
		StartCoroutine("startAnimation");
	}

	/// <summary>
	/// Destroy is deferred to the end of the frame, so childCount stays fixed while this loop runs.
	/// </summary>
	void OnDisable()  
	{
		StopCoroutine("startAnimation");
		for(int i = 0 ; i < transform.childCount ; i++){
			Destroy(transform.GetChild(i).gameObject);
		}
	}

	/// <summary>
	/// Spawns one leaf after a random delay and then starts itself again, so spawning goes on until
	/// it is stopped.
	/// </summary>
	IEnumerator startAnimation() {
		yield return new WaitForSeconds(Random.Range(0.0f,0.5f)) ;
		int numShape = Random.Range(10,20) ;
		Vector3 pos = transform.position ;
		// The int overload of Random.Range gives whole x values from -3 to 2.
		pos.x = Random.Range(-3,3);
		createShape(pos,Random.Range(0.0f,1.0f)) ;
		StartCoroutine("startAnimation") ;
	}

	/// <summary>
	/// Spawns a burst of 10 to 19 leaves, waits 4 seconds, then hands over to startAnimation.
	/// </summary>
	IEnumerator startAnimation1() {
		int numShape = Random.Range(10,20) ;
		Vector3 pos = transform.position ;
		for(int i = 0 ; i < numShape ; i++)
		{
			pos.x = Random.Range(-3,3);
			createShape(pos,Random.Range(0.0f,1.0f)) ;
			yield return new WaitForSeconds(Random.Range(0.0f,0.5f)) ;
		}
		yield return new WaitForSeconds(4.0f) ;
		StartCoroutine("startAnimation") ;
	}

	void createShape(Vector3 pos, float delay){
		GameObject leaf = (GameObject) Instantiate(PrefabShape, pos, Quaternion.identity);
		leaf.transform.parent = transform ;
		leaf.transform.localScale = new Vector3(Random.Range(0.3f,1.0f),Random.Range(0.3f,1.0f),1.0f) ;
		leaf.transform.eulerAngles = new Vector3(0,0,Random.Range(-180,180)) ;
		pos.y = pos.y + (IsFlip ? 7 : -7);
		// Move time is 4, 5 or 6 seconds, from the int Random.Range.
		LeanTween.move(leaf, pos, Random.Range(4,7)).setOnComplete(() => {
			Destroy(leaf);
		});
		Vector3 rotation = leaf.transform.eulerAngles ;
		rotation.z += Random.Range(-90,90);
		LeanTween.rotate(leaf, rotation,4.0f);
	}
		
}
