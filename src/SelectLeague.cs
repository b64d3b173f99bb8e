/*
 * Shows a league-picking screen whose buttons are set up from the league list in the asset data,
 * one league per button by index. StartLeague hides each button at zero scale, fades the canvas
 * in, then pops the buttons in and only afterwards attaches their click listeners. The isClick
 * flag gates both the close and league handlers: it blocks input until shortly after StartLeague
 * and blocks it again once an exit begins. Every exit path removes the back-button entry, destroys
 * this object and clears OMManagerMain.IsSelectingLeague.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectLeague : MonoBehaviour
{

    public AssetData asset;
    public GameObject CurrentCanvas;
    public GameObject NameTitle;
    public Button ButtonClose;
    public OneButtonLeague[] AllButtonLeage;
    public GameObject PrefabBrainDudePopOutLeagueLock;

    public Animator MagicHand;
    public AnimationClip Tap2Time;

    public CallBackOnClickButtonLeague callBackClickButton;

    /// <summary>
    /// When true, every league button gets a listener regardless of the current game, and a mini
    /// game is picked at random once a league is chosen.
    /// </summary>
    private bool IsRandomGameId = false;

    /// <summary>
    /// Replaced by asset.ListLeague in StartLeague and read by the same index as AllButtonLeage, so
    /// it must hold at least as many entries as there are buttons.
    /// </summary>
    private List<OneLeague> listLeague = new List<OneLeague>();

    private static Action amc;
    /// <summary>
    /// Starts true so taps are ignored until StartLeague's delayed call clears it, and is set back
    /// to true when closing or confirming a league so taps during the exit animation do nothing.
    /// </summary>
    private bool isClick = true;


    private void OnEnable()
    {
        // Each exit path calls RemoveOneBackButton to pop this registration again.
        MainMenu.Instance.AddBackButton(onButtonCloseClick,true);
    }

    public void StartLeague(bool isRandomGameId)
    {
        MagicHand.gameObject.SetActive(false);

        IsRandomGameId = isRandomGameId;
        TopBarAvatar.Instance.MoveMoney(true);
        listLeague = asset.ListLeague;
        GameId currGameId = GameData.GameId;

        List<GameId> listGameId = new List<GameId>();
        for (int i = 0; i < AllButtonLeage.Length; i++)
        {
            OneLeague data = listLeague[i];
            AllButtonLeage[i].SetUp(data);
            AllButtonLeage[i].gameObject.SetActive(false);
            AllButtonLeage[i].transform.localScale = Vector3.zero;

            // In game-specific mode, a league whose game list lacks the current game gets a
            // canvas-group alpha tween and, in addJistener, no click listener.
            if (!IsRandomGameId)
            {
                listGameId = data.ListGameId;
                if (listGameId.IndexOf(currGameId) == -1)
                {
                    OMCommon.AlphaCanvasGroup(AllButtonLeage[i].gameObject, 0.5f, 0.5f, 1.0f);
                }
            }
        }
        // Parks the title at x = 1200 so it can slide to 0 after the fade; closing slides it back
        // to 1200.
        Vector3 pos = NameTitle.transform.localPosition;
        pos.x = 1200;
        NameTitle.transform.localPosition = pos;

        // Buttons start popping in only after the 0.3 s canvas fade completes.
        Ulti.AlphaCanvasGroup(CurrentCanvas, 1.0f, 0.3f).setOnComplete(() =>
        {
            scaleEffect();
			LeanTween.moveLocalX(NameTitle, 0.0f, 0.5f).setEase (LeanTweenType.easeOutQuint);
        });
        LeanTween.delayedCall(0.5f, () =>
        {
            isClick = false;
        });
    }

    /// <summary>
    /// Pops the buttons in from a random starting index and wraps with modulo. For example, with 4
    /// buttons and a random start of 2, the order is 2, 3, 0, 1 with delays 0, 0.1, 0.2 and 0.3 s.
    /// </summary>
    private void scaleEffect()
    {
        int count = 0;
        int RandomLeague = UnityEngine.Random.Range(0, AllButtonLeage.Length);
        for (int i = RandomLeague; i < RandomLeague + AllButtonLeage.Length; i++)
        {
            int indexLeague = (i) % (AllButtonLeage.Length);

            AllButtonLeage[indexLeague].gameObject.SetActive(true);
            LeanTween.scale(AllButtonLeage[indexLeague].gameObject, 
                            Vector3.one, 0.5f).setEase(LeanTweenType.easeOutBack).
                                setDelay(count * 0.1f);
            count++;
        }
        // With 4 buttons this waits (4 - 1) * 0.2 = 0.6 s before listeners are attached. The
        // string form of StartCoroutine needs the name to match the coroutine method exactly.
        StartCoroutine("waitToEndEffect", (count - 1) * 0.2f);
    }
    private IEnumerator waitToEndEffect(float t)
    {
        yield return new WaitForSeconds(t);
        addListener();
    }

    private void addListener()
    {
        ButtonClose.onClick.AddListener(onButtonCloseClick);
        GameId currGameId = GameData.GameId;
        List<GameId> listGameId = new List<GameId>();

        // Index of the league the onboarding hand points at. In random mode it is 0; otherwise it
        // is the first league containing the current game.
        int IndexLeage = -1;

        for (int i = 0; i < AllButtonLeage.Length; i++)
        {
            int indexLeague = i;
            bool isLeageLock = AllButtonLeage[i].GetComponent<OneButtonLeague>().IsLocked;
            if (IsRandomGameId)
            {
                IndexLeage = 0;
                enableButtonLeague(indexLeague, isLeageLock);
            }
            else
            {
                listGameId = listLeague[i].ListGameId;

                // Only leagues that contain the current game become clickable.
                if (listGameId.IndexOf(currGameId) != -1)
                {
                    if (IndexLeage == -1)
                        IndexLeage = indexLeague;
                    enableButtonLeague(indexLeague, isLeageLock);
                }
            }
        }
        // During the onboarding play step, the hand is placed 150 units right of the chosen
        // league. It stays hidden if the player cannot afford that league in its currency.
        if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_PLAY_GAME)
        {
            OneLeague oneLeagueOnboarding = listLeague[IndexLeage];

            if (oneLeagueOnboarding.typeMoney == TypeMoney.DIAMOND)
            {
                if (GameData.Instance.CurrentDiamond < oneLeagueOnboarding.MoneyToBuy)
                {
                    MagicHand.gameObject.SetActive(false);
                    return;
                }
            }
            else if (oneLeagueOnboarding.typeMoney == TypeMoney.GOLD)
            {
                if (GameData.Instance.CurrentCoffee < oneLeagueOnboarding.MoneyToBuy)
                {
                    MagicHand.gameObject.SetActive(false);
                    return;
                }
            }

            Vector3 posMagicTapInFirstLeague = AllButtonLeage[IndexLeage].transform.localPosition;
            posMagicTapInFirstLeague.x += 150;
            MagicHand.transform.localPosition = posMagicTapInFirstLeague;
            MagicHand.gameObject.SetActive(true);
            MagicHand.Play(Tap2Time.name);

        }
    }

    /// <summary>
    /// The lock state is captured when the listener is added, so later changes to IsLocked are not
    /// seen by this listener.
    /// </summary>
    private void enableButtonLeague(int indexLeague, bool isLock)
    {
        AllButtonLeage[indexLeague].GetComponent<OMMovingAroundComponent>().AddRigibody();
        AllButtonLeage[indexLeague].GetComponent<Button>().onClick.AddListener(() =>
        {
            onButtonLeagueClick(indexLeague, isLock);
        });
    }

    /// <summary>
    /// All buttons scale out over 0.5 s. The canvas fade starts after a 0.5 s delay and lasts 0.4
    /// s, then the object is destroyed; the tab view and top bar are reset when the fade starts.
    /// </summary>
    private void onButtonCloseClick()
    {

        if (isClick)
        {
            return;
        }
        isClick = true;

        MainMenu.Instance.RemoveOneBackButton();

        // When entered from a topic pop-out, the flag is cleared and the top bar is updated with
        // that mini game's price and currency.
        if (GameData.Instance.MiniGameToPlay.IsPlayFromTopicPopOut)
        {
            GameData.Instance.MiniGameToPlay.IsPlayFromTopicPopOut = false;
            TopBarAvatar.Instance.UpdateGoldAndDiamond(GameData.Instance.MiniGameToPlay.MiniGame.CoffeeToBuyGame,
                                                        GameData.Instance.MiniGameToPlay.MiniGame.TypeToBuy);
        }
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_close);
        for (int i = 0; i < AllButtonLeage.Length; i++)
        {
            AllButtonLeage[i].gameObject.SetActive(true);
            LeanTween.scale(AllButtonLeage[i].gameObject, Vector3.zero, 0.5f).setEase(LeanTweenType.easeInBack);
        }
        Ulti.AlphaCanvasGroup(CurrentCanvas, 0.0f, 0.4f).setOnComplete(() =>
        {
            Destroy(gameObject);
            OMManagerMain.IsSelectingLeague = false;
        }).setDelay(0.5f).setOnStart(() =>
        {
            MenuOnlineMode.Instance.EffectMoveAllTabView(false);
            TopBarAvatar.Instance.ResetAll(false);
            TopBarAvatar.Instance.MoveMoney(false);
        });

		LeanTween.moveLocalX(NameTitle, 1200.0f, 0.4f).setEase (LeanTweenType.easeOutQuint);

    }

    /// <summary>
    /// A locked league opens a pop-out and an unaffordable one just returns; neither sets isClick,
    /// so the player can tap again.
    /// </summary>
    private void onButtonLeagueClick(int indexLeague, bool isLeagueLock)
    {
        if (isClick)
        {
            return;
        }

        OneLeague one = listLeague[indexLeague];
        if (isLeagueLock)
        {
            ShowPopOutLeagueLock(one);
            return;
        }
        int moneyToBuy = one.MoneyToBuy;
        bool canBuy = TopBarAvatar.Instance.CheckHaveMoney(moneyToBuy, one.typeMoney, TypeToShowPurchaseNotEnough.NOT_ENOUGH_M_IN_LEAGUE);
        if (!canBuy)
        {
            return;
        }
        MagicHand.gameObject.SetActive(false);
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_change_screen);
        isClick = true;

        AllButtonLeage[indexLeague].EffectScaleToOut().setOnComplete(() =>
        {
            if (IsRandomGameId)
            {
                OMCommon.RandomOneMiniGameAndSave(one, TypeRandomMiniGame.SELECT_LEAGUE);
            }

            MainMenu.Instance.RemoveOneBackButton();
            GameData.IndexInListLeague = indexLeague;
            // Only GOLD leagues count as a gold bet, so any other currency leaves this false.
            GameData.Instance.IsBetByGold = one.typeMoney == TypeMoney.GOLD;
            // Find game

            if(callBackClickButton != null)
            {
                // The bet amount is stored only when a callback is assigned.
                GameData.Instance.BetMoneyOnlineMode = one.MoneyToBuy;
                callBackClickButton(indexLeague);
            }

            Ulti.AlphaCanvasGroup(CurrentCanvas, 0.0f, 0.4f).setOnComplete(() =>
            {
                Destroy(gameObject);
                OMManagerMain.IsSelectingLeague = false;
            });

        });
    }

    /// <summary>
    /// Close only removes the pop-out and leaves this screen open. OK also tears down this screen
    /// and switches the online menu to the POWER tab.
    /// </summary>
    private void ShowPopOutLeagueLock(OneLeague data)
    {
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_popout);

        GameObject ob = OMManagerMain.Instance.ShowAPopOut(PrefabBrainDudePopOutLeagueLock);

        ob.GetComponent<BrainDudePopOutLeagueLock>().StartPopOut(data);

        ob.GetComponent<BrainDudePopOutLeagueLock>().ClickButtonClose = () =>
        {
            Destroy(ob);
        };
        ob.GetComponent<BrainDudePopOutLeagueLock>().ClickButtonOk = () =>
        {
            Destroy(ob);
            MainMenu.Instance.RemoveOneBackButton();
            Destroy(gameObject);
            OMManagerMain.IsSelectingLeague = false;
            TopBarAvatar.Instance.MoveMoney(false);
            MenuOnlineMode.Instance.EffectMoveAllTabView(false);
            MenuOnlineMode.Instance.ShowMenuByTypeButtonMenu(TypeButtonMenu.POWER, false);
        };
    }

    #region

    /// <summary>
    /// Receives the chosen index, which is shared by AllButtonLeage and listLeague.
    /// </summary>
    public delegate void CallBackOnClickButtonLeague(int indexLeague);

    #endregion
}
