/*
 * Runs the start menu. While enabled, it polls the network every 1.5 seconds to switch the online
 * button and a no-internet banner. It then plays an opening animation: the onboarding route when
 * OnBoardingStep is 0, otherwise a skippable intro. After that it wires the online, local and
 * settings buttons. Picking a mode fades Canvas1 out and may show an intro battle on Canvas2
 * first. It then sets the GameData mode fields and asks MainMenu to start, and ReturnMe brings the
 * menu back when an intro is left.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MenuStartLogin : MonoBehaviour
{
    public GameObject ButtonPlayOnline;
    public GameObject ButtonPlayLocal;
    public GameObject ButtonSetting;
    public GameObject ButtonRemoveAd;
    public Animator MagicHand;
    /// <summary>
    /// Clip played by the hand hint; its name is used as the Animator state to play and its length
    /// sets the wait.
    /// </summary>
    public AnimationClip Tap2Time;
    public Image ImageBrain;
    public Image ImageLogoCalberen;
    public GameObject TextBrainTopObj;
    public GameObject TextBrainBottomObj;
    /// <summary>
    /// Clicking it jumps the intro straight to its end layout; it is only wired when OnBoardingStep
    /// is not 0, and listenerEvent hides it.
    /// </summary>
    public Button ButtonCover;
    public GameObject LogoObj;
    public GameObject NoInternet;
    public GameObject ServerMaintenance;
    public Text TimeCount;
    public GameObject Canvas1;
    /// <summary>
    /// Parent for the instantiated intro battle prefab; hidden whenever the menu or a home screen
    /// is shown.
    /// </summary>
    public GameObject Canvas2;
    public OnboardingManager OnboardingManagerObj;
    public GameObject PrefabIntroBattleOnline;
    public GameObject PrefabIntroBattleOffline;
    public Button ButtonTest;
    public Sprite FullBrainSprite;

    /// <summary>
    /// Last network state seen by autoCheckNetwork, so the banner fades only when the state
    /// changes, not on every poll.
    /// </summary>
    private bool offline;
    private float saveYButtonOnlineMode;
    /// <summary>
    /// Recorded in listenerEvent before any button tween runs; ReturnMe moves the local button back
    /// to this Y.
    /// </summary>
    private float saveYButtonLocal;
    /// <summary>
    /// Picks which button the hand hint points at.
    /// </summary>
    private bool IsHaveInternet = true;

    private void OnEnable()
    {
        // Online play stays hidden and unclickable until listenerEvent shows it and a network
        // check enables it.
        ButtonPlayOnline.SetActive(false);
        enableButton(ButtonPlayOnline, false);
        // Started by string name so OnDisable can stop it by the same name; a delay of 0 checks at
        // once.
        StartCoroutine("autoCheckNetwork", 0f);
    }

    private void OnDisable()
    {
        StopCoroutine("autoCheckNetwork");
        enableButton(ButtonPlayOnline, false);
    }

    public void StartMenu()
    {
        Canvas2.gameObject.SetActive(false);
        ServerMaintenance.SetActive(false);
        // Step 0 shows the onboarding sequence, whose end callback calls ClickButtonCover to
        // finish the layout; every other step uses waitEffect.
        if (GameData.Instance.OnBoardingStep == 0)
        {
            StartCoroutine("waitEffectSpecial");
        }
        else
        {
            ButtonCover.onClick.AddListener(() =>
            {
                ClickButtonCover();
            });
            StartCoroutine("waitEffect");
        }
        ButtonTest.onClick.AddListener(() =>
        {
            AdHeyzapManager.ShowMediationTest();
        });
    }

    /// <summary>
    /// Schedules its next run before checking, so it repeats every 1.5 seconds until stopped by
    /// name; each pass starts a new coroutine and the current one then ends.
    /// </summary>
    private IEnumerator autoCheckNetwork(float time)
    {
        yield return new WaitForSeconds(time);
        StartCoroutine("autoCheckNetwork", 1.5f);
        bool HtmlText = OMCommon.CheckNetWork();
        GameObject noInternetParent = NoInternet.transform.parent.gameObject;
        if (!HtmlText)
        {
            IsHaveInternet = false;
            enableButton(ButtonPlayOnline, IsHaveInternet);
            noInternetParent.SetActive(true);
            NoInternet.SetActive(true);
            // Fade the banner in only on the change from online to offline, so repeated failures
            // do not restart the tween.
            if (!offline)
            {
                OMCommon.AlphaCanvasGroup(noInternetParent, 1f, 0.5f, 1f);
            }
            offline = true;
        }
        else
        {
            IsHaveInternet = true;
            enableButton(ButtonPlayOnline, IsHaveInternet);
            // Fade out and deactivate only when coming back online; the objects are turned off in
            // the completion callback so the fade stays visible.
            if (offline)
            {
                OMCommon.AlphaCanvasGroup(noInternetParent, 0f, 0.5f, 1f).setOnComplete(() =>
                {
                    NoInternet.SetActive(false);
                    noInternetParent.SetActive(false);
                });
            }
            offline = false;
        }
    }

    /// <summary>
    /// After 1 s the brain image shrinks to 0.8 and moves to local y -161 while the logo fades.
    /// Then Canvas1 fades out and onboarding starts, and its end callback fades Canvas1 back in and
    /// snaps the layout through ClickButtonCover.
    /// </summary>
    private IEnumerator waitEffectSpecial()
    {
        yield return new WaitForSeconds(1f);
        LeanTween.scale(ImageBrain.gameObject, Vector3.one * 0.8f, 0.5f).setEase(LeanTweenType.easeOutQuint);
        LeanTween.moveLocalY(ImageBrain.gameObject, -161f, 0.5f).setEase(LeanTweenType.easeOutQuint);
        Ulti.AlphaCanvasGroup(ImageLogoCalberen.gameObject, 0f, 0.5f);
        yield return new WaitForSeconds(0.5f);
        OMCommon.AlphaCanvasGroup(Canvas1, 0f, 0.5f, 1f);
        yield return new WaitForSeconds(0.5f);
        OnboardingManagerObj.gameObject.SetActive(true);
        OnboardingManagerObj.StartOnboarding();
        OnboardingManagerObj.callBackEndAnimation = () =>
        {
            OMCommon.AlphaCanvasGroup(Canvas1, 1f, 0.5f, 1f);
            ClickButtonCover();
        };
    }

    /// <summary>
    /// Texts pop to scale 1 with overshoot. After 0.8 s the local button slides to x 0 and, 0.25 s
    /// later, settings rises to y -880. Buttons are wired 0.5 s after the slide starts, so settings
    /// can still be moving when they become clickable.
    /// </summary>
    private IEnumerator waitEffect()
    {
        TextBrainTopObj.SetActive(true);
        TextBrainBottomObj.SetActive(true);
        LeanTween.scale(TextBrainTopObj.gameObject, Vector3.one, 0.5f).setEase(LeanTweenType.easeOutBack);
        LeanTween.scale(TextBrainBottomObj.gameObject, Vector3.one, 0.5f).setEase(LeanTweenType.easeOutBack);
        yield return new WaitForSeconds(0.8f);
        float dl = 0.25f;
        LeanTween.moveLocalX(ButtonPlayLocal.gameObject, 0f, 0.5f).setEase(LeanTweenType.easeOutQuint).setDelay(0f);
        LeanTween.moveLocalY(ButtonSetting.gameObject, -880f, 0.5f).setEase(LeanTweenType.easeOutQuint).setDelay(dl);
        yield return new WaitForSeconds(0.5f);
        listenerEvent();
    }

    /// <summary>
    /// Tweens are cancelled and waitEffect stopped first, so no running animation overwrites the
    /// end values set below. Those values match the waitEffect targets (x 0, y -880). The brain
    /// image goes back to scale 1 at the origin, undoing the onboarding shrink.
    /// </summary>
    public void ClickButtonCover()
    {
        LeanTween.cancel(ImageBrain.gameObject);
        LeanTween.cancel(ImageLogoCalberen.gameObject);
        LeanTween.cancel(TextBrainTopObj.gameObject);
        LeanTween.cancel(TextBrainBottomObj.gameObject);
        LeanTween.cancel(ButtonPlayLocal.gameObject);
        LeanTween.cancel(ButtonSetting.gameObject);
        StopCoroutine("waitEffect");
        ImageLogoCalberen.gameObject.SetActive(false);
        ImageBrain.transform.localScale = Vector3.one;
        ImageBrain.transform.localPosition = Vector3.zero;
        TextBrainTopObj.SetActive(true);
        TextBrainBottomObj.SetActive(true);
        TextBrainTopObj.transform.localScale = Vector3.one;
        TextBrainBottomObj.transform.localScale = Vector3.one;
        OMCommon.SetNewX(ButtonPlayLocal.gameObject, 0f);
        OMCommon.SetNewY(ButtonSetting.gameObject, -880f);
        listenerEvent();
    }

    /// <summary>
    /// Hides the cover, saves the button Y positions, shows online play and adds the click
    /// handlers.
    /// </summary>
    private void listenerEvent()
    {
        if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_SHOW_INTRO)
        {
            // The hand hint is only shown while onboarding is at the intro step.
            StartCoroutine("autoShowHandHind");
        }
        ButtonCover.gameObject.SetActive(false);
        // Must run before effectBeforeShowMenu moves buttons to y 0, or ReturnMe would restore the
        // moved position.
        saveYButtonOnlineMode = ButtonPlayOnline.transform.localPosition.y;
        saveYButtonLocal = ButtonPlayLocal.transform.localPosition.y;
        ButtonPlayOnline.SetActive(true);
        ButtonPlayOnline.GetComponent<Button>().onClick.AddListener(OnClickButtonPlayOnline);
        ButtonPlayLocal.GetComponent<Button>().onClick.AddListener(OnClickButtonPlayLocal);
        ButtonSetting.GetComponent<Button>().onClick.AddListener(OnClickButtonSetting);
    }

    private void OnClickButtonPlayOnline()
    {
        // Checks run in order: network, then app version must be exactly 1, then server
        // maintenance; any failure returns before buttons are disabled.
        bool hasInternet = OMManagerMain.Instance.CheckHaveInterNet(null);
        if (!hasInternet)
        {
            return;
        }
        if (GameData.Instance.CurrentVersionApp != 1)
        {
            OMManagerMain.Instance.ShowError(EnumTypeError.NEW_CONTENT_UPDATE_NOW, string.Empty, null, true);
            return;
        }
        if (GameData.Instance.ServerMainTainDataTest.IsExistServerMaintain)
        {
            // Adding string.Empty turns the int come-back time into the message text.
            OMManagerMain.Instance.ShowError(EnumTypeError.SERVER_MAINTENANCE, GameData.Instance.ServerMainTainDataTest.ComeBackInTime + string.Empty, null, true);
            return;
        }
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_change_screen, false);
        // Disabled before the transition so a second tap cannot start it again.
        enableButton(ButtonPlayOnline, false);
        enableButton(ButtonSetting, false);
        effectBeforeShowMenu(ButtonPlayOnline.gameObject);
        if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_SHOW_INTRO)
        {
            showIntroBattleFirst(true);
        }
        else
        {
            showHomeScreenOnline();
        }
    }

    /// <summary>
    /// Fades the menu and places the intro prefab for the chosen mode under Canvas2. The intro's
    /// back button calls ReturnMe and its continue button opens the matching home screen.
    /// </summary>
    private void showIntroBattleFirst(bool isOnline)
    {
        OMCommon.AlphaCanvasGroup(Canvas1, 0f, 0.5f, 1f);
        Canvas2.gameObject.SetActive(true);
        GameObject prefab = PrefabIntroBattleOffline;
        if (isOnline)
        {
            prefab = PrefabIntroBattleOnline;
        }
        GameObject intro = Instantiate<GameObject>(prefab);
        // Setting parent keeps the world transform, so local position and scale are reset to sit
        // the intro at the canvas origin.
        intro.transform.parent = Canvas2.transform;
        intro.transform.localPosition = Vector3.zero;
        intro.transform.localScale = Vector3.one;
        if (isOnline)
        {
            OnBoardingIntroBattleOnline introOnline = intro.GetComponent<OnBoardingIntroBattleOnline>();
            introOnline.StartIntro();
            introOnline.clickButtonBackHome = ReturnMe;
            introOnline.clickButtonBrainItOn = showHomeScreenOnline;
        }
        else
        {
            OnBoardingIntroBattleOffline introOffline = intro.GetComponent<OnBoardingIntroBattleOffline>();
            introOffline.StartIntro();
            introOffline.clickButtonBackHome = ReturnMe;
            introOffline.clickButtonBrainItOn = showHomeScreenOffline;
        }
    }

    private void showHomeScreenOnline()
    {
        MagicHand.gameObject.SetActive(false);
        Canvas2.gameObject.SetActive(false);
        // Static mode fields are set before MainMenu starts, 0.2 s later, so the menu reads the
        // online AI-bot setup.
        GameData.IsOfflineMode = false;
        GameData.PlayerType = PlayerType.AI_BOT;
        LeanTween.delayedCall(0.2f, () =>
        {
            MainMenu.Instance.StartMenuMode(false);
        });
    }

    private void OnClickButtonPlayLocal()
    {
        // Has no network, version or maintenance checks, unlike online play.
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_change_screen, false);
        enableButton(ButtonPlayLocal, false);
        enableButton(ButtonSetting, false);
        effectBeforeShowMenu(ButtonPlayLocal.gameObject);
        // The offline intro shows only until showHomeScreenOffline sets IsPlayOfflineMode, so
        // later taps go straight home.
        if (!GameData.Instance.IsPlayOfflineMode)
        {
            showIntroBattleFirst(false);
        }
        else
        {
            showHomeScreenOffline();
        }
    }

    private void showHomeScreenOffline()
    {
        GameData.Instance.IsPlayOfflineMode = true;
        MagicHand.gameObject.SetActive(false);
        Canvas2.gameObject.SetActive(false);
        GameData.IsOfflineMode = true;
        GameData.PlayerType = PlayerType.OFFLINE_PLAYER;
        LeanTween.delayedCall(0.2f, () =>
        {
            MainMenu.Instance.StartMenuMode(false);
        });
    }

    private void enableButton(GameObject button, bool isEnable)
    {
        // Only the Button component is switched; the object stays visible. The object must carry a
        // Button or GetComponent returns null.
        button.GetComponent<Button>().enabled = isEnable;
    }

    /// <summary>
    /// Restores the menu after leaving an intro. Tweens on the local and settings buttons are
    /// cancelled and the local button is put back at its saved Y and scale 1. Both are hidden, then
    /// showOneByOne fades them in after 0.25 s. Online play is shown here but is re-enabled only by
    /// the next network poll.
    /// </summary>
    public void ReturnMe()
    {
        LeanTween.cancel(ButtonPlayLocal.gameObject);
        LeanTween.cancel(ButtonSetting.gameObject);
        Canvas2.gameObject.SetActive(false);
        EffectShowHideMe(true, 0.5f);
        OMCommon.SetNewY(ButtonPlayLocal.gameObject, saveYButtonLocal);
        OMCommon.SetScale(ButtonPlayLocal, 1f);
        ButtonPlayLocal.gameObject.SetActive(false);
        ButtonSetting.gameObject.SetActive(false);
        ButtonPlayOnline.SetActive(true);
        // Undoes the logo shrink to zero done by effectBeforeShowMenu.
        LeanTween.scale(LogoObj, Vector3.one, 0.5f).setEase(LeanTweenType.easeOutQuint);
        StartCoroutine("showOneByOne");
    }

    private IEnumerator showOneByOne()
    {
        yield return new WaitForSeconds(0.25f);
        ButtonPlayLocal.gameObject.SetActive(true);
        OMCommon.AlphaCanvasGroup(ButtonPlayLocal.gameObject, 1f, 0.5f, 1f);
        ButtonSetting.gameObject.SetActive(true);
        OMCommon.AlphaCanvasGroup(ButtonSetting.gameObject, 1f, 0.5f, 1f);
        // Re-enables the two buttons that the play handlers disabled.
        enableButton(ButtonPlayLocal, true);
        enableButton(ButtonSetting, true);
    }

    /// <summary>
    /// Over 1 s the tapped button moves to y 0 and scale 1 while the logo shrinks to zero and
    /// Canvas1 fades out; the returned tween is the button's scale tween.
    /// </summary>
    private LTDescr effectBeforeShowMenu(GameObject button)
    {
        LeanTween.cancel(button);
        EffectShowHideMe(false, 0.5f);
        LeanTween.moveLocalY(button, 0f, 1f).setEase(LeanTweenType.easeOutQuint);
        LeanTween.scale(LogoObj, Vector3.zero, 1f).setEase(LeanTweenType.easeOutQuint);
        return LeanTween.scale(button, Vector3.one, 1f).setEase(LeanTweenType.easeOutQuint);
    }

    public void EffectShowHideMe(bool isShow, float time = 0.5f)
    {
        // isShow true fades Canvas1 to alpha 1, false to 0.
        float alpha = 0f;
        if (isShow)
        {
            alpha = 1f;
        }
        OMCommon.AlphaCanvasGroup(Canvas1, alpha, time, 1f).setEase(LeanTweenType.easeOutQuint);
    }

    private void OnClickButtonSetting()
    {
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_change_screen, false);
        MainMenu.Instance.ShowMenuByIndex(EnumStateGame.MENU_SETTING, true);
    }

    /// <summary>
    /// Waits one frame and checks the step again before showing the hint. It goes 100 left of the
    /// online button when there is internet, otherwise 130 left of the local button.
    /// </summary>
    private IEnumerator autoShowHandHind()
    {
        MagicHand.gameObject.SetActive(false);
        yield return new WaitForSeconds(0f);
        if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_SHOW_INTRO)
        {
            Vector3 pos = ButtonPlayLocal.transform.localPosition;
            float x = 130f;
            if (IsHaveInternet)
            {
                pos = ButtonPlayOnline.transform.localPosition;
                x = 100f;
            }
            pos.x -= x;
            MagicHand.transform.localPosition = pos;
            MagicHand.gameObject.SetActive(true);
            MagicHand.Play(Tap2Time.name);
            yield return new WaitForSeconds(Tap2Time.length * 2f);
        }
    }

    /// <summary>
    /// Its signature takes an ad type and tag; it logs and shows the no-video error without a
    /// retry.
    /// </summary>
    private void CantShowVideo(AdTypeCallBack type, string tag)
    {
        Debug.LogError("Can not show video.");
        OMManagerMain.Instance.ShowError(EnumTypeError.NO_VIDEO_TO_SHOW, OMManagerMain.StrNoVideoToShow, null, false);
    }

    private void EndShowVideo(AdTypeCallBack type, string tag)
    {
    }
}
