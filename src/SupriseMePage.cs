/*
 * Runs one gacha reveal screen, from the curtain animation to the hand-off of the drawn character.
 * The caller sets things up with OpenBackground, StartSupriseMe and SaveMoney, then calls
 * StartEffect, which picks a random character and animates the curtain in. A horizontal swipe
 * caught in Update starts showCharacter. That method saves the character, deducts the cost and
 * chains coroutines that lay out the powers, unlock one at random and show the Yay button. Yay or
 * Close both lead to closePopOut and waitToQuit, which fire callBackClickButtonYay only for Yay
 * and then destroy this GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SupriseMePage : MonoBehaviour
{
    public AssetData asset;
    public Image ButtonBg;
    public GameObject TittleObj;
    public GameObject ContentObj;
    public GameObject CurtainFall;
    public GameObject CurtainSide;
    public Animator HandObj;
    public GameObject ArrowObj;
    public Image CharacterObj;
    public Image CharacterShadowObj;
    public Image BrainObj;
    public GameObject PrefabShap;
    public CanvasGroup currentCanvas;
    public GameObject NewObj;
    public GameObject RateObj;
    public GameObject NameObj;
    public GameObject RotateLightObj;
    public Button ButtonYay;

    public Sprite SpriteCutainFallSockMe;
    public Sprite SpriteTittle;

    public Button ButtonClose;

    public GameObject PrefabOMPopOutShop;

    public GameObject ContainerShape;

    public ButtonIconPower[] ThreeButtonPowers;

    public Text TextTopBottomOnboarding;

    public Animator MagicHand;
    public AnimationClip Tap2Time;
    private OpenGaChaFromWhere fromWhere;
    private int currentIndexCharacter;

    private List<OneDataCharacter> listAllCharacter = new List<OneDataCharacter>();
    private List<OneDataCharacter> listCharacter = new List<OneDataCharacter>();
    private OneDataCharacter newCharacter;

    private TypeMoney saveTypeMoney;
    private int saveMoney;

    private bool isNewCharacter;
    private bool isHaveRate;

    private bool canSwipe;

    private GameObject savePopOut;

    private bool isFreeCharacter;

    /// <summary>
    /// Registers Close as the back-button handler. Both the Yay and Close paths call
    /// RemoveOneBackButton to undo this registration before quitting.
    /// </summary>
    private void OnEnable()
    {
        MainMenu.Instance.AddBackButton(onClickButtonClose, true, false);
    }

    /// <summary>
    /// Copies asset.ListCharacters into listAllCharacter, and getIndexOfCharacter depends on that
    /// copy, so this must run before any reveal. A true argument marks a free onboarding draw: it
    /// hides Close, so the player can only leave through Yay, and it later enables the magic-hand
    /// hint.
    /// </summary>
    public void StartSupriseMe(bool isShowTextTopButton)
    {
        isFreeCharacter = isShowTextTopButton;
        if (isShowTextTopButton)
        {
            TextTopBottomOnboarding.gameObject.SetActive(true);
            ButtonClose.gameObject.SetActive(false);
        }
        SoundManager.Instance.ChangeVolumeMusicBackground(0.5f);
        listAllCharacter.AddRange(asset.ListCharacters);
        ButtonYay.onClick.AddListener(() =>
        {
            MainMenu.Instance.RemoveOneBackButton();
            MagicHand.gameObject.SetActive(false);
            // The name string matches the string-based StartCoroutine in showMagichand. Unity only
            // stops a coroutine by name when it was started by name, so both calls must keep the
            // string form.
            StopCoroutine("showMagicHandOnButtonYay");
            ButtonYay.gameObject.SetActive(false);
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok);
            closePopOut(false);
        });
        ButtonClose.onClick.AddListener(() =>
        {
            onClickButtonClose();
        });
    }

    /// <summary>
    /// While Close is hidden, which is the case during and after the reveal, this returns early.
    /// The device back button therefore cannot quit mid-animation.
    /// </summary>
    private void onClickButtonClose()
    {
        if (!ButtonClose.IsActive())
        {
            return;
        }
        MainMenu.Instance.RemoveOneBackButton();
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_close);
        closePopOut(true);
    }

    /// <summary>
    /// Only one shop popup can be open at a time. Unity's null comparison treats a destroyed popup
    /// as null, so a new one can open after the previous one is gone. When the shop closes,
    /// checkToUnlockPower replays the unlock effect on the power buttons.
    /// </summary>
    private void showPopOutShop(int order)
    {
        if (savePopOut != null)
        {
            return;
        }
        TopBarAvatar.Instance.ShowMeAlpha();
        GameObject popOut = Instantiate(PrefabOMPopOutShop);
        popOut.GetComponent<OMPopOutShop>().OnlyShowOneCharacter(true);
        popOut.GetComponent<OMPopOutShop>().SetUpListPower(order, asset.ListCharacters, TypeOpenPopOutShopFromWhere.MENU_POWER);
        popOut.GetComponent<OMPopOutShop>().SelectedObj.SetActive(false);
        popOut.GetComponent<OMPopOutShop>().onClickButtonClose = () =>
        {
            checkToUnlockPower();
            TopBarAvatar.Instance.HideAll();
        };
        savePopOut = popOut;
    }

    /// <summary>
    /// Passing isClose as true means the player cancelled. waitToQuit then skips the Yay callback.
    /// The curtain group fades and scales to zero, and only after that is the title slid off and
    /// the top bar and tabs restored.
    /// </summary>
    private void closePopOut(bool isClose)
    {
        ButtonClose.gameObject.SetActive(false);
        canSwipe = false;
        HandObj.gameObject.SetActive(false);
        RotateLightObj.gameObject.SetActive(false);
        ContainerShape.gameObject.SetActive(false);
        Ulti.AlphaCanvasGroup(CurtainFall.transform.parent.gameObject, 0.0f, 0.5f);
        LeanTween.scale(CurtainFall.transform.parent.gameObject, Vector3.zero, 0.4f).setEase(LeanTweenType.easeInBack).
        setOnComplete(() =>
        {
            CurtainFall.transform.parent.gameObject.SetActive(false);
            OMCommon.MoveToX(TittleObj, 0.0f, 1200, 0.4f, LeanTweenType.easeOutQuad);
            // Mirrors StartEffect, which moves the tab view only when the screen was not opened
            // from MENU_FINISH. The tab view is restored under the same condition.
            if (fromWhere != OpenGaChaFromWhere.MENU_FINISH)
            {
                TopBarAvatar.Instance.ShowMeAlpha();
                TopBarAvatar.Instance.ResetAllNotAlpha();
                MenuOnlineMode.Instance.EffectMoveAllTabView(false);
            }
            StartCoroutine(waitToQuit(isClose));
        });
    }

    /// <summary>
    /// Restores full music volume, which StartSupriseMe halved, then waits for the title slide (0.4
    /// s) before reporting and destroying. Destroying the GameObject also ends the repeating
    /// createShapeFly coroutine.
    /// </summary>
    private IEnumerator waitToQuit(bool isClose)
    {
        SoundManager.Instance.ChangeVolumeMusicBackground(1.0f);
        yield return new WaitForSeconds(0.4f);
        if (!isClose && callBackClickButtonYay != null)
        {
            callBackClickButtonYay(getIndexOfCharacter(), isNewCharacter);
        }
        Destroy(gameObject);
    }

    public delegate void CallBackOnClickButton(int currentIndex, bool isNewCharacter);
    public CallBackOnClickButton callBackClickButtonYay;
    /// <summary>
    /// Forces the background image to full opacity. It also records where the screen was opened
    /// from, which StartEffect and closePopOut read, so it must be called before StartEffect.
    /// </summary>
    public void OpenBackground(OpenGaChaFromWhere place)
    {
        Color32 setBack = ButtonBg.GetComponent<Image>().color;
        setBack.a = 255;
        ButtonBg.GetComponent<Image>().color = setBack;
        fromWhere = place;
    }

    /// <summary>
    /// Swipes stay disabled until the title has slid in from x 1200 to 0 over 0.5 s and the
    /// curtain's scale loop has finished. Only then are the swipe hint hand and canSwipe switched
    /// on. The diamond draw swaps in its own curtain and title sprites.
    /// </summary>
    public void StartEffect(TypeMoney typeMoney)
    {
        if (fromWhere != OpenGaChaFromWhere.MENU_FINISH)
        {
            MenuOnlineMode.Instance.EffectMoveAllTabView(true);
        }
        TopBarAvatar.Instance.OnlyShowText();
        TittleObj.gameObject.SetActive(true);
        Ulti.AlphaCanvasGroup(ButtonClose.gameObject, 1.0f, 0.5f);
        saveTypeMoney = typeMoney;
        ButtonYay.gameObject.SetActive(false);
        RotateLightObj.SetActive(false);
        NameObj.SetActive(false);
        HandObj.gameObject.SetActive(false);
        NameObj.transform.localScale = Vector3.zero;
        NewObj.transform.localScale = Vector3.zero;
        RateObj.transform.localScale = Vector3.zero;
        getNewCharacter();
        NameObj.GetComponentInChildren<Text>().text = newCharacter.Name;
        if (saveTypeMoney == TypeMoney.DIAMOND)
        {
            CurtainFall.GetComponent<Image>().sprite = SpriteCutainFallSockMe;
            CurtainFall.GetComponent<Image>().SetNativeSize();
            TittleObj.GetComponent<Image>().sprite = SpriteTittle;
            TittleObj.GetComponent<Image>().SetNativeSize();
        }
        CurtainFall.transform.parent.gameObject.SetActive(false);
        OMCommon.MoveToX(TittleObj, 1200, 0.0f, 0.5f, LeanTweenType.easeOutQuad).setOnComplete(() =>
        {
            HandObj.gameObject.SetActive(false);
            CurtainFall.transform.parent.gameObject.SetActive(true);
            Ulti.AlphaCanvasGroup(CurtainFall.transform.parent.gameObject, 1.0f, 0.5f);
            OMCommon.ScaleLoop(CurtainFall.transform.parent.gameObject, 0.25f, 1.0f).setOnComplete(() =>
            {
                HandObj.gameObject.SetActive(true);
                canSwipe = true;
            });
        });
    }

    /// <summary>
    /// The draw is uniform over the gacha pool for the saved currency type. currentIndexCharacter
    /// indexes that pool, not the full list, so it has to go through getIndexOfCharacter before any
    /// lookup in asset.ListCharacters.
    /// </summary>
    private void getNewCharacter()
    {
        listCharacter = OMCommon.GetAllCharacterForGacha(saveTypeMoney);
        currentIndexCharacter = Random.Range(0, listCharacter.Count);
        newCharacter = listCharacter[currentIndexCharacter];
        CharacterObj.sprite = newCharacter.SpriteCharacter;
    }

    /// <summary>
    /// Marks the drawn character active and writes the entry back into the asset list. It also
    /// selects the character as the player's current one. isNewCharacter becomes true only when the
    /// character was inactive before this draw; otherwise it keeps its false default.
    /// </summary>
    private void saveCurrentCharacter()
    {
        int index = getIndexOfCharacter();

        OneDataCharacter data = asset.ListCharacters[index];
        isHaveRate = data.IsRare;
        if (!data.IsActive)
        {
            isNewCharacter = true;
        }
        data.IsActive = true;
        asset.ListCharacters[index] = data;

        GameData.Instance.UserPlayerBottom.CurrentIndexCharacter = index;
        // A draw made during the play-game onboarding step advances onboarding to the profile
        // step.
        if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_PLAY_GAME)
        {
            GameData.Instance.OnBoardingStep = EnumStepOnBoarding.ONBOARDING_PROFILE;
        }
    }

    public void SaveMoney(int money)
    {
        saveMoney = money;
    }

    /// <summary>
    /// Runs once per screen, because Update sets isRunEffect right after starting it. The cost
    /// stored by SaveMoney is deducted as coffee for GOLD and as diamonds for any other currency.
    /// </summary>
    private IEnumerator showCharacter()
    {
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.gacha_curtain_open);
        saveCurrentCharacter();
        MainMenu.Instance.SetStateUseButtonBack(false);
        ButtonClose.gameObject.SetActive(false);
        TextTopBottomOnboarding.gameObject.SetActive(false);
        if (saveTypeMoney == TypeMoney.GOLD)
        {
            TopBarAvatar.Instance.UpdateCoffee(-saveMoney);
        }
        else
        {
            TopBarAvatar.Instance.UpdateDiamond(-saveMoney);
        }
        HandObj.gameObject.SetActive(false);
        int direction = isSwipeLeftToRight ? 1 : -1;
        // The curtain slides off toward the swipe direction by its own width plus 50. For example,
        // with a width of 600 and a left-to-right swipe, it moves to local x 650.
        LeanTween.moveLocalX(CurtainFall, direction * (CurtainFall.GetComponent<RectTransform>().sizeDelta.x + 50), 0.5f).setEase(LeanTweenType.easeOutQuad);
        yield return new WaitForSeconds(0.1f);
        Ulti.AlphaCanvasGroup(CurtainSide, 0.0f, 0.5f);
        CharacterObj.gameObject.SetActive(true);
        Ulti.AlphaCanvasGroup(CharacterObj.gameObject, 1.0f, 0.3f);
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.gacha_character_reveal);
        yield return new WaitForSeconds(0.3f);
        CharacterShadowObj.gameObject.SetActive(false);
        BrainObj.gameObject.SetActive(true);
        BrainObj.transform.localScale = Vector3.zero;
        LeanTween.scale(BrainObj.gameObject, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutBack);
        RotateLightObj.SetActive(true);
        Vector3 setEU = RotateLightObj.transform.eulerAngles;
        LeanTween.rotateZ(RotateLightObj, 180, 4.0f).setLoopClamp();
        TopBarAvatar.Instance.HideAll();
        yield return new WaitForSeconds(1.3f);
        // After 1.3 s the character, brain and power row are lifted. Confetti starts, and the
        // title shrinks out so the name can take its place.
        moveBrainAndCharacter();
        StartCoroutine(createShapeFly());

        LeanTween.scale(TittleObj.gameObject, Vector3.zero, 0.3f).setEase(LeanTweenType.easeInBack).
        setOnComplete(() =>
        {
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.applause);
            TittleObj.SetActive(false);
            NameObj.SetActive(true);
            float scale = 1.1f;
            LeanTween.scale(NameObj.gameObject, new Vector3(scale, scale, scale), 0.3f).setEase(LeanTweenType.easeOutBack);
            checkShowNewObj();
            // Tapping the name or the character opens the shop for this character's full-list
            // index.
            NameObj.GetComponent<Button>().onClick.AddListener(() =>
            {
                showPopOutShop(getIndexOfCharacter());
            });
            CharacterObj.GetComponent<Button>().onClick.AddListener(() =>
            {
                showPopOutShop(getIndexOfCharacter());
            });
            StartCoroutine(showPower());
        });
    }

    /// <summary>
    /// Raises the character and the brain by 60 local units, and the row that holds the power
    /// buttons by 30.
    /// </summary>
    private void moveBrainAndCharacter()
    {
        Vector3 setP = CharacterObj.transform.localPosition;
        LeanTween.moveLocalY(CharacterObj.gameObject, setP.y + 60, 0.2f).setEase(LeanTweenType.easeOutQuad);
        setP = BrainObj.transform.localPosition;
        LeanTween.moveLocalY(BrainObj.gameObject, setP.y + 60, 0.2f).setEase(LeanTweenType.easeOutQuad);
        setP = ThreeButtonPowers[0].transform.parent.transform.localPosition;
        LeanTween.moveLocalY(ThreeButtonPowers[0].transform.parent.gameObject, setP.y + 30, 0.2f).setEase(LeanTweenType.easeOutQuad);
    }

    /// <summary>
    /// Sets up one button per power of the character and hides any extra buttons. It assumes
    /// ListPowerActive, ListTypeOfToBuyPower and ListMoneyToBuyPower are at least as long as
    /// ListDataPower.
    /// </summary>
    private IEnumerator showPower()
    {
        yield return new WaitForSeconds(1.0f);
        int index = getIndexOfCharacter();
        int count = 0;
        float w = ThreeButtonPowers[0].GetComponent<RectTransform>().sizeDelta.x * ThreeButtonPowers[0].transform.localScale.x;
        float startx = 0;
        OneDataCharacter characterData = asset.ListCharacters[index];
        List<Power.PowerInstance> ListDataPower = characterData.ListDataPower;
        for (int i = 0; i < ThreeButtonPowers.Length; i++)
        {
            if (i < ListDataPower.Count)
            {
                int order = i;
                Power.PowerInfoData data = ListDataPower[i].InfoData;
                ButtonIconPower button = ThreeButtonPowers[i];
                button.SetUpPowerForGacha(
                    characterData.IsActive,
                    data.Icon,
                    data.Name,
                    characterData.ListPowerActive[i],
                    characterData.ListTypeOfToBuyPower[i],
                    characterData.ListMoneyToBuyPower[i]);
                button.SaveOrderPowerAndOrderCharacter(index, order);
                button.IdPower = data.Id;
                button.Duration = data.Duration;
                count++;
                // startx adds up the row width: the first button counts w, and each later one
                // counts w times 1.2 for spacing.
                startx += count <= 1 ? w : w * 1.2f;
            }
            else
            {
                ThreeButtonPowers[i].gameObject.SetActive(false);
            }
        }
        // Halving and negating the total gives the first x. With w equal to 100 and three powers,
        // the total is 100 + 120 + 120 = 340, so the buttons are placed at -170, -50 and 70.
        startx = -startx / 2;
        count = 0;
        for (int i = 0; i < ThreeButtonPowers.Length; i++)
        {
            if (i < ListDataPower.Count)
            {
                OMCommon.SetNewX(ThreeButtonPowers[i].gameObject, startx + count * w * 1.2f);
                count++;
            }
        }
        StartCoroutine(waitToShowUnlockPower(index));
    }

    /// <summary>
    /// Replays the unlock effect for every power that is now active. Each index in ListPowerActive
    /// is treated as a button index, so that list must not be longer than ThreeButtonPowers.
    /// </summary>
    private void checkToUnlockPower()
    {
        int index = getIndexOfCharacter();
        OneDataCharacter characterData = asset.ListCharacters[index];
        List<bool> listPowerActive = characterData.ListPowerActive;
        for (int i = 0; i < listPowerActive.Count; i++)
        {
            if (listPowerActive[i])
            {
                ThreeButtonPowers[i].EffectUnlockForGacha();
            }
        }
    }

    /// <summary>
    /// ActiveOnePowerOfCharacterRandom returns -1 when no power was unlocked. Yay appears either
    /// way; when a power was unlocked, it appears 0.5 s after the unlock effect.
    /// </summary>
    private IEnumerator waitToShowUnlockPower(int indexCharacter)
    {
        yield return new WaitForSeconds(0.5f);
        int indexPower = OMManagerMain.Instance.ActiveOnePowerOfCharacterRandom(indexCharacter);
        if (indexPower != -1)
        {
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.gacha_power_reveal);
            ThreeButtonPowers[indexPower].EffectUnlockForGacha();
            yield return new WaitForSeconds(0.5f);
            ButtonYay.gameObject.SetActive(true);
            showMagichand();
        }
        else
        {
            ButtonYay.gameObject.SetActive(true);
            showMagichand();
        }
    }

    private void showMagichand()
    {
        if (isFreeCharacter)
        {
            StartCoroutine("showMagicHandOnButtonYay");
        }
    }

    /// <summary>
    /// New and rare shows both badges. New only centres the new badge at world x 0, and rare only
    /// centres the rare badge. When the character is neither new nor rare, no badge is shown.
    /// </summary>
    private void checkShowNewObj()
    {
        OneDataCharacter data = asset.ListCharacters[getIndexOfCharacter()];
        if (isNewCharacter)
        {
            if (isHaveRate)
            {
                RateObj.SetActive(true);
                LeanTween.scale(RateObj, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutBack);
            }
            else
            {
                Vector3 set = NewObj.transform.position;
                set.x = 0.0f;
                NewObj.transform.position = set;
            }
            NewObj.SetActive(true);
            LeanTween.scale(NewObj, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutBack);
        }
        else
        {
            if (isHaveRate)
            {
                Vector3 set = RateObj.transform.position;
                set.x = 0.0f;
                RateObj.transform.position = set;
                RateObj.SetActive(true);
                LeanTween.scale(RateObj, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutBack);
            }
        }
    }

    /// <summary>
    /// Turns the position in the gacha pool into an index in listAllCharacter using IndexOf, which
    /// returns -1 when the drawn entry is not found there.
    /// </summary>
    private int getIndexOfCharacter()
    {
        OneDataCharacter newCB = listCharacter[currentIndexCharacter];
        return listAllCharacter.IndexOf(newCB);
    }

    /// <summary>
    /// Every 0.5 s this spawns 10 shapes at local y 1100, spread from -550 to 549 around the
    /// title's x. It then starts itself again, so it keeps running until this object is destroyed.
    /// </summary>
    private IEnumerator createShapeFly()
    {
        yield return new WaitForSeconds(0.5f);
        int count = 10;
        for (int i = 0; i < count; i++)
        {
            Vector3 setP = TittleObj.transform.localPosition;
            GameObject shape = Instantiate(PrefabShap);
            shape.transform.parent = ContainerShape.transform;
            setP.y = 1100;
            setP.x = setP.x + Random.Range(-550, 550);
            shape.transform.localPosition = setP;
        }
        StartCoroutine(createShapeFly());
    }

    private bool isSwipeLeftToRight;
    private float swipeTime;
    private bool isSwiping;
    private Vector2 firstPressPos;
    private Vector2 currentSwipe;
    private bool isRunEffect;
    /// <summary>
    /// A press whose world x is above 1.91 does not start a swipe. On release, the drag must move
    /// more than 40 pixels horizontally and its direction's x component must be beyond 0.4. A drag
    /// of (100, 50) qualifies, since its normalized x is 0.89. A drag of (50, 150) does not, since
    /// its normalized x is 0.32.
    /// </summary>
    private void Update()
    {
        if (!canSwipe)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            firstPressPos = Input.mousePosition;
            if (Camera.main.ScreenToWorldPoint(Input.mousePosition).x > 1.91f)
            {
                swipeTime = 0.0f;
                isSwiping = false;
                return;
            }
            isSwiping = true;
        }
        if (Input.GetMouseButtonUp(0))
        {
            // Once the reveal has started, later releases are ignored.
            if (isRunEffect)
            {
                return;
            }
            isSwiping = false;
            currentSwipe = (Vector2)Input.mousePosition - firstPressPos;
            if (currentSwipe.x > 40.0f)
            {
                if (currentSwipe.normalized.x > 0.4f && swipeTime < 0.5)
                {
                    isSwipeLeftToRight = true;
                    StartCoroutine(showCharacter());
                    Debug.Log("Show Character  left to right...");
                    isRunEffect = true;
                    swipeTime = 0;
                    return;
                }
            }
            if (currentSwipe.x < -40.0f)
            {
                if (currentSwipe.normalized.x < -0.4f && swipeTime < 0.5)
                {
                    isSwipeLeftToRight = false;
                    Debug.Log("Show Character ...  right to left");
                    StartCoroutine(showCharacter());
                    swipeTime = 0;
                    isRunEffect = true;
                    return;
                }
            }
            swipeTime = 0;
        }
    }

    /// <summary>
    /// Places the animated hand on the Yay button after 1.5 s and plays the tap clip. The Yay click
    /// listener hides the hand again.
    /// </summary>
    private IEnumerator showMagicHandOnButtonYay()
    {
        yield return new WaitForSeconds(1.5f);
        Vector3 pos = ButtonYay.transform.localPosition;
        MagicHand.transform.localPosition = pos;
        MagicHand.gameObject.SetActive(true);
        MagicHand.Play(Tap2Time.name);
    }
}
