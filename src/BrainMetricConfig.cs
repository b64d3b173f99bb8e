/*
 * Turns a game's elapsed time and a count into speed and accuracy points, using the
 * GameBrainMetric entry for that GameId. Each value is placed in a percent tier by four ascending
 * milestones. That tier is then scaled by the entry's weight percent and its BaseScore.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable()]
public class BrainMetricConfig : ScriptableObject
{
	public List<GameBrainMetric> BrainMetrics;

	public MetricPoint CalMetricPoint(GameId Id, float time, int number){
		var brainMetric = GetBrainMetric (Id);

		// Integer math runs left to right and truncates at each division. For example,
		// SpeedPercent 50, tier 80 and BaseScore 1000 give 50*80/100 = 40, then 40*1000/100 = 400.
		int speedPoint = brainMetric.SpeedPercent * CalSpeedPercent (brainMetric, time)/100 * brainMetric.BaseScore/100;
		int accuPoint = brainMetric.AccuracyPercent * CalAccuracyPercent (brainMetric, number)/100 * brainMetric.BaseScore/100;
		MetricPoint metricPoint = new MetricPoint (speedPoint, accuPoint);
		return metricPoint;
	}

	/// <summary>
	/// Returns the first entry whose GameID matches, or null when none does.
	/// </summary>
	private GameBrainMetric GetBrainMetric(GameId id){
		foreach (var brainMetric in BrainMetrics) {
			if (brainMetric.GameID == id) {
				return brainMetric;
			}
		}
		return null;
	}

	/// <summary>
	/// Needs at least four ascending milestones. A time at or below the first gives 100, each later
	/// band gives 20 less, and anything past the fourth gives 20. For example, milestones 10, 20,
	/// 30, 40 with time 25 give 60.
	/// </summary>
	private int CalSpeedPercent(GameBrainMetric brainMetric, float time){
		int percent = 0;
		if (time <= brainMetric.SpeedMultipliersMilestone [0]) {
			percent = 100;
		} else if (time > brainMetric.SpeedMultipliersMilestone[0] && time <= brainMetric.SpeedMultipliersMilestone [1]) {
			percent = 80;
		} else if (time > brainMetric.SpeedMultipliersMilestone[1] && time <= brainMetric.SpeedMultipliersMilestone [2]) {
			percent = 60;
		} else if (time > brainMetric.SpeedMultipliersMilestone[2] && time <= brainMetric.SpeedMultipliersMilestone [3]) {
			percent = 40;
		} else if (time > brainMetric.SpeedMultipliersMilestone[3]) {
			percent = 20;
		}
		return percent;
	}

	/// <summary>
	/// Uses the same tiers as CalSpeedPercent, so a lower number scores higher; for example, number
	/// 1 with a first milestone of 2 gives 100.
	/// </summary>
	private int CalAccuracyPercent(GameBrainMetric brainMetric, int number){
		int percent = 0;
		if (number <= brainMetric.AccuracyMultipliersMilestone [0]) {
			percent = 100;
		} else if (number > brainMetric.AccuracyMultipliersMilestone[0] && number <= brainMetric.AccuracyMultipliersMilestone [1]) {
			percent = 80;
		} else if (number > brainMetric.AccuracyMultipliersMilestone[1] && number <= brainMetric.AccuracyMultipliersMilestone [2]) {
			percent = 60;
		} else if (number > brainMetric.AccuracyMultipliersMilestone[2] && number <= brainMetric.AccuracyMultipliersMilestone [3]) {
			percent = 40;
		} else if (number > brainMetric.AccuracyMultipliersMilestone[3]) {
			percent = 20;
		}
		return percent;
	}
}
