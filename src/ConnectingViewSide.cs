/*
 * Animates the VS screen and then the reward pool before a match starts. The sprites follow the
 * bet currency, diamond when IsBetByGold is false and gold otherwise. The VS image scales in, and
 * when that finishes the side pieces slide to x=0 and waitToShowReward starts. That coroutine
 * fades the VS group out and the reward group in, then calls CallBackEnd.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ConnectingViewSide : MonoBehaviour {

	public GameObject VsObj;
	public Image VsImage;
	public Image VsSideLeft;
	public Image VsSideRight;

	public GameObject RewardObj;
	public Image RewardPool;
	public Image RewardSideLeft;
	public Image RewardSideRight;
	public Image IconTextRewardPool;
	public AlignTextIcon TextCoffee;
	public Image IconCoffee;

	public Sprite SpriteSideGold;
	public Sprite SpriteSideDiamond;
	public Sprite SpriteRewardGold;
	public Sprite SpriteewardDiamond;

	public CallBackEndAnimation CallBackEnd;
	
	public void StartConnectingViewSide () {
		
		if (GameData.Instance.IsBetByGold == false) {
			RewardPool.sprite = SpriteewardDiamond;
			RewardSideLeft.sprite = SpriteSideDiamond;
			RewardSideRight.sprite = SpriteSideDiamond;
			IconCoffee.sprite = OMManagerMain.Instance.IconDiamond;
			IconCoffee.SetNativeSize ();
			IconTextRewardPool.sprite = OMManagerMain.Instance.IconDiamond;
		} else {
			RewardPool.sprite = SpriteRewardGold;
			RewardSideLeft.sprite = SpriteSideGold;
			RewardSideRight.sprite = SpriteSideGold;
			IconCoffee.sprite = OMManagerMain.Instance.IconGold;
			IconCoffee.SetNativeSize ();
			IconTextRewardPool.sprite = OMManagerMain.Instance.IconGold;
		}


		// VS is shown first and the reward group stays hidden until the coroutine swaps them.
		VsObj.gameObject.SetActive(true);
		RewardObj.gameObject.SetActive(false);
		
		// The target is 0.3305 of VsObj's current scale, and the result is applied to VsImage.
		Vector3 newVec = VsObj.transform.localScale * 0.3305f;
		LeanTween.scale (VsImage.gameObject, newVec, 0.3f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
			LeanTween.moveLocalX (VsSideLeft.gameObject, 0, 0.5f).setEase (LeanTweenType.easeOutQuint);
			LeanTween.moveLocalX (VsSideRight.gameObject, 0, 0.5f).setEase (LeanTweenType.easeOutQuint);
			StartCoroutine ("waitToShowReward");
		});
		
	}
	
	IEnumerator waitToShowReward(){
		yield return new WaitForSeconds(0.7f);
		// VsObj is deactivated only after its fade completes, so it stays visible while it fades
		// out.
		Ulti.AlphaCanvasGroup (VsObj.gameObject, 0, 0.5f).setOnComplete(()=>{VsObj.SetActive(false);});
		RewardObj.gameObject.SetActive (true);
		Ulti.AlphaCanvasGroup (RewardObj.gameObject, 1f, 0.5f);


		// CallBackEnd fires 0.3s after the reward fade starts, before that 0.5s fade has finished.
		yield return new WaitForSeconds(0.3f);
		
		if (CallBackEnd != null)
			CallBackEnd ();
	}
}
