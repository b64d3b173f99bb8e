/*
 * Shows one player's card: name, level text, avatar sprite and flag, with a stroke color taken
 * from OMManagerMain. StartAvatarObj fills every part at once through the single-field update
 * methods, and each of those can also be called later on its own. AutoSwitchTrophy builds a trophy
 * group under TrophyObj and starts a coroutine that, every 1.5 seconds, cross-fades between the
 * trophy and the flag over 0.5 seconds and then restarts itself.
 */
using UnityEngine;
using System.Collections;
using System;
public class AvatarObjBase : MonoBehaviour {
	public UnityEngine.UI.Text NameP,Level;
	public UnityEngine.UI.Image AvatarImg,Flag;
	public GameObject TrophyObj;
	public UnityEngine.UI.Image AvatarMask;
	public UnityEngine.UI.Image AvatarStroke;
	[System.NonSerialized]
	public PlayerPosition PositionPos;
	/// <summary>
	/// Passed to OMCommon.CheckName with the max first and then the min whenever the name is set.
	/// </summary>
	public int minSizeName = 80;
	public int maxSizeName = 99;
	void Start(){
		AvatarImg.preserveAspect = true;
	}
	public void StartAvatarObj(string nameA,int level,Sprite avatarSp,Sprite flag){
		AvatarStroke.color = OMManagerMain.Instance.ColorBlueDarkDack;
		UpdateName(nameA);
		UpdateLevel(level);
		UpdateAvatar(avatarSp);
		UpdateFlag(flag);
		// During onboarding the bottom player's card hides its flag and moves the avatar's parent
		// to x = 270.
		if (GameData.Instance.IsOnboarding && PositionPos == PlayerPosition.BOTTOM) {
			Flag.gameObject.SetActive(false);
			OMCommon.SetNewX (AvatarImg.transform.parent.transform.gameObject, 270f);
		}
	}
	public void UpdateName(string nameA){
		OMCommon.CheckName (nameA, NameP, maxSizeName, minSizeName);
	}
	public void UpdateLevel(int level){
		// For example, level 7 shows as "LVL 7".
		this.Level.text = "LVL "+level;
	}
	public void UpdateAvatar(Sprite avatarSp){
		this.AvatarImg.sprite = avatarSp;
	}
	public void UpdateFlag(Sprite flag){
		this.Flag.sprite = flag;
		// SetNativeSize resizes the image to the new sprite's own pixel size, so flags of
		// different sizes keep their proportions.
		this.Flag.SetNativeSize ();
	}
	public void UpdateColorForMask(Color32 c){
		AvatarMask.color = c;
	}
	private void drawtrophy(){
		GameObject go = GameObject.Instantiate<GameObject>(OMManagerMain.Instance.PrefabGroupTrophy);
		go.transform.SetParent (TrophyObj.transform);
		go.transform.localScale = Vector3.one;
		Vector3 pos = Vector3.zero;
		pos.y = 150f;
		go.transform.localPosition = pos;
		OneGroupTrophy comp = go.GetComponent<OneGroupTrophy>();
		// The trophy group is filled with test data from OneDataTrophy, and the text below each
		// trophy is hidden.
		comp.StartGroupTrophy(new OneDataTrophy().GetDataTest(),false);
		comp.HideAllTextBelow();
	}
	public void AutoSwitchTrophy(){
		// TrophyObj is hidden first so that the first coroutine pass takes the else branch and
		// fades the trophy in.
		TrophyObj.SetActive(false);
		Flag.gameObject.SetActive(true);
		drawtrophy();
		StartCoroutine ("switchTryphy");
	}
	IEnumerator switchTryphy()
	{
		yield return new WaitForSeconds(1.5f);
		if(TrophyObj.GetActive())
		{
			// TrophyObj is deactivated only when its fade completes, so the fade-out stays
			// visible.
			Ulti.AlphaCanvasGroup(TrophyObj,0f,0.5f).setOnComplete(()=> { TrophyObj.SetActive(false); });
			Flag.gameObject.SetActive(true);
			Ulti.AlphaCanvasGroup(Flag.gameObject, 1f, 0.5f);
		}
		else
		{
			TrophyObj.SetActive(true);
			Ulti.AlphaCanvasGroup(TrophyObj,1f,0.5f);
			Ulti.AlphaCanvasGroup(Flag.gameObject, 0f, 0.5f).setOnComplete(()=> { Flag.gameObject.SetActive(false); });
		}
		// Starting a fresh copy of itself by name keeps the swap looping for as long as this
		// component runs coroutines.
		StartCoroutine ("switchTryphy");
	}
}
