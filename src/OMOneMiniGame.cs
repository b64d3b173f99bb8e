/*
 * Builds the row for one mini game. StartOneMiniGame stores the data and sets the name, play
 * buttons, metric icons and price. Offline, an active game gets ButtonPlayLocal and an inactive
 * one shows only LockIcon; online, only ButtonPlay shows. Either play button passes the stored
 * game to CallBackClick if one is assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class OMOneMiniGame : MonoBehaviour
{
	public Text NameGame;
	public Image[] BallMetric;
	public AlignTextIcon TextCoffee;
	public Button ButtonPlay;
	public Button ButtonPlayLocal;
	public Image LockIcon;
	[System.NonSerialized]
	public OneMiniGame SaveOneMiniGame;
	public CallBackClickButton CallBackClick;

	/// <summary>
	/// Reads SaveOneMiniGame, which StartOneMiniGame assigns before calling this.
	/// </summary>
	void setUpLock(){
		if(GameData.IsOfflineMode){
			if (SaveOneMiniGame.IsActive)
			{
				ButtonPlayLocal.onClick.AddListener(
				()=>
				{
					if (CallBackClick != null)
					{
						CallBackClick(SaveOneMiniGame);
					}
				}	
			);
			ButtonPlayLocal.gameObject.SetActive(true);
			LockIcon.gameObject.SetActive(false);
			ButtonPlay.gameObject.SetActive(false);
			}
			else
			{
				ButtonPlayLocal.gameObject.SetActive(false);
				LockIcon.gameObject.SetActive(true);
				ButtonPlay.gameObject.SetActive(false);
			}
		}
		else
		{
			ButtonPlayLocal.gameObject.SetActive(false);
			LockIcon.gameObject.SetActive(false);
			ButtonPlay.gameObject.SetActive(true);
			ButtonPlay.onClick.AddListener(
				()=>
				{
					if (CallBackClick != null)
					{
						CallBackClick(SaveOneMiniGame);
					}
				}	
			);
		}
	}
	public void StartOneMiniGame(OneMiniGame data, List<OneDataMetric> arr)
	{
		SaveOneMiniGame = data;
		NameGame.text = data.Name;
		setUpLock();
		List<IDMetric> listMetric = data.ListIdMetric;
		// For each metric id, the matching entry in arr sets the ball at the same index i, so
		// BallMetric needs at least as many entries as ListIdMetric.
		for (int i = 0; i < listMetric.Count; i++)
		{
			for (int a = 0; a < arr.Count; a++)
			{
				if (listMetric[i] == arr[a].ID)
				{
					BallMetric[i].gameObject.SetActive(true);
					BallMetric[i].sprite = arr[a].SpriteIcon;
				}
			}
		}
		TextCoffee.SetText(data.CoffeeToBuyGame);
		// Diamond prices use the diamond text color on the label and the play button; any other
		// money type uses gold.
		if (data.TypeToBuy == TypeMoney.DIAMOND)
		{
			TextCoffee.TextA.color = OMManagerMain.Instance.ColorTextDiamond;
			ButtonPlay.GetComponent<ButtonBuyEffect>().SetUpColorManual(OMManagerMain.Instance.ColorTextDiamond);
		}
		else
		{
			TextCoffee.TextA.color = OMManagerMain.Instance.ColorTextGold;
			ButtonPlay.GetComponent<ButtonBuyEffect>().SetUpColorManual(OMManagerMain.Instance.ColorTextGold);
		}
	}
	public delegate void CallBackClickButton(OneMiniGame minigame);
}
