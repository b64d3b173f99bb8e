using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A player's bar in the older scene and the tutorial: name, score, and the power buttons.
/// </summary>
public class PlayerBarBehaviours : MonoBehaviour
{
	public Text NameText;
	public Text ScoreText;
	public Button[] PowerButtons;

	private List<Power.PowerID> powers = new List<Power.PowerID>();

	/// <summary>
	/// The first numberPowerUnlock powers get a button each (the others are hidden); a tap
	/// spends that power and reports the player and the power to onPowerClick.
	/// </summary>
	public void InitializePlayerPower(int numberPowerUnlock, PlayerPosition player, List<Power.PowerID> powerIds, Action<PlayerPosition, Power.PowerID> onPowerClick)
	{
		powers.Clear();
		for (int i = 0; i < PowerButtons.Length; i++)
		{
			Button button = PowerButtons[i];
			button.onClick.RemoveAllListeners();
			if (i < numberPowerUnlock && i < powerIds.Count)
			{
				Power.PowerID id = powerIds[i];
				powers.Add(id);
				button.gameObject.SetActive(true);
				button.interactable = true;
				button.onClick.AddListener(() =>
				{
					DisablePower(id);
					onPowerClick(player, id);
				});
			}
			else
			{
				button.gameObject.SetActive(false);
			}
		}
	}

	public void DisablePower(Power.PowerID id)
	{
		for (int i = 0; i < powers.Count; i++)
		{
			if (powers[i] == id)
			{
				PowerButtons[i].interactable = false;
			}
		}
	}

	public void EnablePower()
	{
		for (int i = 0; i < powers.Count; i++)
		{
			PowerButtons[i].interactable = true;
		}
	}

	public void SetName(string name)
	{
		NameText.text = name;
	}

	public void UpdateScore(int score)
	{
		ScoreText.text = score.ToString();
	}
}
