using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Pre-match screen. Locally, each player picks and confirms a character; online, it simulates an
/// opponent joining, animates the wager into the pot and any character bonus, then reveals the
/// topic.
/// </summary>
public class ConnectingView : MonoBehaviour
{
    public AssetData asset;
    public ATWData assetATW;

    public Button ButtonClose;
    public Button ButtonCloseTop;

    public Button ButtonDone;
    public Button ButtonDoneTop;
    
    public Text WaittingComponent;
    public Text WaittingComponentTop;

    public Button ButtonBack;
    public Button ButtonBackTop;
    
    public Button ButtonBonus;
    
    public ConnectingOnePlayer PlayerTop;
    public ConnectingOnePlayer PlayerBottom;

    public ConnectingOnePlayerLocal PlayerTopLocal;
    public ConnectingOnePlayerLocal PlayerBottomLocal;
    
    public ConnectingViewSide SideObj;
    public GameObject ConnectingObj;
    public Text NameLeague;
    public Text TextConnecting;
    public Image IconLeague;
    public ConectingViewShowTopic ShowTopicObj;
    public CanvasGroup AllOnlineMode;
    public CanvasGroup AllLocalMode;
    public GameObject BackgroundColor;
    public GameObject AllButton;
    public AlignTextIcon MoneyOfPlayerOnTop;
    public Image IconMoneyOfPlayerOnTop;
    public GameObject ContainerBall;
    public PopOutBall Ball; 
    public GameObject BackgroundTopObj;
    public GameObject BackgroundBottomObj;
    public GameObject BonusContainer;
    public GameObject PrefabLoadingCoffee;
    public GameObject PrefabBonusPre;
    public Button ButtonSkip;

    [NonSerialized] public AlignTextIcon CoffeeTotal;

    public CallBackOnClickButton callBackClickButtonClose;
    /// <summary>
    /// Net count of confirmed local players: Done adds one and Back removes one. The topic is shown
    /// once it reaches 2, meaning both sides confirmed.
    /// </summary>
    private int countClickButtonDone = 0;
    /// <summary>
    /// Starts true so close requests are ignored during the 0.5 s intro slide; Start clears it
    /// after that delay. It is set true again once the match proceeds (both players confirmed, or
    /// an opponent found) and on the first close, so close can never run twice.
    /// </summary>
    private bool isClick = true;

    void OnEnable () {
        // The device back button closes the screen on behalf of both players.
        MainMenu.Instance.AddBackButton(() => { onClickButtonClose(PlayerPosition.BOTH); }, true, false);
    }
    
