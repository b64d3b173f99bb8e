/*
 * Places the object at a random local position, x between -300 and 300 and y between -200 and 200,
 * with unit scale, when it starts.
 */
using UnityEngine;
using Power;

public class CrackBehaviours : MonoBehaviour {

	// Use this for initialization
	void Start () {
        float xx = UnityEngine.Random.Range(-300f, 300f);
        float yy = UnityEngine.Random.Range(-200f, 200f);
        transform.localPosition = new Vector2(xx, yy);
        transform.localScale = new Vector3(1f, 1f, 1f);
	}
}
