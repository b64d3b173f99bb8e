/*
 * Builds, once, a three-column grid of player avatars from OMManagerMain. A click saves that
 * avatar through SaveIndexAvatar, then raises OnClickButtonAvatar with SAVE.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangePicturePage : MonoBehaviour {
	public UnityEngine.UI.Button ButonLogin;
	public GameObject PrefabOneAvatarPlayerStat;
	public GameObject Container;
	List<OneDataCharacter> ListSpriteAvatar = new List<OneDataCharacter>();
	List<GameObject> listAvatar = new List<GameObject>();

	public delegate void CallBackOnClickButtonAvatar(PlayerStatsPopOutTypButton type);
	public CallBackOnClickButtonAvatar OnClickButtonAvatar;
	bool isFirst;
	public void StartChangePicture()
	{
		// The isFirst guard also keeps the login sound listener from being added again on later
		// calls.
		if(!isFirst){
			ButonLogin.onClick.AddListener(()=> 
			{
				SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_change_screen);
			});
			isFirst = true;
			ListSpriteAvatar = OMManagerMain.Instance.GetListAvatarPlayerStats ();
			CreateScroll.CreateScrollViewVertivalWithManyColOnOneRow(ListSpriteAvatar.Count,3,PrefabOneAvatarPlayerStat,Container,callBackCreateOneFlag,0.2f);
		}
	}

	void callBackCreateOneFlag(GameObject obj,int order)
	{
		// c is a fresh local on each callback, so each button's lambda saves its own avatar.
		OneDataCharacter c = ListSpriteAvatar[order];
		obj.GetComponent<OneAvatarPlayerStats>().Avatar.sprite = c.SpriteCharacter;
		obj.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=> 
		{	
			OMManagerMain.Instance.SaveIndexAvatar(c);

			if(OnClickButtonAvatar!= null)
			{
				OnClickButtonAvatar(PlayerStatsPopOutTypButton.SAVE);
			}
		});
		listAvatar.Add(obj);
	}
}
