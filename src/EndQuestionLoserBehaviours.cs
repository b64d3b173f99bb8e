/*
 * Each time it is enabled, it shows a random sprite from Sprites; the integer Random.Range never
 * returns Length.
 */
using UnityEngine;

public class EndQuestionLoserBehaviours : MonoBehaviour {

	public UnityEngine.UI.Image Image;
	public Sprite[] Sprites;

	void OnEnable() {
		Image.sprite = Sprites[Random.Range(0, Sprites.Length)];
	}

}
