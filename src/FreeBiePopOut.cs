using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;

/// <summary>
/// Popup with two gold rewards: a free claim that unlocks once TimeToRewardFreebies seconds have
/// passed since the last claim, and a claim after a completed rewarded video.
/// </summary>
public class FreeBiePopOut : PopOutBasic {
    public CanvasGroup CurrentCanvas;
    public Button ButtonClose;
    public Button ButtonCoffee;
    public Button ButtonWatchVideo;
    public Button ButtonAdMod;
    public StopWatch TimerObj;
    public StopWatch TimerObj2;
    public GameObject BackgroundTimer2;
    public Image MoneyIcon;
    public GameObject MoneyCoffeeObj;
    public GameObject MoneyWatchVideoObj;

    public AlignTextIcon MoneyEffectCoffee;
    public AlignTextIcon MoneyEffectWatchVideo;

    public GameObject PrefabMoneyEffect;

    public CallBackOnClickButton callBackClickButtonClose;

    Vector3 saveMoneyEffectCoffeePosition;
    Vector3 saveMoneyEffectWatchVideoPosition;

    int goldBonus = 100;
    int goldBonusWatchVideo = 100;

    /// <summary>
    /// Registers the back button on each enable; OnClickButtonClose removes one entry to keep the
    /// stack balanced.
    /// </summary>
    private void OnEnable() {
        MainMenu.Instance.AddBackButton(OnClickButtonClose);
    }

    // Use this for initialization
    void Start () {
        AdHeyzapManager.FetchAd(AdType.Incentivized, AdTypeTag.FreeBie.ToString());
        // Start positions are kept because each claimed money label is reparented and destroyed,
        // and its replacement is spawned here.
        saveMoneyEffectCoffeePosition = MoneyEffectCoffee.transform.position;
        saveMoneyEffectWatchVideoPosition = MoneyEffectWatchVideo.transform.position;
        ButtonClose.onClick.AddListener(OnClickButtonClose);
        ButtonCoffee.onClick.AddListener(OnClickButtonCoffee);
        ButtonWatchVideo.onClick.AddListener(OnClickButtonWinAPrize);
        ButtonAdMod.onClick.AddListener(OnClickButtonAdMod);

        // When the countdown ends the timer calls showCanReceiveReward, so the popup turns
        // claimable without being reopened.
        TimerObj.CustomCallback = showCanReceiveReward;
        loadCheckTimer();

        TopBarAvatar.Instance.MoveAndChangeColorMoney(true);
        MoneyEffectCoffee.SetText(goldBonus, false);
        MoneyEffectWatchVideo.SetText(goldBonusWatchVideo, false);
        MoneyEffectCoffee.TextA.color = OMManagerMain.Instance.ColorTextGold;
        MoneyEffectWatchVideo.TextA.color = OMManagerMain.Instance.ColorTextGold;
    }

    void loadCheckTimer() {
        int time = GameData.Instance.TimeToRewardFreebies;
        // Ticks are 100 ns, so dividing by 10,000,000 gives whole seconds; e.g. 36,000,000,000
        // ticks is 3600 s. Abs counts a clock set back as elapsed time too.
        int timeCount = (int)(Mathf.Abs((float)(DateTime.Now.Ticks - GameData.Instance.SaveStartTimeToFreeBiesCoffee)) / 10000000f);
        // A stored 0 means never claimed, so elapsed time is forced one second past the cooldown
        // and the reward shows as ready.
        if (GameData.Instance.SaveStartTimeToFreeBiesCoffee == 0) {
            timeCount = time + 1;
        }
        // Ready only when elapsed strictly exceeds the cooldown; with 600 s cooldown and 200 s
        // elapsed, both timers count down 400 s.
        if (timeCount > time) {
            showCanReceiveReward(timeCount);
        }else {
            waitToCountDown(time - timeCount);
        }
    }

    void showCanReceiveReward(int time) {
        ButtonCoffee.gameObject.SetActive(true);
        ButtonCoffee.enabled = true;
        MoneyCoffeeObj.SetActive(true);
        MoneyIcon.gameObject.SetActive(true);
        // Starts at zero scale so the tween grows the icon to full size over 0.5 s.
        MoneyIcon.transform.localScale = Vector3.zero;
        LeanTween.scale(MoneyIcon.gameObject, Vector3.one, 0.5f);
        Ulti.AlphaCanvasGroup(MoneyIcon.gameObject, 1);
        TimerObj2.gameObject.SetActive(false);
        TimerObj.gameObject.SetActive(true);
        TimerObj.StopCount();

        TimerObj.TextTime.text = "READY";
        TimerObj.TextTime.color = Ulti.HexToColor32("74b784",255);
        MoneyEffectCoffee.GetComponent<EffectScaleBlink>().ForceStart();
    }

    void waitToCountDown(int second) {
        // Both timers run the same remaining seconds; the coffee button stays hidden and disabled
        // until TimerObj calls back.
        ButtonCoffee.enabled = false;
        ButtonCoffee.gameObject.SetActive(false);
        MoneyCoffeeObj.SetActive(true);
        MoneyIcon.gameObject.SetActive(false);
        
        TimerObj.gameObject.SetActive(true);
        TimerObj.ForceStart(second);

        TimerObj.TextTime.color = Ulti.HexToColor32("f76860",255);
        TimerObj2.gameObject.SetActive(true);
        TimerObj2.ForceStart(second);
        TimerObj2.TextTime.color = Ulti.HexToColor32("f76860",255);
    }