    void Start ()
    {
        SoundManager.Instance.PlayMusicBackgroundId(SoundMenuId.music_sunnyside,true);
        // Parks the background off to the right at x = 1200 so the tween below slides it in to 0.
        BackgroundColor.transform.localPosition = new Vector3(1200f, BackgroundColor.transform.localPosition.y, BackgroundColor.transform.localPosition.z);
        AllOnlineMode.gameObject.SetActive(false);
        AllLocalMode.gameObject.SetActive(false);
        ShowTopicObj.gameObject.SetActive(false);
        SideObj.gameObject.SetActive(false);
        if (GameData.IsOfflineMode)
        {
            ConnectingObj.gameObject.SetActive(false);
            LeanTween.moveLocalX(BackgroundColor.gameObject, 0f, 0.5f).setOnComplete(() =>
            {
                AllLocalMode.gameObject.SetActive(true);
                ButtonDone.gameObject.SetActive(true);
                ButtonDone.onClick.AddListener(onClickButtonDone);
                ButtonDoneTop.gameObject.SetActive(true);
                ButtonDoneTop.onClick.AddListener(onClickButtonDoneTop);
                ButtonBack.gameObject.SetActive(false);
                ButtonBack.onClick.AddListener(onClickButtonBack);
                ButtonBackTop.gameObject.SetActive(false);
                ButtonBackTop.onClick.AddListener(onClickButtonBackTop);
            
                ButtonCloseTop.gameObject.SetActive(true);
                ButtonCloseTop.onClick.AddListener(() =>
                {
                    onClickButtonClose(PlayerPosition.TOP);
                });
            
                ButtonClose.gameObject.SetActive(true);
                ButtonClose.onClick.AddListener(() =>
                {
                    onClickButtonClose(PlayerPosition.BOTTOM);
                });
                PlayerTopLocal.callBackEndEffect = callBackEndEffectFlyOneCoffee;
                PlayerBottomLocal.callBackEndEffect = callBackEndEffectFlyOneCoffee;
                PlayerTopLocal.CallBackSwitchPage = callBackSwitchPage;
                PlayerBottomLocal.CallBackSwitchPage = callBackSwitchPage;
            
                PlayerBottomLocal.StartCreate();
                PlayerTopLocal.StartCreate();
            }).setEase(LeanTweenType.easeOutQuint);
            Ulti.AlphaCanvasGroup(AllButton, 1f, 0.5f);
        }
        else
        {
            TopBarAvatar.Instance.HideAll();
            CoffeeTotal = SideObj.TextCoffee;
            OMOneUserData dataPlayerBottom = GameData.Instance.UserPlayerBottom;
            Country countryBottom = assetATW.Country[dataPlayerBottom.IndexFlag];
            Sprite spriteAvatarPlayer = dataPlayerBottom.Avatar;
            PlayerBottom.SetUpData(spriteAvatarPlayer, countryBottom.FlagImage, dataPlayerBottom.Name, dataPlayerBottom.Level, OMManagerMain.Instance.ColorUponBottom);
            LeanTween.moveLocalX(BackgroundColor.gameObject, 0f, 0.5f).setOnComplete(() =>
            {
                AllOnlineMode.gameObject.SetActive(true);
                ButtonClose.gameObject.SetActive(true);
                ButtonClose.onClick.AddListener(() =>
                {
                    onClickButtonClose(PlayerPosition.BOTTOM);
                });
                PlayerTop.callBackEndEffect = callBackEndEffectFlyOneCoffee;
                PlayerBottom.callBackEndEffect = callBackEndEffectFlyOneCoffee;
                // CurrentIndexCharacter must be a valid index into ListCharacters.
                OneDataCharacter characterUser = asset.ListCharacters[GameData.Instance.UserPlayerBottom.CurrentIndexCharacter];
                checkShowBonusObj(characterUser);
                PlayerBottom.StartEffect(characterUser);
                // The pot counter starts at 0 here, before any fly effect can call
                // callBackEndEffectFlyOneCoffee and add to it.
                CoffeeTotal.SetText(0, false);


                // Started by name so the string overloads of StartCoroutine and StopCoroutine
                // refer to it consistently.
                StartCoroutine("test");
            }).setEase(LeanTweenType.easeOutQuint);
            Ulti.AlphaCanvasGroup(AllButton, 1f, 0.5f);
            MoneyOfPlayerOnTop.gameObject.SetActive(false);
            // The top money display shows the wager currency, diamonds unless the bet is placed in
            // gold.
            if (!GameData.Instance.IsBetByGold)
            {
                IconMoneyOfPlayerOnTop.sprite = OMManagerMain.Instance.IconDiamond;
                IconMoneyOfPlayerOnTop.SetNativeSize();
                MoneyOfPlayerOnTop.SetText(GameData.Instance.CurrentDiamond, false);
                MoneyOfPlayerOnTop.TextA.color = OMManagerMain.Instance.ColorTextDiamond;
            }
            else
            {
                MoneyOfPlayerOnTop.SetText(GameData.Instance.CurrentCoffee, false);
                MoneyOfPlayerOnTop.TextA.color = OMManagerMain.Instance.ColorTextGold;
            }
        }
        
        LeanTween.delayedCall(0.5f, () => { isClick = false; });
    }

    void onClickButtonBack()
    {
        WaittingComponent.gameObject.SetActive(false);
        ButtonBack.gameObject.SetActive(false);
        ButtonDone.gameObject.SetActive(true);
        PlayerBottomLocal.ShowHideButtonArrow(true);
        MainMenu.Instance.SetStateUseButtonBack(true);
        ButtonClose.gameObject.SetActive(true);
        countClickButtonDone--;
    }
    
    void onClickButtonBackTop()
    {
        WaittingComponentTop.gameObject.SetActive(false);
        ButtonBackTop.gameObject.SetActive(false);
        ButtonDoneTop.gameObject.SetActive(true);
        PlayerTopLocal.ShowHideButtonArrow(true);
        MainMenu.Instance.SetStateUseButtonBack(true);
        ButtonCloseTop.gameObject.SetActive(true);
        countClickButtonDone--;
    }

