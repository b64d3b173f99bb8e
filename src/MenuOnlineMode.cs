using System;
using UnityEngine;
using UnityEngine.UI;

public class MenuOnlineMode : MonoBehaviour
{
    public Button ButtonPlay;
    public Button ButtonBack;
    public Button ButtonFreeBies;
    public Button ButtonGacha;
    public Button ButtonDeal;

    //Tab
    public ButtonTab ButtonTabObj;
    public ContainerTab ContainerTabObj;

    public GameObject PrefabBallOfPopOut;
    public GameObject PrefabSelectLeague;
    public GameObject PrefabConnectingView;
    public GameObject PrefabFreeBiesPopOut;
    public GameObject PrefabFinish;
    public GameObject PrefabDailyWard;
    public GameObject PrefabPopOutGacha;
    public GameObject PrefabPopOutSepecialOffer;
    private PopOutBall saveBallObj;
    public GameObject Canvas1;
    public GameObject Canvas2;
    public Animator MagicHand;
    public AnimationClip Tap2Time;
    private Vector3 saveScaleButtonFreeBies;

    private static MenuOnlineMode _instance;
    public static MenuOnlineMode Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MenuOnlineMode>();
            }
            return _instance;
        }
    }

    private void OnEnable()
    {
        StartCoroutine("checkEnableFreeBies");
        CheckShow3TypesButton();
        // Clears the click guard only after the menu has had time to appear, so early taps are
        // ignored.
        LeanTween.delayedCall(0.5f, () => 
        {
            isClick = false;
        });
        MainMenu.Instance.AddBackButton(clickButtonBackToHome, true, true);
    }

    private void OnDisable()
    {
        StopCoroutine("checkEnableFreeBies");
    }

    /// <summary>
    /// Exactly one of the three buttons ends up visible after each call, chosen at random from the
    /// ones that qualify.
    /// </summary>
    public void CheckShow3TypesButton()
    {
        ButtonGacha.gameObject.SetActive(false);
        ButtonFreeBies.gameObject.SetActive(false);
        ButtonDeal.gameObject.SetActive(false);

        //If char run out
        bool isShowGacha = false;
        var characterData = OMManagerMain.Instance.assetData.ListCharacters;
        int countActive = 0;
        for (int i = 0; i < characterData.Count; i++)
        {
            if (characterData[i].IsActive)
                countActive++;
        }
        // The draw button qualifies only when fewer than 3 characters are active.
        if (countActive < 3)
            isShowGacha = true;
        else
            isShowGacha = false;
        
        var listRandom = new System.Collections.Generic.List<Button>();
        if (isShowGacha)
            listRandom.Add(ButtonGacha);
        if (GameData.Instance.IsHaveDeal)
            listRandom.Add(ButtonDeal);
        // Free gifts are always a candidate, so the list is never empty. Random.Range with ints
        // excludes the upper bound, so every index is valid.
        listRandom.Add(ButtonFreeBies);
        listRandom[UnityEngine.Random.Range(0, listRandom.Count)].gameObject.SetActive(true);
    }

    //Fade-In-Out when touch my name
    public void EffectShowHideMe(bool isShow)
    {
        TopBarAvatar.Instance.gameObject.SetActive(true);
        float toAlpha = 0;
        if (isShow)
        {
            toAlpha = 1;
            TopBarAvatar.Instance.FadeInOutMe(true);
        }
        else
        {
            TopBarAvatar.Instance.FadeInOutMe(false);
        }
        OMCommon.AlphaCanvasGroup(Canvas1, toAlpha, 0.5f, 1);
        OMCommon.AlphaCanvasGroup(Canvas2, toAlpha, 0.5f, 1);
    }

    private bool isFirst = false;
    public void StartMenuOnline()
    {
        // Listeners are added only once, however often this is called.
        if (isFirst)
            return;
        isFirst = true;
        saveScaleButtonFreeBies = ButtonFreeBies.transform.localScale;
        ButtonBack.onClick.AddListener(() =>
        {
            clickButtonBackToHome();
        });
        ButtonPlay.onClick.AddListener(() =>
        {
            var isCanPlay = OMManagerMain.Instance.CheckHaveInterNet();
            if (isCanPlay == false)
                return;
            if (isClick == true)
                return;
            isClick = true;
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_change_screen);
            GameData.Instance.MiniGameToPlay = default(ObjTempSaveMinigameToPlay);
            //Random new game
            OnButtonPlayClick(true);
        });
        ButtonFreeBies.onClick.AddListener(onButtonFreeBiesClick);
        ButtonGacha.onClick.AddListener(onButtonGachaClick);
        ButtonDeal.onClick.AddListener(onButtonDealClick);

        //Init
        ButtonTabObj.OnClickButton = onClickButtonTab;
        ShowMenuByTypeButtonMenu(TypeButtonMenu.HOME);
        ContainerTabObj.CreateAllContent();
        // Must be checked before StateGame is overwritten on the next statement.
        if (GameData.Instance.StateGame == EnumStateGame.FINISH_GAME)
        {
            Instantiate<GameObject>(PrefabFinish);
            EffectMoveAllTabView(true);
        }
        GameData.Instance.StateGame = EnumStateGame.MENU_PLAY_ONLINE;
    }

    private void clickButtonBackToHome()
    {
        if (isClick == true)
            return;
        isClick = true;
        
        MainMenu.Instance.RemoveBackButton();
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_close);
        ButtonPlay.GetComponent<VibrateItem>().StopForceCorotine();
        EffectShowHideMe(false);
        LeanTween.delayedCall(0.3f, () =>
        {
            var objMenuStart = MainMenu.Instance.ShowMenuByIndex(EnumStateGame.MENU_START);
            objMenuStart.GetComponent<MenuStartLogin>().ReturnMe();
        });
    }

    private void onClickButtonTab(TypeButtonMenu type)
    {
        ShowMenuByTypeButtonMenu(type,true);
        // Switching tabs picks the shown button again.
        CheckShow3TypesButton();
    }

    /// <summary>
    /// Starts true so clicks stay blocked until OnEnable clears it after 0.5 s or the slide back
    /// finishes.
    /// </summary>
    bool isClick = true;
    public void ShowMenuByTypeButtonMenu(TypeButtonMenu type , bool isffect = false)
    {
        // These tabs need a connection. Without one, the tab does not change.
        if (type == TypeButtonMenu.LEADER || type == TypeButtonMenu.POWER)
        {
            var isCanPlay = OMManagerMain.Instance.CheckHaveInterNet();
            if (isCanPlay == false)
                return;
        }
        ButtonTabObj.ActiveButton(type);
        ContainerTabObj.ActiveButton(type,isffect);
    }

    public GameObject GetObjectContainerTab(TypeButtonMenu type)
    {
        // Relies on AllContainer being ordered like the TypeButtonMenu values.
        return ContainerTabObj.AllContainer[(int)type];
    }

    private void createBall()
    {
        var ballObj = Instantiate<GameObject>(PrefabBallOfPopOut);
        saveBallObj = ballObj.GetComponent<PopOutBall>();
        saveBallObj.CreateBallsOnlineMode();
    }

    public void OnButtonPlayClick(bool isRandomGameId,bool isCallFromConnectingView = false)
    {
        // Coming from the connecting view, the menu has already slid away.
        if (isCallFromConnectingView == false)
            EffectMoveAllTabView(true);
        var selectLeagueObj = Instantiate<GameObject>(PrefabSelectLeague);
        selectLeagueObj.transform.parent = this.gameObject.transform;
        selectLeagueObj.GetComponent<SelectLeague>().callBackClickButton = showConnectingView;
        selectLeagueObj.GetComponent<SelectLeague>().StartLeague(isRandomGameId);
        if (OMManagerMain.Instance.CurrentPopOut != null)
            Destroy(OMManagerMain.Instance.CurrentPopOut);
        OMManagerMain.IsSelectingLeague = true;
    }

    public void showConnectingView(int indexLeage)
    {
        // Stored before the view is created, so the chosen league is already set while it sets up.
        GameData.IndexLeagueChoiced = indexLeage;
        var connectingView = Instantiate<GameObject>(PrefabConnectingView);
        connectingView.GetComponent<ConnectingView>().SetUpDataLeague(OMManagerMain.Instance.assetData.ListLeague[indexLeage]);
    }

    public void EffectMoveAllTabView(bool moveToLeft)
    {
        var toX = 0f;
        // Clicks stay blocked for the whole slide and are allowed again only after sliding back.
        isClick = true;
        // Activated first so the slide is visible even if it was hidden by an earlier slide away.
        Canvas1.gameObject.SetActive(true);
        ButtonFreeBies.transform.parent.gameObject.SetActive(true);
        if (moveToLeft)
        {
            toX = -17;
            Ulti.AlphaCanvasGroup(ButtonFreeBies.transform.parent.gameObject, 0, 0.5f);
        }
        else {
            Ulti.AlphaCanvasGroup(ButtonFreeBies.transform.parent.gameObject, 1, 0.5f);
        }


        if (saveBallObj != null)
            LeanTween.moveLocalX(saveBallObj.gameObject, toX, 0.5f).setEase(LeanTweenType.easeOutQuint);
        LeanTween.moveLocalX(Canvas1, toX, 0.5f).setEase(LeanTweenType.easeOutQuint).setOnComplete(()=> {
            if (moveToLeft) {
                isClick = true;
                // Hidden once off to the left so it cannot take taps.
                Canvas1.gameObject.SetActive(false);
                ButtonFreeBies.transform.parent.gameObject.SetActive(false);
            }
            else {
                isClick = false;
            }

        });
    }

    public void OnlyTestFinishOnline(bool isShowDailyReward)
    {
        EffectMoveAllTabView(false);
        ShowMenuByTypeButtonMenu(TypeButtonMenu.HOME);
        if (isShowDailyReward)
        {
            // Taps on the menu and top bar stay off until the daily reward pops up 5.5 s later.
            ButtonFreeBies.transform.parent.gameObject.SetActive(false);
            BlockTapMe(false);
            TopBarAvatar.Instance.EnableTapOnTopBar(false);
            LeanTween.delayedCall(5.5f, () =>
            {
                createDailyWard();
            });
        }
    }

    private void createDailyWard()
    {
        var popOut = OMManagerMain.Instance.ShowAPopOut(PrefabDailyWard, true);
        ButtonFreeBies.transform.parent.gameObject.SetActive(true);
        BlockTapMe(true);
        TopBarAvatar.Instance.EnableTapOnTopBar(true);
    }

    /// <summary>
    /// True lets both canvases receive taps, and false lets taps pass through them.
    /// </summary>
    public void BlockTapMe(bool canTap)
    {
        Canvas1.GetComponent<CanvasGroup>().blocksRaycasts = canTap;
        Canvas2.GetComponent<CanvasGroup>().blocksRaycasts = canTap;
    }

    public void onButtonFreeBiesClick()
    {
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_popout);
        var objFreorder = OMManagerMain.Instance.ShowAPopOut(PrefabFreeBiesPopOut, true);
        objFreorder.transform.parent = this.gameObject.transform;
        objFreorder.GetComponent<FreeBiePopOut>().callBackClickButtonClose = checkFreeBies;
    }

    public void onButtonGachaClick() {
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_popout);
        // Swaps the draw button for the free-gift button so one of the three stays shown.
        ButtonGacha.gameObject.SetActive(false);
        ButtonFreeBies.gameObject.SetActive(true);
        var popOut = OMManagerMain.Instance.ShowAPopOut(PrefabPopOutGacha, true);
        popOut.GetComponent<PopOutGacha>().StartPopOut(OpenGaChaFromWhere.MENU_HOME);
    }

    public void onButtonDealClick()
    {
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_popout);
        // Swaps the deal button for the free-gift button so one of the three stays shown.
        ButtonDeal.gameObject.SetActive(false);
        ButtonFreeBies.gameObject.SetActive(true);
        var popOut = OMManagerMain.Instance.ShowAPopOut(PrefabPopOutSepecialOffer, true);

    }

    private System.Collections.IEnumerator checkEnableFreeBies()
    {
        yield return new WaitForSeconds(2);
        checkFreeBies();
        // Restarts itself by name every 2 seconds, so the StopCoroutine call by name in OnDisable
        // ends the loop.
        StartCoroutine("checkEnableFreeBies");
    }

    private void checkFreeBies()
    {
        var limitTime = GameData.Instance.TimeToRewardFreebies;
        // Ticks are 100 ns, so dividing by 10,000,000 gives whole seconds: 1,800,000,000 ticks is
        // 180 s. Abs keeps the count positive if the clock moved backwards.
        var timeCheck = (int)(Mathf.Abs(DateTime.Now.Ticks - GameData.Instance.SaveStartTimeToFreeBiesCoffee) / 10000000);
        // A start time of zero means no timer was ever saved, so it is treated as already past the
        // limit.
        if (GameData.Instance.SaveStartTimeToFreeBiesCoffee == 0)
        {
            timeCheck = limitTime + 1;
        }
        if (timeCheck > limitTime)
        {
            if (ButtonFreeBies.GetComponent<EffectScaleBlink>() == null)
            {
                ButtonFreeBies.gameObject.AddComponent<EffectScaleBlink>();
            }
        }
        else
        {
            Destroy(ButtonFreeBies.GetComponent<EffectScaleBlink>());
            // The blink effect changes the scale, so the scale captured in StartMenuOnline is put
            // back.
            ButtonFreeBies.transform.localScale = saveScaleButtonFreeBies;
        }
    }

    public void ShowHandMagicOnboarding()
    {
        if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_PLAY_GAME)
        {
            StartCoroutine("autoShowHandHind");
        }
    }

    private System.Collections.IEnumerator autoShowHandHind()
    {
        // Hidden during the 1.5 s wait, then placed 140 units to the right of the play button.
        MagicHand.gameObject.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        var pos = ButtonPlay.transform.localPosition;
        pos.x += 140f;
        MagicHand.transform.localPosition = pos;
        MagicHand.gameObject.SetActive(true);
        MagicHand.Play(Tap2Time.name);
    }
}
