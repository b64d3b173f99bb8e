/*
 * Lists topic packs as buttons and opens a topic pop-out when one is clicked; from there the
 * player can start a mini-game or buy the topic. Offline, the list comes from GameData's temp
 * list, online from assetPower. Buttons are kept in SavelistObj by topic index so a purchase can
 * update the right one.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class OnlineMenuTopic : MonoBehaviour 
{
	public AssetData assetPower;
	public GameObject PrefabOneButtonTopic;
	public GameObject PrefabTopicPopOutOnline;
	public GameObject PrefabSelectLeague;
	public GameObject PrefabConnectingView;
	public GameObject Container;
	public Button ButtonOverlay;

	private List<OneTopic> listTopic = new List<OneTopic>();

	private GameObject savePopoutTopic;
	private int saveCurrentIndexTopic;

	private List<RowdyRumbleOneBtFlag> SavelistObj = new List<RowdyRumbleOneBtFlag>();

	public void StartCreate()
	{
		createScroll();
	}

	void createScroll()
	{
		// Cleared first, since callBackCreateOneItem appends and the buy handler indexes
		// SavelistObj by topic index.
		SavelistObj.Clear();
		if(GameData.IsOfflineMode)
		{
			listTopic = GameData.Instance.ListTopicTemp;
		}
		else
		{
			listTopic = assetPower.ListTopicPack;
		}
       
		CreateScroll.CreateScrollViewVertival(listTopic.Count, PrefabOneButtonTopic, Container, callBackCreateOneItem, 0, 0.21f);
	}

	void callBackCreateOneItem(GameObject obj, int indexOfTopic)
	{
		OneTopic data = listTopic[indexOfTopic];

		RowdyRumbleOneBtFlag cs = obj.GetComponent<RowdyRumbleOneBtFlag>();

		// The closure captures indexOfTopic per button. IsButtonActive is set before StartTopic so
		// the button starts in the right state.
		obj.GetComponent<Button>().onClick.AddListener(()=>
			{
				showPopUpCategory(cs, indexOfTopic);

			});
		cs.IsButtonActive = data.IsTopicActive;
		cs.StartTopic(data);
		SavelistObj.Add(cs);
	}

	/// <summary>
	/// saveCurrentIndexTopic is the topic whose pop-out was last opened, so it matches the game
	/// being played. The game is stored in GameData before control passes to the online or offline
	/// menu.
	/// </summary>
	void callBackClickButtonPlay(OneMiniGame minigame)
	{
		ObjTempSaveMinigameToPlay obj = new ObjTempSaveMinigameToPlay();
		obj.MiniGame = minigame;
		obj.IsPlayFromTopicPopOut = true;
		GameData.Instance.MiniGameToPlay = obj;
		OMManagerMain.SaveGameId(minigame.GameId, saveCurrentIndexTopic);
		if(!GameData.IsOfflineMode)
		{ 
			MenuOnlineMode.Instance.EffectMoveAllTabView(true);
			MenuOnlineMode.Instance.OnButtonPlayClick(false, false);
		}
		else
        {
			
			MenuRowdyRumble.Instance.EffectMoveAllTabView(true);
			MenuRowdyRumble.Instance.showConnectingView(0);
			
		}
	}

	void showConnectingView(int indexLeague)
	{
		GameObject connectingview = Instantiate(PrefabConnectingView);
	}
    
	void showPopUpCategory(RowdyRumbleOneBtFlag cs, int indexOfTopic)
	{
		if(savePopoutTopic != null)
		{
			return;
		}
		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_popout);
		OneTopic temp = listTopic[indexOfTopic];

		GameObject obj = OMManagerMain.Instance.ShowAPopOut(PrefabTopicPopOutOnline);
		obj.GetComponent<TopicPopOutOnline>().SetUpPopOut(temp, indexOfTopic);
		obj.GetComponent<TopicPopOutOnline>().ClickButtonPlay = clickButtonPlay;
		obj.GetComponent<TopicPopOutOnline>().ClickButtonBuyToPlay = clickButtonBuyTopic;
		savePopoutTopic = obj;

		saveCurrentIndexTopic = indexOfTopic;
	}
    
	void clickButtonPlay(OneMiniGame minigame)
	{
		callBackClickButtonPlay(minigame);
	}

	/// <summary>
	/// Offline, listTopic is the same list object as ListTopicTemp, so both writes hit one list;
	/// online, the temp list is assumed to share the asset's indices. If OneTopic is a struct,
	/// changing temp alone would change neither list, which is why the result is stored back.
	/// </summary>
	void clickButtonBuyTopic(int indexTopic)
	{
		SavelistObj[indexTopic].ActiverButton();
		OneTopic temp =  listTopic[indexTopic];
		temp.IsTopicActive = true;
		temp = OMManagerMain.Instance.SetActiveOneTopic(temp);
		listTopic[indexTopic] = temp;
		GameData.Instance.ListTopicTemp[indexTopic] = temp;
	}
}
