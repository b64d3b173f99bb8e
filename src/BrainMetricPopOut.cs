/*
 * Shows a brain-stats popup that runs alongside a BrainAtHomeEffect. StartEffectBrain stores the
 * brain and home menu, starts the brain's move effect and registers onEndEffectBrain as its end
 * callback. That callback either parents the brain under the mask and fades the panels in, or
 * returns the brain home, fades out and destroys the popup. The back button and the close button
 * both lead to OnClickButtonClose.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class BrainMetricPopOut : MonoBehaviour {
	public AssetData asset;
	public Text LevelPlayer;
	public Button ButtonClose;
	public GameObject MaskBrainObj;
	public CanvasGroup ButtonBgCover;
	public CanvasGroup BottomObj;
	public Text[] TextTitleMetric;
	public Text LevelPercent;
	public Text TextLevelMessage;
	public Image StickerPremium;
	public Sprite SpriteStickerPremium;
	public Sprite SpriteStickerNormal;
	BrainAtHomeEffect saveBrain;
	OnlineMenuHome saveHome;
	public delegate void OnClickButton();
	public OnClickButton onClickButton;
	int savecurrentLevelPercent;
	public Text[] TextMetric;

	void OnEnable()
	{
		MainMenu.Instance.AddBackButton (OnClickButtonClose, true, false);
	}

	void Start ()
	{
		ButtonClose.onClick.AddListener (OnClickButtonClose);
		for(int i=0;i<TextMetric.Length;i++)
		{
			// Int Range excludes the max, so value is a multiple of 100 from 100 to 9000; only
			// exactly 9000 (a roll of 90) takes the second color tag.
			int value = UnityEngine.Random.Range(1,91)*100;
			if(value < 9000)
			{
				TextMetric[i].text ="<color=#ff918f>"+value+"</color>/9000";
			}else
			{
				TextMetric[i].text ="<color=#546A8f>"+value+"</color>/9000";
			}

		}
	}

	void showAll(float alpha)
	{
		Ulti.AlphaCanvasGroup (ButtonBgCover.gameObject, alpha, 0.4f);
		Ulti.AlphaCanvasGroup (BottomObj.gameObject, alpha, 0.4f).setOnComplete(()=>
		{

		});
		if(alpha==1)
		{
			LevelPlayer.text = GameData.Instance.UserPlayerBottom.Level +string.Empty;
			// TextTitleMetric needs at least as many entries as asset.ListMetrics, or this indexes
			// past its end.
			for(int i=0;i<asset.ListMetrics.Count;i++)
			{
				TextTitleMetric[i].text = asset.ListMetrics[i].Name;
			}
		}

	}

	public void updateLevelPlayer(int L)
	{
		LevelPlayer.text = L+string.Empty;
	}

	public void updateLevelPercent(int L)
	{
		LevelPercent.text = L+"%";
		// For L = 30 this shows 30% and 70% more to the next level!; L is not clamped.
		TextLevelMessage.text = (100-L)+"% more to the next level!";
	}

	public void StartEffectBrain(BrainAtHomeEffect BrainObj, OnlineMenuHome home,int currentProgress,OneDataCharacter data)
	{
		saveHome = home;
		saveBrain = BrainObj;
		saveBrain.StartEffectMoveBrain();
		saveBrain.onEndEffect = onEndEffectBrain;
		savecurrentLevelPercent = currentProgress;
		updateLevelPercent(savecurrentLevelPercent);
		updateLevelPlayer(GameData.Instance.UserPlayerBottom.Level);
		if(data.TypeToBuy == TypeMoney.DIAMOND){
			StickerPremium.sprite = SpriteStickerPremium;
		}else{
			StickerPremium.sprite = SpriteStickerNormal;
		}
	}

	void onEndEffectBrain(bool isOut)
	{
		if(isOut)
		{
			// Moving the brain back to the home container before the fade keeps it alive when this
			// popup is destroyed.
			saveBrain.transform.parent = saveHome.ContainerBrain.transform;
			showAll(0);
			// The 0.6 s wait outlasts the 0.4 s fades started by showAll(0).
			StartCoroutine("waitToDestroy");
		}else
		{
			saveBrain.transform.parent = MaskBrainObj.transform;
			showAll(1);
		}
	}

	void OnClickButtonClose()
	{
		// Pops the back-button entry pushed in OnEnable; the popup itself is only torn down when
		// onEndEffectBrain receives isOut true.
		MainMenu.Instance.RemoveOneBackButton ();
		ButtonClose.enabled = false;
		saveBrain.QuitEffectMoveBrain();
	}

	IEnumerator waitToDestroy()
	{
		yield return new WaitForSeconds(0.6f);
		Destroy (this.gameObject);
		// Destroy only takes effect at the end of the frame, so this callback still runs.
		if(onClickButton!= null)
		{
			onClickButton();
		}
	}
}
