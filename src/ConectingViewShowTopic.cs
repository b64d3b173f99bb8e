/*
 * Runs the pre-game sequence on a two-player screen: both intro banners play for the selected
 * topic, then a how-to-play phase with a countdown clock, then the brain intro, whose end opens
 * the game scene. The topic comes from the temporary offline list or the online asset pack,
 * indexed by GameData.IndexInListTopic. StartEffect must run first, because it wires the skip
 * button and gives showHowToPlay to the bottom banner as its end callback. Three paths lead to
 * showBrainIntro (skip button, auto skip, countdown end), and the isShowBrainIntro flag lets only
 * the first of them take effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ConectingViewShowTopic : MonoBehaviour
{
    public ConnectingViewIntroBanner IntroTop;
    public ConnectingViewIntroBanner IntroBottom;
    public HowToPlayGenaral HowToPlayTop;
    public HowToPlayGenaral HowToPlayBottom;
    public BrainIntro BrainIntroTop;
    public BrainIntro BrainIntroBottom;
    public GameObject GhostHand;
    public GameObject BgCover;
    public GameObject ClockObj;
    public AnalogClock AnalogClockObj;
    public DigitalClock DigitalClockObj;
    public Button ButtonSkipHowToPlay;

    /// <summary>
    /// Set by the first showBrainIntro call; later calls and the pending how-to-play timers check
    /// it and stop.
    /// </summary>
    private bool isShowBrainIntro = false;
    private List<OneDataCharacter> ListCharacters;

    public void StartEffect(Sprite characterBottom, Sprite characterTop)
    {
        HowToPlayTop.gameObject.SetActive(false);
        HowToPlayBottom.gameObject.SetActive(false);
        var currentIndex = GameData.IndexInListTopic;
        OneTopic topic;
        if (GameData.IsOfflineMode)
            topic = GameData.Instance.ListTopicTemp[currentIndex];
        else
            topic = OMManagerMain.Instance.assetData.ListTopicPack[currentIndex];


        ButtonSkipHowToPlay.onClick.AddListener(() =>
        {
            showBrainIntro(TypeSkipHTP.SKIP_BUTTON_CLICK);
        });

        IntroTop.StartEffect(topic, GhostHand, characterTop);
        IntroBottom.StartEffect(topic, GhostHand, characterBottom);
        // Only the bottom banner's end starts the how-to-play phase.
        IntroBottom.endEffect = this.showHowToPlay;
    }
    private void showHowToPlay(PlayerPosition Player)
    {
        // Calls for the top position do nothing.
        if (Player == PlayerPosition.BOTTOM)
        {
            if (GameData.IsOfflineMode)
            {
                ButtonSkipHowToPlay.gameObject.SetActive(true);
            }
            else
            {
                // Online, a false result for the current game id skips the panels and goes
                // straight to the brain intro, which then sets up the clock itself.
                if (!GameData.Instance.CheckCountToShowHowToPlay(GameData.GameId.ToString()))
                {
                    showBrainIntro(TypeSkipHTP.AUTO_SKIP);
                    return;
                }
            }
            Ulti.AlphaCanvasGroup(HowToPlayBottom.gameObject, 1, 0.3f);
            HowToPlayBottom.gameObject.SetActive(true);
            Ulti.AlphaCanvasGroup(HowToPlayTop.gameObject, 1, 0.3f);
            HowToPlayTop.gameObject.SetActive(true);


            AnalogClockObj.RunAtStart = false;
            DigitalClockObj.RunAtStart = false;

            LeanTween.moveX(ClockObj, -5.157f, 0.6f).setOnComplete(() => { }).setEase(LeanTweenType.easeOutQuint);

            // Timeline: the panels fade in over 0.3 s, the titles scale at 1 s, and the clock
            // appears and counts 6 at 1.5 s; if the brain intro already started within the first
            // second, nothing more happens.
            LeanTween.delayedCall(1, () =>
             {
                 if (isShowBrainIntro)
                     return;
                 HowToPlayTop.ScaleTextTittle(TypeSkipHTP.NO_SKIP);
                 HowToPlayBottom.ScaleTextTittle(TypeSkipHTP.NO_SKIP);

                 LeanTween.delayedCall(0.5f, () =>
                 {
                     ClockObj.gameObject.SetActive(true);
                     AnalogClockObj.StartClock(6);
                     DigitalClockObj.StartClock(6);
                     // Started by name so that StopCoroutine("waitToShow") in showBrainIntro can
                     // cancel it.
                     StartCoroutine("waitToShow");
                 });
             });
        }
    }

    /// <summary>
    /// Plays one countdown tick per second for six seconds, then waits one more second, so the
    /// brain intro follows about 7 s after the clock starts.
    /// </summary>
    IEnumerator waitToShow()
    {
        for (int i = 0; i < 6; i++)
        {
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.timer_countdown);
            yield return new WaitForSeconds(1);
        }
        yield return new WaitForSeconds(1);
        showBrainIntro(TypeSkipHTP.NO_SKIP);
    }

    /// <summary>
    /// AUTO_SKIP sets up the clock and panels here because showHowToPlay returned before doing so;
    /// SKIP_BUTTON_CLICK only needs the clock shown; NO_SKIP resets the panels after the full
    /// countdown.
    /// </summary>
    void showBrainIntro(TypeSkipHTP typeSkip)
    {
        if (isShowBrainIntro)
            return;
        isShowBrainIntro = true;
        if (typeSkip == TypeSkipHTP.AUTO_SKIP)
        {
            ClockObj.gameObject.SetActive(true);
            AnalogClockObj.RunAtStart = false;
            DigitalClockObj.RunAtStart = false;
            AnalogClockObj.StartClock(45);
            DigitalClockObj.StartClock(45);

            // A zero-duration tween puts the clock at once at the x the normal path slides it to.
            LeanTween.moveX(ClockObj, -5.157f, 0);

            HowToPlayTop.gameObject.SetActive(true);
            HowToPlayBottom.gameObject.SetActive(true);

            HowToPlayTop.ScaleTextTittle(typeSkip);
            HowToPlayBottom.ScaleTextTittle(typeSkip);
        }
        else if (typeSkip == TypeSkipHTP.SKIP_BUTTON_CLICK)
        {
            ClockObj.gameObject.SetActive(true);
            HowToPlayTop.ScaleTextTittle(typeSkip);
            HowToPlayBottom.ScaleTextTittle(typeSkip);
        }
        else
        {
            HowToPlayTop.ResetAllHowToPlay();
            HowToPlayBottom.ResetAllHowToPlay();
        }
        ButtonSkipHowToPlay.gameObject.SetActive(false);

        StopCoroutine("waitToShow");
        DigitalClockObj.SetClockAndPause(45);
        BgCover.gameObject.SetActive(true);
        BrainIntroTop.gameObject.SetActive(true);
        BrainIntroBottom.gameObject.SetActive(true);
        BrainIntroBottom.CBEndEffect = () =>
        {
            OMManagerMain.Instance.OpenSceneGame();
        };
        HowToPlayBottom.TextTitle.gameObject.SetActive(false);
        HowToPlayTop.TextTitle.gameObject.SetActive(false);

    }
}
