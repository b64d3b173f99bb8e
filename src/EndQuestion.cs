/*
 * Shows the result board at the end of a question, then marks it as a win or a loss. EndSet shows
 * either the winner or the loser object, calls OnWin or OnLose, and tints the stroke to match.
 */
using UnityEngine;

public class EndQuestion : ResultBoard {

	public Color WinColor;
	public Color LoseColor;

	public GameObject Brain;
	public GameObject Winner;
	public GameObject Loser;
	public GameObject Stroke;

	void Start () {
		Winner.GetComponent<UnityEngine.UI.Image> ().color = WinColor;
	}

	public override void EndSet (PlayerPosition player, bool isWin) {
		Winner.SetActive (isWin);
		Loser.SetActive (!isWin);
		if (isWin) {
			OnWin ();
			Stroke.GetComponent<UnityEngine.UI.Image> ().color = WinColor;
		} else {
			OnLose ();
			Stroke.GetComponent<UnityEngine.UI.Image> ().color = LoseColor;
		}
	}

	public override void OnEnable () {
		// Starting the brain at zero scale lets the elastic tween pop it up to full size over 0.3
		// seconds.
		Brain.transform.localScale = new Vector2 (0.0f, 0.0f);
		LeanTween.scale (Brain, new Vector2 (1.0f, 1.0f), 0.3f).setEase (LeanTweenType.easeOutElastic);
	}
}
