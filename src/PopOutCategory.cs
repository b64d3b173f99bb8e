/*
 * Shows a topic pack popup where the player can step through the pack's mini-games and then play,
 * buy, or watch a rewarded ad. The pack is filled from asset data by SetUpPopOut, which must run
 * before any button is used because it sets dataMiniGame, currentChallengeType and the Play
 * listener. currentIndex and IsClick are shared by the up/down handlers, SetData and the two
 * background slide effects to track which card is shown and to block input while a card moves. A
 * locked topic shows the ad button only after a 300-second wait since the last finished ad.
 * Pressing Play or finishing an ad invokes ClickButtonPlay and destroys the popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class PopOutCategory : MonoBehaviour
{
    public AssetData asset;

    public Text NameCatefory;

    public Text Description;

    public Image LogoTopic;

    public Button ButtonPlay;

    public Button ButtonBuy;

    public Button ButtonViewAds;

    public Button ButtonPreview;

    public Button ButtonClose;

    public Button ButtonDown;

    public Button ButtonUp;

    public Image boxBackground;

    public Image BgTop;

    public Image BgBottom;

    public GameObject PrefabOneMiniGame;

    public GameObject TextTryGame;

    public Canvas canVas;

    public Canvas canVasBg;

    public GameObject AddMiniGame;

    public GameObject PrefabTextGameLoad;

    public PopOutBall Ball;

    public OnClickButtonBuyToPlay ClickButtonBuyToPlay;

    public OnClickButtonBuyToPlay ClickButtonPlay;

    /// <summary>
    /// Index into dataMiniGame of the card on screen; -1 means no card is shown and the topic logo
    /// view is active.
    /// </summary>
    private int currentIndex;

    /// <summary>
    /// Pack order passed to SetUpPopOut; it is handed back to ClickButtonPlay so the caller knows
    /// which pack to start.
    /// </summary>
    private int currentChallengeType = -1;

    private List<OneMiniGame> dataMiniGame = new List<OneMiniGame>();

    /// <summary>
    /// Cleared while a new card tweens into place, so up/down clicks during the 0.5s move are
    /// ignored; the tween's completion sets it back.
    /// </summary>
    private bool IsClick = true;

    private CanvasGroup canvasG;

    private CanvasGroup canvasG2;

    private GameObject currentObjMiniGame;

    private bool IsTopicActive = false; //is active

    void Start()
    {
        ButtonClose.onClick.AddListener(OnClickButtonClose);
        ButtonUp.onClick.AddListener(OnClickButtonUp);
        ButtonDown.onClick.AddListener(OnClickButtonDown);
        ButtonViewAds.onClick.AddListener(OnClickButtonViewAds);

        // When the cooldown countdown reaches its end, the waiting text is swapped for the ad
        // button.
        TextTryGame.GetComponent<StopWatch>().CustomCallback = endCountTimeStopWatch;

        //effect popup
        canvasG = canVas.GetComponent<CanvasGroup>();
        // Both canvases start transparent and fade in over 0.2s; OnClickButtonClose runs the
        // reverse fade.
        canvasG.alpha = 0;
        LeanTween.alphaCanvas(canvasG, 1, 0.2f);

        canvasG2 = canVasBg.GetComponent<CanvasGroup>();
        canvasG2.alpha = 0;
        LeanTween.alphaCanvas(canvasG2, 1, 0.2f);

        //effect BALL
        Ball.CreateLighterBalls(new Color32(255, 255, 255, 100), new Color32(255, 255, 255, 100), true);
    }

    private void endCountTimeStopWatch(int currentTime)
    {
        TextTryGame.gameObject.SetActive(false);
        ButtonViewAds.gameObject.SetActive(true);
    }

    /// <summary>
    /// Seconds since the last finished ad are taken from the stored tick value. More than 300 shows
    /// the ad button; otherwise the stopwatch counts down the rest. For example, an ad finished 120
    /// seconds ago gives dif = 120, so the stopwatch starts at 180.
    /// </summary>
    private void CheckShowAds()
    {
        int dif = (int) Mathf.Abs((DateTime.Now.Ticks - GameData.Instance.SaveStartTimeWaitForNextAds)/
                                  TimeSpan.TicksPerSecond);

        // A stored value of 0 means no ad has been finished yet, so dif is forced past the
        // 300-second limit and the button shows at once.
        if (GameData.Instance.SaveStartTimeWaitForNextAds == 0)
        {
            dif = 500;
        }

        //show this conditions
        Debug.Log("SECOND ====== " + dif);
        if (dif > 300)
        {
            TextTryGame.gameObject.SetActive(false);
            ButtonViewAds.gameObject.SetActive(true);
        }
        else
        {
            ButtonViewAds.gameObject.SetActive(false);
            TextTryGame.gameObject.SetActive(true);
            TextTryGame.GetComponent<StopWatch>().CurrentTime = 300 - dif;
        }
    }

    /// <summary>
    /// order indexes asset.ListTopicPack, so it must be a valid index into that list.
    /// </summary>
    public void SetUpPopOut(string nameC, int order, bool isUnLocked, Color32 color)
    {
        currentChallengeType = order;
        NameCatefory.text = nameC;
        Description.text = asset.ListTopicPack[order].Description;

        // Starting at -1 makes the first down click go to card 0 and slide the background up.
        currentIndex = -1;
        dataMiniGame = asset.ListTopicPack[order].ListDataMiniGame;
        ButtonPlay.onClick.AddListener(onClickPlay);
        
        IsTopicActive = isUnLocked;
        // An unlocked topic shows Play; a locked one shows Buy, the ad or cooldown state, and a
        // greyed logo.
        if (IsTopicActive)
        {
            ButtonPlay.gameObject.SetActive(true);
        }
        else
        {
            ButtonBuy.gameObject.SetActive(true);
            CheckShowAds();
            //logo gray
            LogoTopic.color = Ulti.HexToColor32("999999", 255);
        }

        //diplay down button
        if (dataMiniGame.Count > 1)
        {
            // The down button is turned on here only when the pack has more than one mini-game.
            ButtonDown.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Also reached from a finished rewarded ad, so playing and ad completion leave the popup the
    /// same way.
    /// </summary>
    void onClickPlay()
    {
        if (ClickButtonPlay != null)
        {
            ClickButtonPlay(currentChallengeType);
        }

        Ball.QuitMe();
        Destroy(gameObject);
    }

    /// <summary>
    /// Fades out the previous card toward the direction of travel, then builds the new card at the
    /// up or down button and moves it to the midpoint between them. Example: with Up at y = 4 and
    /// Down at y = -2, the card's target y is -2 + 3 = 1.
    /// </summary>
    void SetData(bool isPreClick)
    {
        if (currentObjMiniGame != null)
        {
            currentObjMiniGame.GetComponent<ButtonMiniGame>().HideAlpha(isPreClick);
        }

        OneMiniGame obj = dataMiniGame[currentIndex];
        GameObject g = Instantiate(PrefabOneMiniGame);
        g.transform.SetParent(AddMiniGame.transform);
        g.transform.localScale = boxBackground.transform.localScale;
        g.transform.position = isPreClick ? ButtonUp.transform.position : ButtonDown.transform.position;
        g.GetComponent<ButtonMiniGame>().SetData(obj.Name.ToUpper(), obj.Description, obj.SpriteIcon);
        //logo gray
        if (!IsTopicActive)
        {
            g.GetComponent<ButtonMiniGame>().Logo.color = Ulti.HexToColor32("999999", 255);
        }

        currentObjMiniGame = g;

        //montion
        Vector3 pos = ButtonDown.transform.position;
        pos.y += Mathf.Abs(ButtonUp.transform.position.y - ButtonDown.transform.position.y)/2;
        IsClick = false;
        LeanTween.move(g, pos, 0.5f).setEase(LeanTweenType.easeOutQuad).setOnComplete(() => { IsClick = true; });
    }

    void OnClickButtonUp()
    {
        if (!IsClick)
            return;

        // Going back from card 0 reaches -1, which returns to the logo view instead of building a
        // card.
        currentIndex--;
        if (currentIndex == -1)
        {
            effectMoveDown();
        }
        else
        {
            //show down button
            ButtonDown.gameObject.SetActive(true);    
            SetData(true);
        }
    }

    void OnClickButtonDown()
    {
        if (!IsClick)
            return;

        // The first step down from the logo view slides the background up before card 0 is shown.
        if (currentIndex == -1)
        {
            effectMoveUp();
        }

        currentIndex++;
        // Reaching the last card hides the down button, so currentIndex cannot pass the end of the
        // list.
        if (currentIndex == dataMiniGame.Count - 1)
        {
            //hide down button
            ButtonDown.gameObject.SetActive(false);
        }
        SetData(false);
        ButtonUp.gameObject.SetActive(true);
    }


    /// <summary>
    /// Moves the box and both background images up by the same 7.25 units and fades the logo out.
    /// effectMoveDown moves them back by the same amount, so the two must stay paired to bring the
    /// layout back to where it started.
    /// </summary>
    private void effectMoveUp()
    {
        float y = 7.25f;
        Vector3 pos = boxBackground.transform.position;
        pos.y = pos.y + y;
        LeanTween.move(boxBackground.gameObject, pos, 0.5f).setEase(LeanTweenType.easeOutQuad);
        pos = BgTop.transform.position;
        pos.y = pos.y + y;
        LeanTween.move(BgTop.gameObject, pos, 0.5f).setEase(LeanTweenType.easeOutQuad);
        pos = BgBottom.transform.position;
        pos.y = pos.y + y;
        LeanTween.move(BgBottom.gameObject, pos, 0.5f).setEase(LeanTweenType.easeOutQuad);

        //logo
        pos = LogoTopic.transform.position;
        pos.y = pos.y + 3;
        CanvasGroup canvasG = LogoTopic.GetComponent<CanvasGroup>();
        canvasG.alpha = 1;
        LeanTween.alphaCanvas(canvasG, 0, 0.3f);

        // The up button fades in from transparent only for packs with more than one mini-game.
        if (dataMiniGame.Count > 1)
        {
            ButtonUp.gameObject.SetActive(true);
            canvasG = ButtonUp.GetComponent<CanvasGroup>();
            canvasG.alpha = 0;
            LeanTween.alphaCanvas(canvasG, 1, 0.5f);
        }
    }

    /// <summary>
    /// Fades the current card away, slides the background back down by 7.25 units and fades the
    /// logo back in. This is the reverse of effectMoveUp.
    /// </summary>
    private void effectMoveDown()
    {
        if (currentObjMiniGame != null)
        {
            currentObjMiniGame.GetComponent<ButtonMiniGame>().HideAlpha(true);
        }

        float y = 7.25f;
        Vector3 pos = boxBackground.transform.position;
        pos.y = pos.y - y;
        LeanTween.move(boxBackground.gameObject, pos, 0.5f).setEase(LeanTweenType.easeOutQuad);
        pos = BgTop.transform.position;
        pos.y = pos.y - y;
        LeanTween.move(BgTop.gameObject, pos, 0.5f).setEase(LeanTweenType.easeOutQuad);
        pos = BgBottom.transform.position;
        pos.y = pos.y - y;
        LeanTween.move(BgBottom.gameObject, pos, 0.5f).setEase(LeanTweenType.easeOutQuad);

        //logo
        pos = LogoTopic.transform.position;
        pos.y = pos.y + 3;
        CanvasGroup canvasG = LogoTopic.GetComponent<CanvasGroup>();
        canvasG.alpha = 0;
        LeanTween.alphaCanvas(canvasG, 1, 0.3f);

        //hide up button
        ButtonUp.gameObject.SetActive(false);
    }

    /// <summary>
    /// Fades out both canvases over 0.2s and stops the ball effect. Destruction waits 0.4s in
    /// waitToDestroy so the fade can finish first.
    /// </summary>
    void OnClickButtonClose()
    {
        canvasG.alpha = 1;
        LeanTween.alphaCanvas(canvasG, 0, 0.2f);

        canvasG2.alpha = 1;
        LeanTween.alphaCanvas(canvasG2, 0, 0.2f);

        //ball
        Ball.QuitMe();

        StartCoroutine("waitToDestroy");
    }

    IEnumerator waitToDestroy()
    {
        yield return new WaitForSeconds(0.4f);
        Destroy(gameObject);
    }

    /// <summary>
    /// The first few ad views are preceded by a 3-second on-screen countdown that calls showAds.
    /// After that the ad is requested at once, and the 0 argument only fills the callback's
    /// parameter.
    /// </summary>
    private void OnClickButtonViewAds()
    {
        // All buttons are hidden while the ad is loading or playing and are shown again only if it
        // is skipped, fails or is not ready.
        setType3Button(false);
        if (GameData.Instance.CountPlayerViewAdsPopOutTopic <= 3)
        {
            Vector3 pos = ButtonViewAds.transform.position;
            pos.x = 0;
            var g = Instantiate(PrefabTextGameLoad);
            g.transform.SetParent(canVas.transform);
            g.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            g.transform.position = pos;
            g.GetComponent<TimeCount>().CurrentTime = 3;
            g.GetComponent<TimeCount>().CustomCallback = showAds;
        }
        else
        {
            showAds(0);
        }
    }

    /// <summary>
    /// Shows or hides the interactive buttons together. Down is restored only when cards remain
    /// after currentIndex, and Up only when a card is shown. Example: with 3 cards and currentIndex
    /// 2, Down stays hidden and Up shows.
    /// </summary>
    void setType3Button(bool isActive)
    {
        ButtonClose.gameObject.SetActive(isActive);
        ButtonViewAds.gameObject.SetActive(isActive);
        ButtonBuy.gameObject.SetActive(isActive);
        ButtonDown.gameObject.SetActive(isActive && dataMiniGame.Count > 1 && currentIndex < dataMiniGame.Count - 1);
        ButtonUp.gameObject.SetActive(isActive && currentIndex >= 0);
    }

    /// <summary>
    /// currentTime is unused; the parameter exists so this method can serve as the TimeCount
    /// callback.
    /// </summary>
    void showAds(int currentTime)
    {
        // If no ad is ready, the buttons are shown again.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions {resultCallback = HandleShowResult};
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            setType3Button(true);
        }
    }

    /// <summary>
    /// Only a finished ad unlocks play. A skipped or failed ad just brings the buttons back.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                //destroy my pop up
                onClickPlay();
                GameData.Instance.CountPlayerViewAdsPopOutTopic++;
                //save time start when watch ad
                GameData.Instance.SaveStartTimeWaitForNextAds = DateTime.Now.Ticks;
                break;
            case ShowResult.Skipped:
                setType3Button(true);
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                setType3Button(true);
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