    void onClickButtonDone()
    {
        waitting(WaittingComponent);
        ButtonBack.gameObject.SetActive(true);
        ButtonDone.gameObject.SetActive(false);
        PlayerBottomLocal.ShowHideButtonArrow(false);
        MainMenu.Instance.SetStateUseButtonBack(false);
        ButtonClose.gameObject.SetActive(false);
        countClickButtonDone++;
        checkToShowTopicLocal();
    }

    void waitting(Text obj)
    {
        obj.text = "Waiting for\nopponent...";
        obj.gameObject.SetActive(true);
        // Cancels earlier tweens on the label so repeated Done presses do not stack ping-pong
        // loops.
        LeanTween.cancel(obj.gameObject);
        OMCommon.AlphaCanvasGroup(obj.gameObject, 1f, 1f, 1f).setLoopPingPong();
    }

    void onClickButtonDoneTop()
    {
        waitting(WaittingComponentTop);
        ButtonBackTop.gameObject.SetActive(true);
        ButtonDoneTop.gameObject.SetActive(false);
        PlayerTopLocal.ShowHideButtonArrow(false);
        MainMenu.Instance.SetStateUseButtonBack(false);
        ButtonCloseTop.gameObject.SetActive(false);
        countClickButtonDone++;
        checkToShowTopicLocal();
    }

