/*
 * Drives the end-of-match panel for one player slot, either TOP or BOTTOM, in online or offline
 * play. Start wires the result sticker's end callback and adjusts layout, SetCharacter fills in
 * sprite, speech and level, StartFinish slides the avatar and character into place, and the
 * EffectFly methods animate reward icons flying into a counter before firing callBackEndEffect.
 * Many branches depend on Player and GameData.IsOfflineMode, and the TOP slot is often mirrored by
 * negating a scale axis.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OMFinishOnePlayer : MonoBehaviour
{
    public PlayerPosition Player;
    public GameObject CharacterObj, ContainerCharacter;
    public Image BodyObj;
    public Text TextLevel;
    public GameObject AvatarObj;
    public OMBubbleText BubbleObj;
    public FinishLocal LocalModeObj;
    public Image StickerPremium;
    public AnimationStickerResults AnimationResultsObj;
    public AlignTextIcon TextCoffee;
    public Image IconCoffee;
    public GameObject PrefabBgCoffee;
    public Image HighScore;
    public Text TextHighScore;
    public AlignTextWithText TextScore;

    /// <summary>
    /// Set by SetCharacter and read by setDataLevel's caller for the level colour, so SetCharacter
    /// must run before anything that reads it.
    /// </summary>
    private OneDataCharacter currenCharacter;
    /// <summary>
    /// Invoked with this slot's Player when a fly effect finishes counting; null is allowed and is
    /// skipped.
    /// </summary>
    public CallBackEndEffectCB callBackEndEffect;
    /// <summary>
    /// Container rotation captured in Start, so the vibration after the result sticker always
    /// begins and ends at the same angle.
    /// </summary>
    private Vector3 rotateStart;
    void Start()
    {
        AvatarObj.gameObject.SetActive(true);

        AnimationResultsObj.Player = Player;
        // Captured before the callback is assigned, so the callback restores the rotation the
        // container had when the panel started.
        rotateStart = ContainerCharacter.transform.localEulerAngles;
        AnimationResultsObj.CallBackEnd = () =>
        {
            ContainerCharacter.transform.localEulerAngles = rotateStart;
            OMCommon.VibrateItem(ContainerCharacter, rotateStart, () =>
            {
                ContainerCharacter.transform.localEulerAngles = rotateStart;
            }, 2, 0.05f, 4, true);
        };
        // Only the BOTTOM slot shows a high score. It is looked up by the current level's index in
        // the level map for this mini-game's score list. An offline TOP slot is instead mirrored
        // in X and shifted left.
        if (Player == PlayerPosition.BOTTOM)
        {
            int indexLvl = OMManagerMain.Instance.GetIndexOfLevelMap(GameData.Instance.Level);
            List<int> listScore = GameData.Instance.GetListHighScoreByMiniGame(GameData.GameId.ToString());
            TextHighScore.text = listScore[indexLvl] + "";
        }
        else if (GameData.IsOfflineMode)
        {
            OMCommon.SetScaleRevertX(ContainerCharacter);
            OMCommon.SetNewX(ContainerCharacter, -263);
            OMCommon.SetNewX(AnimationResultsObj.gameObject, -25);

        }

    }
    public void ShowAnimationStickerResults(TypeRankFinish currentRank)
    {
        // An offline TOP slot flips the sticker vertically by negating its Y scale. This runs on
        // every call, so a second call flips it back.
        if (GameData.IsOfflineMode && Player == PlayerPosition.TOP)
        {
            OMCommon.SetNewY(AnimationResultsObj.gameObject, -3);
            Vector3 scale = AnimationResultsObj.transform.localScale;
            scale.y = -scale.y;
            AnimationResultsObj.transform.localScale = scale;
        }
        AnimationResultsObj.ShowWinLoseAnimation(currentRank);
    }
    public void HideAnimationStickerResults()
    {
        AnimationResultsObj.HideWinLoseAnimation();
    }
    /// <summary>
    /// Chooses offline or online widgets, the body sprite, and the speech for the rank. The premium
    /// sticker shows only for characters bought with diamonds. indexCurrent is not read here.
    /// </summary>
    public void SetCharacter(int indexCurrent, OneDataCharacter character, TypeRankFinish currenRank)
    {
        currenCharacter = character;
        if (GameData.IsOfflineMode)
        {
            // An offline TOP container gets a centred pivot so that negating the Y scale mirrors
            // it in place rather than around an edge.
            if (Player == PlayerPosition.TOP)
            {

                ContainerCharacter.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                OMCommon.SetNewY(ContainerCharacter, 105f);
                Vector3 scale = ContainerCharacter.transform.localScale;
                scale.y = -scale.y;
                ContainerCharacter.transform.localScale = scale;
            }
            AvatarObj.gameObject.SetActive(false);
            LocalModeObj.gameObject.SetActive(true);
            TextLevel.gameObject.SetActive(false);
        }
        else
        {
            TextLevel.gameObject.SetActive(true);
            AvatarObj.gameObject.SetActive(true);
            LocalModeObj.gameObject.SetActive(false);
            // Must come after currenCharacter is assigned on the line above, since the next line
            // reads its level colour.
            setDataLevel();
            TextLevel.color = currenCharacter.ColorLevel;
        }
        AnimationResultsObj.isSpecial = character.IsHaveAnimationSpecial;
        BodyObj.sprite = currenCharacter.SpriteCharacter;
        // The rank is read from the BOTTOM player's view: on ME_WIN the TOP slot speaks LoseSpeech
        // and BOTTOM speaks WinSpeech, and on ME_LOSE it is reversed. Any other rank gives both
        // slots WinSpeech.
        if (currenRank == TypeRankFinish.ME_WIN)
        {
            if (Player == PlayerPosition.TOP)
            {
                BubbleObj.setTextBubble(currenCharacter.LoseSpeech);
                LocalModeObj.SetTextDes(currenCharacter.LoseSpeech);
            }
            else
            {
                BubbleObj.setTextBubble(currenCharacter.WinSpeech);
                LocalModeObj.SetTextDes(currenCharacter.WinSpeech);
            }
        }
        else if (currenRank == TypeRankFinish.ME_LOSE)
        {
            if (Player == PlayerPosition.TOP)
            {
                LocalModeObj.SetTextDes(currenCharacter.WinSpeech);
                BubbleObj.setTextBubble(currenCharacter.WinSpeech);
            }
            else
            {
                LocalModeObj.SetTextDes(currenCharacter.LoseSpeech);
                BubbleObj.setTextBubble(currenCharacter.LoseSpeech);
            }
        }
        else
        {
            if (Player == PlayerPosition.TOP)
            {
                LocalModeObj.SetTextDes(currenCharacter.WinSpeech);
                BubbleObj.setTextBubble(currenCharacter.WinSpeech);
            }
            else
            {
                LocalModeObj.SetTextDes(currenCharacter.WinSpeech);
                BubbleObj.setTextBubble(currenCharacter.WinSpeech);

            }
        }
        if (character.TypeToBuy == TypeMoney.DIAMOND)
        {
            StickerPremium.gameObject.SetActive(true);
        }
        else
        {
            StickerPremium.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// While the bottom user's level is below 3, the text alternates through flashingLevel instead
    /// of holding a fixed number. The test reads UserPlayerBottom even for the TOP slot.
    /// </summary>
    void setDataLevel()
    {
        if (GameData.Instance.UserPlayerBottom.Level < 3)
        {
            // First call runs immediately, then repeats every 1.5 seconds.
            InvokeRepeating("flashingLevel", 0, 1.5f);
        }
        else
        {
            if (Player == PlayerPosition.TOP)
            {
                TextLevel.text = GameData.Instance.UserPlayerTop.Level + "";
            }
            else
            {
                TextLevel.text = GameData.Instance.UserPlayerBottom.Level + "";
            }
        }
    }
    /// <summary>
    /// Toggles which text the next flash shows. Starting false means the first flash shows "LVL",
    /// the second the level number, and so on.
    /// </summary>
    bool isLVL = false;
    /// <summary>
    /// Fades the level text out, swaps its content while invisible, flips isLVL, then fades back
    /// in.
    /// </summary>
    void flashingLevel()
    {
        OMCommon.AlphaCanvasGroup(TextLevel.gameObject, 0f, 0.3f, 1f).setOnComplete(() =>
        {
            if (isLVL)
            {
                if (Player == PlayerPosition.BOTTOM)
                {
                    TextLevel.text = GameData.Instance.UserPlayerBottom.Level + "";
                }
                else
                {
                    TextLevel.text = GameData.Instance.UserPlayerTop.Level + "";
                }
            }
            else
            {
                TextLevel.text = "LVL";
            }
            isLVL = !isLVL;
            OMCommon.AlphaCanvasGroup(TextLevel.gameObject, 1f, 0.3f, 1f);
        });

    }

    #region effect
    /// <summary>
    /// Shows the match score, swaps the reward icon to diamond when the bet was not in gold, and
    /// resets the reward counter to 0 and hidden. Then it slides the avatar or local panel into
    /// view.
    /// </summary>
    public void StartFinish(int score)
    {

        TextScore.SetText("" + score);

        if (GameData.IsOfflineMode)
        {
            TextScore.transform.Find("YourScore").gameObject.SetActive(true);
        }
        if (!GameData.Instance.IsBetByGold)
        {

            IconCoffee.sprite = OMManagerMain.Instance.IconDiamond;
            IconCoffee.SetNativeSize();

        }
        TextCoffee.gameObject.SetActive(false);
        TextCoffee.SetText(0, false);

        moveAndShowAvatarCharacter();
    }
    /// <summary>
    /// Name size limits and position are set on AvatarObjBase before StartAvatarObj, so they are in
    /// place when it runs.
    /// </summary>
    public void SetUpData(Sprite avatar, Sprite flag, string nameM, int level)
    {
        AvatarObj.GetComponent<AvatarObjBase>().maxSizeName = 60;
        AvatarObj.GetComponent<AvatarObjBase>().minSizeName = 45;
        AvatarObj.GetComponent<AvatarObjBase>().PositionPos = Player;
        AvatarObj.GetComponent<AvatarObjBase>().StartAvatarObj(nameM, level, avatar, flag);
    }
    public void SetUpDataLocal(string win)
    {
        TextScore.gameObject.SetActive(true);
        LocalModeObj.StartFinishLocal(win);
    }
    public void ChangeSceneLocal()
    {
        if (StickerPremium.gameObject.GetActive())
        {
            Ulti.AlphaCanvasGroup(StickerPremium.gameObject, 0, 0.5f);
        }
        LocalModeObj.ShowTextPerformance();
        HideAnimationStickerResults();
    }
    /// <summary>
    /// Spawns numberCoffee reward icons at Startpos. Each scatters briefly, then flies into
    /// TextCoffee. With numberCoffee 0 nothing spawns, so the score is never added and
    /// callBackEndEffect is never called.
    /// </summary>
    public void EffectFlyCoffee(Vector3 Startpos, AlignTextIcon textScore, int score, AlignTextIcon MoneyOnTop, bool isGold, int numberCoffee)
    {
        TextScore.gameObject.SetActive(false);
        TextCoffee.gameObject.SetActive(true);
        setColorTextCoffee(isGold);
        int number = numberCoffee;
        for (int i = 0; i < number; i++)
        {
            // Copy of the loop index for the closures. A lambda capturing i directly would see its
            // final value when the tweens finish.
            int _tag = i;
            GameObject cof = Instantiate(PrefabBgCoffee, Startpos, Quaternion.identity);
            // Icons are parented to this panel's parent and take its scale, so they can travel
            // outside this panel's own rect.
            cof.transform.parent = gameObject.transform.parent.transform;
            cof.transform.localScale = gameObject.transform.parent.transform.localScale;
            if (isGold)
            {
                cof.GetComponent<Image>().sprite = OMManagerMain.Instance.IconGold;
            }
            else
            {
                cof.GetComponent<Image>().sprite = OMManagerMain.Instance.IconDiamond;
            }
            cof.GetComponent<Image>().SetNativeSize();
            // Launches are staggered 0.05 s apart. With 10 icons, the last scatter starts 0.45 s
            // after the first.
            moveObj(cof, Startpos).setOnComplete(() =>
                {

                    Vector3 posFinish = TextCoffee.transform.position;
                    posFinish.z = 0;
                    LeanTween.move(cof, posFinish, 1.1f).setOnComplete(() =>
                    {
                        // Every icon has the same durations, so icon 0 arrives first. Only it adds
                        // the full score and fires the callback, so the reward is counted once.
                        // For BOTTOM it also updates the top bar and the money counter passed in.
                        if (_tag == 0)
                        {
                            TextCoffee.AddScore(score, true);
                            if (callBackEndEffect != null) callBackEndEffect(Player);
                            if (Player == PlayerPosition.BOTTOM)
                            {
                                TopBarAvatar.Instance.UpdateMoney(score);
                                MoneyOnTop.AddScore(score, true);

                            }

                        }

                        Destroy(cof);
                    }).setOnStart(() =>
                    {
                        // When the last icon begins its flight, the source counter is reset to 0.
                        if (_tag == number - 1) textScore.SetTextNoNeedAlign(0, true);
                    }).setEase(LeanTweenType.easeInBack);
                }).setDelay(i * 0.05f);

        }

    }
    public void NoEffectFlyCoffee(bool isGold)
    {
        setColorTextCoffee(isGold);
    }
    /// <summary>
    /// Colours the reward counter for gold or diamond. Both fly effects and NoEffectFlyCoffee use
    /// it so the colour matches the currency.
    /// </summary>
    void setColorTextCoffee(bool isGold)
    {
        if (isGold)
        {
            TextCoffee.TextA.color = OMManagerMain.Instance.ColorTextGold;
        }
        else
        {
            TextCoffee.TextA.color = OMManagerMain.Instance.ColorTextDiamond;
        }
    }
    /// <summary>
    /// Variant where icons fly straight, without scattering, to textScore's local position. It does
    /// not show TextCoffee.
    /// </summary>
    public void EffectFlyCoffeeSpecial(Vector3 Startpos, AlignTextIcon textScore, int score, bool isGold, int numberCoffee)
    {
        TextScore.gameObject.SetActive(false);
        setColorTextCoffee(isGold);
        int number = numberCoffee;
        for (int i = 0; i < number; i++)
        {
            int _tag = i;
            GameObject cof = Instantiate(PrefabBgCoffee, Startpos, Quaternion.identity);
            cof.transform.parent = gameObject.transform.parent.transform;
            cof.transform.localScale = gameObject.transform.parent.transform.localScale;
            if (isGold)
            {
                cof.GetComponent<Image>().sprite = OMManagerMain.Instance.IconGold;
            }
            else
            {
                cof.GetComponent<Image>().sprite = OMManagerMain.Instance.IconDiamond;
            }
            Vector3 PosCenter = textScore.transform.localPosition;

            cof.GetComponent<Image>().SetNativeSize();
            LeanTween.moveLocal(cof, PosCenter, 1f).setOnComplete(() =>
            {
                // The first icon to land credits the score to the top bar and textScore, for the
                // BOTTOM slot only. The callback waits for the last icon (number - 1), so it fires
                // after every icon has landed.
                if (_tag == 0)
                {
                    if (Player == PlayerPosition.BOTTOM)
                    {
                        TopBarAvatar.Instance.UpdateGoldAndDiamond(score, isGold ? TypeMoney.GOLD : TypeMoney.DIAMOND);
                        textScore.AddScore(score, true);
                    }
                }

                Destroy(cof.gameObject);

                if (_tag == number - 1)
                {
                    if (callBackEndEffect != null) callBackEndEffect(Player);
                }
            }).setDelay(i * 0.05f);
        }

    }
    /// <summary>
    /// Returns the scatter tween so callers can chain completion and delay. Z is zeroed and X and Y
    /// jittered by up to 1 unit each way, so icons spread around the start point. Startpos is a
    /// struct copy, so the caller's value is unchanged.
    /// </summary>
    LTDescr moveObj(GameObject cof, Vector3 StartP)
    {
        StartP.z = 0;
        Ulti.AlphaCanvasGroup(cof, 1f, 0.4f);
        StartP.x = StartP.x + UnityEngine.Random.Range(-1f, 1f);
        StartP.y = StartP.y + UnityEngine.Random.Range(-1f, 1f);
        return LeanTween.move(cof, StartP, 0.4f).setEase(LeanTweenType.easeInOutQuint);
    }
    void moveAndShowAvatarCharacter()
    {
        // Offline play shows the local panel in place of the online avatar. Both it and the
        // character slide to local X 0.
        GameObject AvatarOrLocal = GameData.IsOfflineMode ? LocalModeObj.gameObject : AvatarObj;
        LeanTween.moveLocalX(AvatarOrLocal, 0, 1f).setEase(LeanTweenType.easeOutQuint);
        LeanTween.moveLocalX(CharacterObj, 0, 1f).setEase(LeanTweenType.easeOutQuint);
        bool isShowIcon = true;
        TextScore.gameObject.SetActive(isShowIcon);
        // For an online TOP slot the score is mirrored back into a readable layout. The text
        // becomes left-aligned with a left pivot and its X scale is negated, while the whole score
        // tweens to Y scale -1.
        if (Player == PlayerPosition.TOP && (!GameData.IsOfflineMode))
        {
            GameObject txt = TextScore.TextA.gameObject;
            txt.GetComponent<Text>().alignment = TextAnchor.MiddleLeft;
            txt.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
            Vector3 scale = txt.transform.localScale;
            scale.x = -scale.x;
            txt.transform.localScale = scale;
            OMCommon.SetNewX(txt, 0);
            LeanTween.scaleY(TextScore.gameObject, -1, 1f).setEase(LeanTweenType.easeOutQuint);
        }

    }
    public void HideSomeThing()
    {
        OMCommon.AlphaCanvasGroup(TextScore.gameObject, 0f, 0.5f, 1f).setEase(LeanTweenType.easeOutQuint).setOnComplete(() =>
        {
            TextScore.gameObject.SetActive(false);
        });
    }
    public void HideSomeThingLocal()
    {
        HideAnimationStickerResults();
        OMCommon.AlphaCanvasGroup(TextScore.gameObject, 0f, 0.5f, 1f).setEase(LeanTweenType.easeOutQuint).setOnComplete(() =>
        {
            TextScore.gameObject.SetActive(false);
        });

    }
    public void HideAvatarAndShowBubble(bool isShowBubble)
    {

        // Only an online BOTTOM avatar is raised, by 40 units over 0.5 s, before the bubble
        // appears.
        if (Player == PlayerPosition.BOTTOM && (!GameData.IsOfflineMode))
        {
            Vector3 pos = AvatarObj.transform.localPosition;
            pos.y += 40f;
            LeanTween.moveLocal(AvatarObj, pos, 0.5f).setEase(LeanTweenType.easeOutQuint);
        }
        Ulti.AlphaCanvasGroup(TextCoffee.gameObject, 0f, 0.5f);

        BubbleObj.ShowBubble(isShowBubble, Player);

        if (StickerPremium.gameObject.GetActive())
        {
            Ulti.AlphaCanvasGroup(StickerPremium.gameObject, 0, 0.5f);
        }
    }
    #endregion
}
