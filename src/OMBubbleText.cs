/*
 * Shows a player's speech bubble and, for the bottom player online, fills in the earned-metric
 * slots and computes the ball count that MachineBrain later spawns. createDataMentric reads the
 * current mini-game's metric IDs, matches each against the shared temp metric list and sets up one
 * slot per match. numberTypeMetric and totalBalls stay on the component for MachineBrain to read.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class OMBubbleText : MonoBehaviour {
	public AssetData Asset;

	//--------------------

	public Text TextBuble;
	public GameObject EarnMetric;
	public GameObject BubbleImage;

	public GameObject PrefabOneEarnMetric;

	[System.NonSerialized]
	public int numberTypeMetric;
	[System.NonSerialized]
	public int totalBalls;

	List<OneDataMetric> listMetrics;
	public List<OneEarnMetric> listEarnMetricObj = new List<OneEarnMetric>();

	public void setTextBubble(string str){
		TextBuble.text = str;
	}
	public void ShowBubble(bool isShowBubble, PlayerPosition position){
		Vector3 posFinish = Vector3.one;
		// Offline, only the bubble appears. Online, metrics are built only for the bottom player,
		// after the scale-in when the bubble is shown.
		if (GameData.IsOfflineMode) {
			TextBuble.gameObject.SetActive (true);
			LeanTween.scale (BubbleImage.gameObject, posFinish, 0.5f).setEase (LeanTweenType.easeInCirc);
		} else if (isShowBubble) {
			TextBuble.gameObject.SetActive (true);
			LeanTween.scale (BubbleImage.gameObject, posFinish, 0.5f).setEase (LeanTweenType.easeInCirc).setOnComplete (() => {
				if (position == PlayerPosition.BOTTOM) {
					createDataMentric ();
				}
			});
		} else if(position == PlayerPosition.BOTTOM)
			createDataMentric ();
	}
	void createDataMentric(){
		OMManagerMain.Instance.GetListTempMetrics ();
		listMetrics = GameData.Instance.ListMetricsTemp;
		OneTopic topic = OMCommon.GetCurrentTopic();

		OneMiniGame dataMinigame = OMCommon.GetCurrentDataMiniGame (topic);
		int metricNumber = 0;
		MetricPoint point = ScoreManager.Instance.GetMetricPoint (PlayerPosition.BOTTOM);
		int total = point.AccuracyPoint + point.SpeedPoint;
		// Points are split evenly across metrics and rounded up: 25 points over 3 metrics gives 9
		// each, and 27 is then passed to GetMathCeil with 10.
		metricNumber = Mathf.CeilToInt (total 
			/ (float)dataMinigame.ListIdMetric.Count);
		// This counts every metric ID, including any not found in listMetrics.
		numberTypeMetric = dataMinigame.ListIdMetric.Count;
		totalBalls = OMCommon.GetMathCeil(metricNumber * numberTypeMetric, 10);

		int count = 0;
		for (int i = 0; i < dataMinigame.ListIdMetric.Count; i++) {
			int ind = getMetric (dataMinigame.ListIdMetric [i]);
			if (ind != -1) {
				listEarnMetricObj[count].gameObject.SetActive(true);
				callBackCreateOneItem(listEarnMetricObj[count], ind, metricNumber);
				// Slots are filled in order only for IDs that were found, so the used slots stay
				// packed from index 0.
				count++;
			}
		}

		Ulti.AlphaCanvasGroup (EarnMetric, 1.0f, 0.5f);
	}
	/// <summary>
	/// Returns the index of the first entry with this ID, or -1 if none matches.
	/// </summary>
	int getMetric(IDMetric idMetric){
		for (int i = 0; i < listMetrics.Count; i++) {
			if (idMetric == listMetrics [i].ID)
				return i;
		}
		return -1;
	}
	void callBackCreateOneItem(OneEarnMetric cs, int order, int numberMetrics) {
		OneDataMetric metric = listMetrics [order];
		metric.MoneyEarn = numberMetrics;
		// Writing the entry back keeps the list updated even if OneDataMetric is a value type.
		listMetrics[order] = metric;
		cs.SetUpDataEarn (metric, numberMetrics);
	}
	public List<OneDataMetric> GetListMetrics(){
		return listMetrics;
	}
	public OneEarnMetric GetMetrics(int index){
		return listEarnMetricObj [index];
	}
}