    /// <summary>
    /// The close callback runs before the popup is destroyed, and the top-bar money display changed
    /// in Start is restored.
    /// </summary>
    void OnClickButtonClose() {
        MainMenu.Instance.RemoveOneBackButton();
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_close);
        if (callBackClickButtonClose != null) {
            callBackClickButtonClose();
        }
        TopBarAvatar.Instance.MoveAndChangeColorMoney(false);
        Destroy(gameObject);
    }

    IEnumerator waitToDestroyOv() {
        yield return new WaitForSeconds(0.5f);
        if(callBackClickButtonClose != null) {
            callBackClickButtonClose();
        }
        Destroy(gameObject);
    }

    void OnClickButtonCoffee() {
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.currency_coffee_diamond_fly_get);
        ButtonCoffee.gameObject.SetActive(false);
        // The claim time is stamped first so loadCheckTimer sees 0 s elapsed and restarts the full
        // countdown.
        GameData.Instance.SaveStartTimeToFreeBiesCoffee = DateTime.Now.Ticks;        
        loadCheckTimer();
        // The claimed label flies off and is destroyed, so a fresh label is made in its slot and
        // the field now refers to the new one.
        moveMoney(MoneyEffectCoffee.gameObject, goldBonus, TypeMoney.GOLD, ButtonCoffee.gameObject);
        MoneyEffectCoffee = createNewMoney(saveMoneyEffectCoffeePosition, MoneyCoffeeObj, "454564");
        MoneyEffectCoffee.SetText(goldBonus, false);
        // The new label stays still until the cooldown ends and showCanReceiveReward starts the
        // blink again.
        MoneyEffectCoffee.GetComponent<EffectScaleBlink>().StopEffect();
    }

    void OnClickButtonWinAPrize() {
        // The button is disabled while the ad runs so it cannot be requested twice; the failure
        // and result callbacks enable it again.
        ButtonWatchVideo.enabled = false;
        AdHeyzapManager.ShowAd(AdType.Incentivized, CantShowVideo, EndShowVideo, AdTypeTag.FreeBie.ToString());
    }

    void CantShowVideo(AdTypeCallBack type, string tag) {
        MainMenu.Instance.RemoveOneBackButton();
        TopBarAvatar.Instance.MoveAndChangeColorMoney(false);
        Debug.LogError("Can not show video.");
        OMManagerMain.Instance.ShowError(EnumTypeError.NO_VIDEO_TO_SHOW,OMManagerMain.StrNoVideoToShow);
        ButtonWatchVideo.enabled = true;
    }

    void EndShowVideo(AdTypeCallBack type, string tag) {
        string log = "End Videos " + type.ToString() + " with " + tag + "\n";
        // Only results tagged for this popup count, and only a complete video pays; an incomplete
        // one just re-enables the button.
        if(tag == AdTypeTag.FreeBie.ToString()) {
            if(type == AdTypeCallBack.Incentivized_result_complete) {
                ButtonWatchVideo.enabled = true;
                MainMenu.Instance.ShowLog("The ad was successfully shown.", true);
                showRewardWatchVideo();
            }
            if (type == AdTypeCallBack.Incentivized_result_incomplete) {
                Debug.LogError("The ad failed to be shown.");
                ButtonWatchVideo.enabled = true;
            }
        }
    }

    void showAds() {
        OMManagerMain.Instance.ShowVideoAds(HandleShowResult);
    }

    void HandleShowResult(ShowResult result) {
        switch (result) {
            case ShowResult.Finished:
            showRewardWatchVideo();
            break;
            case ShowResult.Skipped:
            break;
            case ShowResult.Failed:
            Debug.LogError("The ad failed to be shown.");
            OMManagerMain.Instance.ShowError(EnumTypeError.AD_FAIL_TO_SHOW, OMManagerMain.StrAdFailToShown);
            break;
        }
    }

    private void showRewardWatchVideo() {
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.currency_coffee_diamond_fly_get);
        moveMoney(MoneyEffectWatchVideo.gameObject, goldBonusWatchVideo, TypeMoney.GOLD, ButtonWatchVideo.gameObject);
        MoneyEffectWatchVideo = createNewMoney(saveMoneyEffectWatchVideoPosition, MoneyWatchVideoObj, "FEF2DC");
        MoneyEffectWatchVideo.SetText(goldBonusWatchVideo, false);
    }

    void OnClickButtonAdMod() {
    }

    void moveMoney(GameObject obj, int money, TypeMoney typeOfOMoney, GameObject Par) {
        // Reparenting to the button moves the label with it; the blink is removed so it does not
        // run during the fade.
        obj.transform.parent = Par.transform;
        Destroy(obj.GetComponent<EffectScaleBlink>());
        int currentMoney = OMManagerMain.Instance.assetData.NumberCoffeebeanGeneral;
        OMManagerMain.Instance.EffectFlyMoney(CurrentCanvas.gameObject, obj.transform.position, money, typeOfOMoney, endOfAnimation, null, currentMoney);
        // The label fades over 0.5 s and is destroyed only when the fade completes.
        Ulti.AlphaCanvasGroup(obj.gameObject, 0f, 0.5f).setOnComplete(() => {
            Destroy(obj);
        });
    }

    void endOfAnimation(PlayerPosition player, int money, TypeMoney typeOfMoney) {
        // Gold reaches the top bar when the flying coins arrive, not when the button is pressed.
        TopBarAvatar.Instance.UpdateGoldAndDiamond(money, typeOfMoney);
    }

    AlignTextIcon createNewMoney(Vector3 pos, GameObject par, string color) {
        GameObject newMoney = Instantiate(PrefabMoneyEffect, pos, Quaternion.identity);
        newMoney.transform.parent = par.transform;
        newMoney.transform.localScale = par.transform.localScale;
        AlignTextIcon moneyEof = newMoney.GetComponent<AlignTextIcon>();
        moneyEof.TextA.color = OMManagerMain.Instance.ColorTextGold;
        return moneyEof;
    }
    public delegate void CallBackOnClickButton();
}