    void checkToShowTopicLocal()
    {
        if (countClickButtonDone >= 2)
        {
            // Locks out close once both players have confirmed, since the screen is moving on to
            // the topic.
            isClick = true;
            OMCommon.MoveToX(AllLocalMode.gameObject, 0f, 1700f, 0.5f, LeanTweenType.easeOutQuint);
            ShowTopicObj.gameObject.SetActive(true);
            ShowTopicObj.StartEffect(PlayerBottomLocal.GetSpriteCharacter(), PlayerTopLocal.GetSpriteCharacter());
            OMCommon.MoveToY(BackgroundTopObj, 0f, 777f, 0.5f, LeanTweenType.easeOutQuint);
            OMCommon.MoveToY(BackgroundBottomObj, 0f, -777f, 0.5f, LeanTweenType.easeOutQuint);
            WaittingComponentTop.gameObject.SetActive(false);
            ButtonBackTop.gameObject.SetActive(false);
            WaittingComponent.gameObject.SetActive(false);
            ButtonBack.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The Done button for a side is only visible while that side is on the character-selection
    /// page.
    /// </summary>
    void callBackSwitchPage(PlayerPosition pos, bool isSelectCharacter)
    {
        if (pos == PlayerPosition.BOTTOM)
            ButtonDone.gameObject.SetActive(isSelectCharacter);
        else ButtonDoneTop.gameObject.SetActive(isSelectCharacter);
    }


    void fillDataBonus(OneDataBonusCharacter data)
    {
        Vector3 pos = Vector3.zero;
        GameObject box = (GameObject)Instantiate(PrefabBonusPre);
        box.transform.SetParent(BonusContainer.transform);
        // Matches the container's scale so the box keeps its size after reparenting.
        box.transform.localScale = BonusContainer.transform.localScale;
        pos.y = 24.8f;
        box.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
        box.transform.localPosition = pos;
        OneBonusObject one = box.GetComponent<OneBonusObject>();
        one.StartOneBonusObject(data.TypeHaveBonus, data, true);
    }

    public void SetUpDataLeague(OneLeague league)
    {
        NameLeague.text = league.Name;
        string[] listStringConnecting = {
            "Finding players.",
            "Searching for opponent."
        };
        // Picks one of the two connecting messages at random, since the upper bound is exclusive.
        TextConnecting.text = listStringConnecting[Random.Range(0, listStringConnecting.Length)];
        IconLeague.sprite = league.SpriteIcon;
    }

    IEnumerator test()
    {
        // Integer Random.Range excludes the upper bound, so the simulated search waits 2 to 5
        // whole seconds.
        int t = Random.Range(2, 6);
        yield return new WaitForSeconds(t);
        ConnectSuccess();
    }

    IEnumerator hideButtonClose()
    {
        yield return new WaitForSeconds(2f);
        MainMenu.Instance.SetStateUseButtonBack(false);
        ButtonClose.gameObject.SetActive(false);
    }

    /// <summary>
    /// PlayerPosition.BOTH comes from the device back button and skips both visibility checks. TOP
    /// and BOTTOM only close while their own close button is showing.
    /// </summary>
    void onClickButtonClose(PlayerPosition Position)
    {
        if (isClick)
            return;
        if (Position == PlayerPosition.BOTTOM)
        {
            if (!ButtonClose.IsActive())
                return;
        }
        else if (Position == PlayerPosition.TOP)
        {
            if (!ButtonCloseTop.IsActive())
                return;
        }

        isClick = true;
        StopCoroutine("test");
        MainMenu.Instance.RemoveOneBackButton();
        SoundManager.Instance.PlayMusicBackgroundId(SoundMenuId.music_upbeat_fun,true);

        // The callback runs before Destroy, inside onComplete, so the slide-out finishes first.
        LeanTween.moveLocalX(this.gameObject, 1500f, 0.5f).setOnComplete(() =>
        {
            if (this.callBackClickButtonClose != null) {
                this.callBackClickButtonClose();
            }
            Destroy(this.gameObject);
        }).setEase(LeanTweenType.easeOutQuint);
        Ulti.AlphaCanvasGroup(AllButton, 0f, 0.5f);
        if (GameData.IsOfflineMode)
        {
            MenuRowdyRumble.Instance.EffectMoveAllTabView(false);
        }

        else
        {
            // Which first argument is passed depends on whether the mini-game was started from the
            // topic pop-out.
            if (GameData.Instance.MiniGameToPlay.IsPlayFromTopicPopOut) {
                MenuOnlineMode.Instance.OnButtonPlayClick(false, true);
            } else {
                MenuOnlineMode.Instance.OnButtonPlayClick(true, true);
            }
            TopBarAvatar.Instance.ResetAll(true);
        }
    }

    void onClickButtonBonus()
    {
        // StopCoroutine with a string only stops a coroutine that was started with the same
        // string, which is why waitToShowBonus is started by name. Stopping it here keeps the
        // 3-second timer from running this method a second time after a tap.
        StopCoroutine("waitToShowBonus");
        // Disabling the button makes the reveal run at most once.
        ButtonBonus.enabled = false;
        ButtonBonus.GetComponentInChildren<VibrateItem>().StopForceCorotine();
        BonusContainer.gameObject.SetActive(true);
        Ulti.AlphaCanvasGroup(BonusContainer.gameObject, 1f, 0.5f);
    }

    IEnumerator waitToShowBonus()
    {
        yield return new WaitForSeconds(3f);
        onClickButtonBonus();
    }

    void ShowTextBonus()
    {
        BonusContainer.gameObject.SetActive(true);
        StartCoroutine("autoHideTextBonus");
    }
    
    IEnumerator autoHideTextBonus()
    {
        yield return new WaitForSeconds(1f);
        BonusContainer.gameObject.SetActive(false);
    }

    public void ConnectSuccess()
    {
        // Close is locked from here on, because the opponent is already shown and the wager
        // animation begins.
        isClick = true;
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.upon_play_opponent_connected, false);
        GameData.Instance.UserPlayerTop = GameData.Instance.CreaterFakeData(false, true);
        Country countryTop = assetATW.Country[GameData.Instance.UserPlayerTop.IndexFlag];
        PlayerTop.SetUpData(GameData.Instance.UserPlayerTop.Avatar, countryTop.FlagImage, GameData.Instance.UserPlayerTop.Name,
            GameData.Instance.UserPlayerTop.Level, OMManagerMain.Instance.ColorUponTop);
        PlayerTop.gameObject.SetActive(true);
        // The random index is always within the list, but the list must not be empty or indexing
        // throws.
        OneDataCharacter characterTop = asset.ListCharacters[Random.Range(0, asset.ListCharacters.Count)];
        PlayerTop.StartEffect(characterTop);
        MainMenu.Instance.SetStateUseButtonBack(false);
        ButtonClose.gameObject.SetActive(false);
        SideObj.gameObject.SetActive(true);
        MoneyOfPlayerOnTop.gameObject.SetActive(true);
        Ulti.AlphaCanvasGroup(MoneyOfPlayerOnTop.gameObject, 1f, 0.5f);
        StartCoroutine("showEffectCoffee");
        ConnectingObj.gameObject.SetActive(false);
    }

    IEnumerator showEffectCoffee()
    {
        yield return new WaitForSeconds(0.5f);
        SideObj.StartConnectingViewSide();
        SideObj.CallBackEnd = () => { StartCoroutine("waitToEndEffectShowSlide"); };
    }

    IEnumerator waitToEndEffectShowSlide()
    {
        PlayerTop.ShowMoneyText();
        PlayerBottom.ShowMoneyText();
        yield return new WaitForSeconds(0.5f);
        int numberFly = OMManagerMain.Instance.assetData.ListLeague[GameData.IndexLeagueChoiced].NumberBeanFly;
        Vector3 pos = SideObj.IconCoffee.transform.position;
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.currency_coffee_diamond_fly_lost, false);
        // Each side flies half the league's count using integer division, so an odd count drops
        // one. For example, 7 gives 3 per player and 6 in all.
        PlayerTop.EffectFlyCoffee(pos, MoneyOfPlayerOnTop, numberFly / 2);
        PlayerBottom.EffectFlyCoffee(pos, MoneyOfPlayerOnTop, numberFly / 2);
        // Waits for the fly effects to land, each one adding to CoffeeTotal, before the online
        // panel fades out.
        yield return new WaitForSeconds(4f);
        OMCommon.AlphaCanvasGroup(AllOnlineMode.gameObject, 0f, 0.5f, 1f);
        Ulti.AlphaCanvasGroup(ButtonBonus.gameObject, 0f, 0.5f);
        Ulti.AlphaCanvasGroup(BonusContainer.gameObject, 0f, 0.5f);
        // The top and bottom backgrounds split apart by ±777 to uncover the topic, the same as in
        // local mode.
        OMCommon.MoveToY(BackgroundTopObj, 0f, 777f, 0.5f, LeanTweenType.easeOutQuint);
        OMCommon.MoveToY(BackgroundBottomObj, 0f, -777f, 0.5f, LeanTweenType.easeOutQuint);
        yield return new WaitForSeconds(0.5f);
        ShowTopicObj.gameObject.SetActive(true);
        ShowTopicObj.StartEffect(PlayerBottom.GetSpriteCharacter(), PlayerTop.GetSpriteCharacter());
       
    }

