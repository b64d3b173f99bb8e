/*
 * Score label that registers itself with ScoreManager on Start and shows the score. In fever mode
 * it also flashes an x2 tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreValue : MonoBehaviour 
{
	public Text ScoreDisplay;
	public GameObject ScoreX2Tag;

	private CanvasGroup CanvasGroupX2Tag;

	void Start () 
	{
		CanvasGroupX2Tag = ScoreX2Tag.GetComponent<CanvasGroup>();
		CanvasGroupX2Tag.alpha = 0;

		ScoreManager.Instance.AddScoreDisplay(this);
	}

	public void SetScore(int score, bool isFeverMode)
	{
		ScoreDisplay.text = score.ToString();	
		if (isFeverMode) {
			// The tag pops from 0.1 to full scale in 0.2 seconds and starts fading out 0.3 seconds
			// later.
			ScoreX2Tag.transform.localScale = new Vector2(0.1f, 0.1f);
			CanvasGroupX2Tag.alpha = 1;

			LeanTween.scale(ScoreX2Tag, new Vector2(1, 1), 0.2f);
			LeanTween.alphaCanvas(CanvasGroupX2Tag, 0f, 0.2f).setDelay(0.3f);
		}
	}
}
