/*
 * Plays the intro banner for one player: it fills the banner with the level name, high score,
 * topic, mini-game name, metric icons and character, then runs a timed fade-in, reveal and
 * fade-out. StartEffect sets the content and fades the banner in. Once that fade completes, the
 * waitToShow coroutine runs the rest of the sequence and finally calls endEffect with the banner's
 * Player. ShowCharacter is a separate public animation that callers trigger on their own.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class ConnectingViewIntroBanner : MonoBehaviour {
	public PlayerPosition Player;
	public Text NameTopic;
	public Image Logo;
	public Text NameGameId;
	public Image CharacterObj;
	public Text TextDifficult;
	public AlignTextIcon HighScore;
	public GameObject OtherObj;
	public Image[] BallMetric;
	/// <summary>
	/// Called at the end of waitToShow so the listener knows which side's banner has finished.
	/// </summary>
	public delegate void EndEffect(PlayerPosition Player);
	public EndEffect endEffect;

	public void StartEffect (OneTopic topic, GameObject GhostHand, Sprite CharacterSp) {
		int indexLevelMap = OMManagerMain.Instance.GetIndexOfLevelMap (GameData.Instance.Level);
		TextDifficult.text = OMManagerMain.Instance.NameOfLevelMap [indexLevelMap];
		// Only the BOTTOM player shows a stored high score, read from the list for the current
		// mini-game at the level-map index; any other position shows 0.
		if (Player == PlayerPosition.BOTTOM) {
			List<int> listHighScore = GameData.Instance.GetListHighScoreByMiniGame (GameData.GameId.ToString ());
			HighScore.SetText (listHighScore [indexLevelMap]);
		} else {
			HighScore.SetText (0);
		}
		NameTopic.text = topic.NamePack;
		Logo.sprite = (Sprite)topic.SpriteIconTopic;

		// Set Name Game ID
		OneMiniGame x = OMCommon.GetCurrentDataMiniGame(topic);
		NameGameId.text = x.Name;
		showMetric (x.ListIdMetric);

		CharacterObj.sprite = CharacterSp;

		// Active Background
		OMCommon.AlphaCanvasGroup (this.gameObject, 1f, 0.5f, 1f).setOnComplete (() => {
			// The name string must match the coroutine method name for StartCoroutine to find it.
			StartCoroutine("waitToShow");
		});
	}

	/// <summary>
	/// Each id in arrS that matches a metric in the asset list activates the ball at the same index
	/// and takes its icon. The balls are then spread horizontally around the centre.
	/// </summary>
	void showMetric(List<IDMetric> arrS){
		List<OneDataMetric> arrMetric = OMManagerMain.Instance.assetData.ListMetrics;
		for (int j = 0; j < arrS.Count; j++) {
			for (int i = 0; i < arrMetric.Count; i++) {
				if (arrS [j] == arrMetric [i].ID) {
					BallMetric [j].gameObject.SetActive (true);
					BallMetric [j].sprite = arrMetric [i].SpriteIcon;
				}

			}
		}
		/////////// set position
		float width = BallMetric[0].GetComponent<RectTransform>().sizeDelta.x;
		float totalWith = 0;
		if (arrS.Count > 1) {
			 // For example, with width 80 and three metrics, totalWith is 3*80+30 = 270, xPos is
			 // -135+40 = -95, and the balls land at -95, -5 and 85. With one metric totalWith
			 // stays 0, so the ball sits at width/2.
			 totalWith = arrS.Count * width + 30;
		}
		float xPos = - totalWith * 0.5f + width * 0.5f;
		for (int j = 0; j < arrS.Count; j++) {
			OMCommon.SetNewX(BallMetric [j].gameObject, xPos + 90 * j);
		}
	}

	public void ShowCharacter(){
		Ulti.AlphaCanvasGroup(CharacterObj.gameObject, 1f, 0.5f);

		float y1 = CharacterObj.transform.localPosition.y;
		float y2 = 0;
		// The TOP player's character is offset 200 units up and the other player's 200 down, so
		// each one moves in from its own edge.
		if (Player == PlayerPosition.TOP) {
			y2 = y1 + 200;
		} else {
			y2 = y1 - 200;
		}
		OMCommon.MoveToY (CharacterObj.gameObject, y2, y1, 0.5f, LeanTweenType.easeOutQuint);
	}

	IEnumerator waitToShow(){
		// Total timing after the fade-in: 1s before OtherObj appears, 1.5s before the banner fades
		// out, then 0.5s for that fade before the callback fires.
		yield return new WaitForSeconds (1.0f);
		OtherObj.gameObject.SetActive (true);
		OMCommon.AlphaCanvasGroup (OtherObj, 1f, 0.5f, 1f);
		yield return new WaitForSeconds (1.5f);
		Ulti.AlphaCanvasGroup (this.gameObject, 0, 0.5f);
		yield return new WaitForSeconds (0.5f);

		if (endEffect != null)
			endEffect (this.Player);
	}


}