    void timeOut(int currentTime)
    {
        Debug.Log("End Time Out");
    }

    void callBackEndEffectFlyOneCoffee(PlayerPosition playerPos, int add)
    {
        CoffeeTotal.AddScore(add, false);
    }

    /// <summary>
    /// Shows the bonus only when its condition holds. None never shows, Metric requires the current
    /// mini-game to list the metric, and League requires the chosen league to match. Any other type
    /// shows unconditionally.
    /// </summary>
    void checkShowBonusObj(OneDataCharacter one)
    {
        OneDataBonusCharacter dataOneBonus = one.DataBonus;
        if (dataOneBonus.TypeHaveBonus == BonusType.None)
            return;
        if (dataOneBonus.TypeHaveBonus == BonusType.Metric)
        {
            IDMetric id = OMCommon.ConvertIDMetric(dataOneBonus.ConditionData);
            OneTopic topic = OMCommon.GetCurrentTopic();
            OneMiniGame miniGame = OMCommon.GetCurrentDataMiniGame(topic);
            bool isMetricCorrect = false;
            int i;
            for (i = 0; i < miniGame.ListIdMetric.Count; i++)
            {
                if (miniGame.ListIdMetric[i] == id)
                {
                    isMetricCorrect = true;
                    break;
                }
            }

            if (!isMetricCorrect)
                return;
        }
        else if (dataOneBonus.TypeHaveBonus == BonusType.League)
        {
            IDLeague id = OMCommon.ConvertIDLeague(dataOneBonus.ConditionData);
            if ((IDLeague) GameData.IndexLeagueChoiced != id)
            {
                return;
            }
           
        }
        ButtonBonus.gameObject.SetActive(true);
        ButtonBonus.onClick.AddListener(onClickButtonBonus);
        ButtonBonus.GetComponentInChildren<VibrateItem>().PlayVibrate();
        StartCoroutine("waitToShowBonus");
        fillDataBonus(one.DataBonus);
        // The bonus box is built and then kept hidden until the bonus button is tapped or
        // waitToShowBonus fires after 3 s.
        BonusContainer.SetActive(false);
    }

    public delegate void CallBackOnClickButton();
}
