/*
 * Drives the home screen's character display, arrow navigation, level progress and pop-outs.
 * StartCreate must run first: it loads the character list, shows the saved character, wires the
 * buttons and sets isFirst so later OnEnable calls refresh the character. While the screen is
 * enabled, the Test coroutine raises a fill value by 0.01 every two seconds. It passes the level
 * percent to the character, the brain effect and any open pop-out, and raises the level when the
 * fill passes 1. Every pop-out opener shares savePopoutCharacter, so only one pop-out opens at a
 * time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class OnlineMenuHome : MonoBehaviour
{
    public AssetData Asset;
    public GameObject PrefabOMPopOutShop;
    public GameObject PrefabCharacter;
    public Button ButtonNext;
    public Button ButtonPre;
    public GameObject AddCharater;
    public CanvasGroup CurrtainFall;
    public CanvasGroup BodyNoob;
    public BrainAtHomeEffect AllBrainObj;
    public GameObject PrefabBrainMetricPopOut;
    public GameObject PrefabPopOutLevelUp;
    /// <summary>
    /// Character instance now on display; showCurrenCharacter replaces it.
    /// </summary>
    private GameObject saveCurrentCharacter;
    private int currentIndexCharacter;
    /// <summary>
    /// The openers return early while this refers to a live object. The field is not cleared in
    /// this class, so the guard relies on Unity's == reporting a destroyed GameObject as null.
    /// </summary>
    private GameObject savePopoutCharacter;
    private List<OneDataCharacter> ListCharacters;
    private OneDataCharacter saveCurrentDataCharacter;
    private bool isFirst;
    /// <summary>
    /// True while the level-up pop-out is open; Test skips its fill step during that time.
    /// </summary>
    private bool isLevelUp;
    public GameObject ContainerBrain;
    private bool isClick = true;
    /// <summary>
    /// Last fill as a whole percent from 0 to 100, passed to new characters and pop-outs.
    /// </summary>
    private int currentLevelPercent;
    private SoundMenuId[] listSoundArow = { SoundMenuId.buddy_sound_happy_1, SoundMenuId.buddy_sound_happy_2, SoundMenuId.buddy_sound_happy_3 ,SoundMenuId.general_btn_arrow};
    /// <summary>
    /// Index of the last arrow sound, so the next one differs; because it starts at 0, the first
    /// pick is never the first entry.
    /// </summary>
    private int currentSoundArow;

    // Use this for initialization
    public void StartCreate()
    {
        // Lets OnEnable refresh the character on later enables. Each call to StartCreate adds the
        // click listeners again.
        isFirst = true;
        ListCharacters = Asset.ListCharacters;
        currentIndexCharacter = GameData.Instance.UserPlayerBottom.CurrentIndexCharacter;
        showCurrenCharacter(currentIndexCharacter);
        ButtonNext.onClick.AddListener(onClickButtonNext);
        ButtonPre.onClick.AddListener(onClickButtonPre);
        AllBrainObj.onClickButton = onClickButtonBrain;
        checkShowButtonNextPre();
        updateLevelPlayer(GameData.Instance.UserPlayerBottom.Level);
    }

    private void updateLevelPercent(int level)
    {
        if (saveCurrentCharacter != null)
        {
            saveCurrentCharacter.GetComponent<Character>().UpdateLevelPercent(level);
        }
    }

    private void updateLevelPlayer(int level)
    {

    }

    /// <summary>
    /// Each run waits 2 s, steps the fill, then starts itself again by name, so
    /// StopCoroutine("Test") in OnDisable can end the chain.
    /// </summary>
    IEnumerator Test(float L)
    {
        yield return new WaitForSeconds(2f);
        // While the level-up pop-out is open, the wait still repeats but the fill does not move.
        if (!isLevelUp)
        {
            L += 0.01f;
            // Past 1, the fill wraps to 0 and the level rises: the user data is read, changed and
            // assigned back to GameData.
            if (L > 1)
            {
                L = 0;
                OMOneUserData temp = GameData.Instance.UserPlayerBottom;
                temp.Level += 1;
                GameData.Instance.UserPlayerBottom = temp;
                updateLevelPlayer(temp.Level);
                ShowLevelUpEffect();
                if (savePopoutCharacter != null && savePopoutCharacter.GetComponent<BrainMetricPopOut>() != null)
                {
                    savePopoutCharacter.GetComponent<BrainMetricPopOut>().updateLevelPlayer(temp.Level);
                }

            }
            // Fill becomes a floored whole percent: 0.37 gives 37.
            int level = Mathf.FloorToInt(L * 100);
            currentLevelPercent = level;
            updateLevelPercent(level);
            if (savePopoutCharacter != null && savePopoutCharacter.GetComponent<BrainMetricPopOut>() != null)
            {
                savePopoutCharacter.GetComponent<BrainMetricPopOut>().updateLevelPercent(level);
            }
            AllBrainObj.UpdateAllBrain(L);
        }
        StartCoroutine("Test", L);
    }

    private void checkShowButtonNextPre()
    {
        int tempCurrentUnLockNumber = 0;
        for (int i = 0; i < ListCharacters.Count; i++)
        {
            if (ListCharacters[i].IsActive)
            {
                tempCurrentUnLockNumber++;
            }
        }
        // Arrows are hidden when there is only one character or exactly one unlocked, because
        // stepping would always return to the same one.
        if (ListCharacters.Count == 1 || tempCurrentUnLockNumber == 1)
        {
            ButtonPre.gameObject.SetActive(false);
            ButtonNext.gameObject.SetActive(false);
        }
        else
        {
            ButtonPre.gameObject.SetActive(true);
            ButtonNext.gameObject.SetActive(true);
        }
    }


    void OnDisable()
    {
        // A string-based StopCoroutine stops only coroutines started with the same string, which
        // is how Test is always started.
        StopCoroutine("Test");
    }

    private void OnEnable()
    {
        // Before StartCreate, ListCharacters is unset, so the character refresh is skipped.
        if (isFirst)
        {
            checkShowButtonNextPre();
            currentIndexCharacter = GameData.Instance.UserPlayerBottom.CurrentIndexCharacter;
            showCurrenCharacter(currentIndexCharacter);
        }
        // Progress resumes from brain 0's fill: 0.42 shows 42 percent at once, before the first 2
        // s tick.
        float tempFill = AllBrainObj.GetFillAmount(0);

        StartCoroutine("Test", tempFill);
        int level = Mathf.FloorToInt(tempFill * 100);
        currentLevelPercent = level;
        updateLevelPercent(level);
    }

    private void playSoundButtonArrow()
    {
        int index = 0;
        do
        {
            // Draws until the index differs from the previous sound; with four sounds, the loop
            // always ends.
            index = Random.Range(0, listSoundArow.Length);
        } while (index == currentSoundArow);

        currentSoundArow = index;
        SoundManager.Instance.PlaySoundWithId(listSoundArow[currentSoundArow]);

    }

    void onClickButtonNext()
    {
        if (!isClick)
        {
            return;
        }

        // Wraps past the end to 0 and recurses over locked entries. With four characters, index 3
        // and entry 0 locked, it lands on 1. The recursion needs at least one active entry to
        // stop.
        currentIndexCharacter++;
        if (currentIndexCharacter >= ListCharacters.Count)
        {
            currentIndexCharacter = 0;
        }
        if (!ListCharacters[currentIndexCharacter].IsActive)
        {
            onClickButtonNext();
        }
        else
        {
            playSoundButtonArrow();
            // showCurrenCharacter only checks whether this is non-zero, which selects the faded
            // swap.
            showCurrenCharacter(currentIndexCharacter, 5f);
            GameData.Instance.CountTimeClickButtonArrow++;            
        }
          
    }

    void onClickButtonPre()
    {
        if (!isClick)
        {
            return;
        }
        // Mirrors the next button, wrapping below 0 to the last index.
        currentIndexCharacter--;
        if (currentIndexCharacter < 0)
        {
            currentIndexCharacter = ListCharacters.Count - 1;
        }
        if (!ListCharacters[currentIndexCharacter].IsActive)
        {
            onClickButtonPre();
        }
        else
        {
            playSoundButtonArrow();
            showCurrenCharacter(currentIndexCharacter, -5f);
            GameData.Instance.CountTimeClickButtonArrow++;
        }
    }

    IEnumerator waitHalfSecond(GameObject temp)
    {
        yield return new WaitForSeconds(0.5f);
        Ulti.AlphaCanvasGroup(CurrtainFall, 0f).setOnComplete(() =>
        {
        });

    }

    /// <summary>
    /// Saves the index by reading UserPlayerBottom, setting it and assigning it back.
    /// </summary>
    void setCurrentCharacter(int index)
    {
        OMOneUserData temp = GameData.Instance.UserPlayerBottom;
        temp.CurrentIndexCharacter = index;
        GameData.Instance.UserPlayerBottom = temp;
    }

    void showCurrenCharacter(int index, float newX = 0)
    {
        setCurrentCharacter(index);
        Vector3 tempPos = BodyNoob.transform.position;
        bool isPowerUp = false;
        if (saveCurrentCharacter != null)
        {
            GameObject temp = saveCurrentCharacter;
            // isPowerUp comes from the outgoing character's TypeToBuy, not the incoming one's.
            isPowerUp = temp.GetComponent<Character>().GetData().TypeToBuy == TypeMoney.DIAMOND;

            // A newX of 0 swaps instantly; any other value fades the old character out while the
            // curtain fades in over 0.3 s.
            if (newX == 0)
            {
                Destroy(temp);
            }
            else
            {
                CurrtainFall.gameObject.SetActive(true);
                LeanTween.alphaCanvas(CurrtainFall, 1f, 0.3f);
                BodyNoob.gameObject.SetActive(true);

                // When the 0.5 s fade ends, saveCurrentCharacter already points at the new
                // character set below, so the callback moves the new one under AddCharater.
                Ulti.AlphaCanvasGroup(temp, 0f, 0.5f).setOnComplete(() =>
                {
                    Destroy(temp);
                    saveCurrentCharacter.transform.parent = AddCharater.transform;

                    BodyNoob.gameObject.SetActive(false);
                });

                // Stops the previous curtain timer, so rapid swaps keep only the latest one, which
                // fades the curtain out after 0.5 s.
                StopCoroutine("waitHalfSecond");
                StartCoroutine("waitHalfSecond", temp);
            }
        }

        OneDataCharacter oneData = ListCharacters[index];


        GameObject newObj = Instantiate(PrefabCharacter) as GameObject;
        // Built under BodyNoob first; localPosition is zeroed after parenting so it sits at
        // BodyNoob's origin.
        newObj.transform.SetParent(BodyNoob.transform);
        newObj.transform.localScale =  AddCharater.transform.localScale;
        newObj.transform.localPosition = Vector3.zero;
        Character ocharacter = newObj.GetComponent<Character>();
        ocharacter.SetUp(index, oneData, isPowerUp, currentLevelPercent);
        // Clicking the character opens the shop pop-out at its index.
        ocharacter.CBOnClick = showPopUpPower;
        saveCurrentCharacter = newObj;
        saveCurrentDataCharacter = oneData;
        if (newX == 0)
        {
            // Assigning transform.parent keeps the world position.
            saveCurrentCharacter.transform.parent = AddCharater.transform;

            saveCurrentCharacter.gameObject.SetActive(true);
        }

    }

    private void alphaCanvasGroup(GameObject obj, float alpha)
    {
        Ulti.AlphaCanvasGroup(obj, alpha, 0.3f);
    }

    private void showPopOutCharacter(int currentIndex)
    {
        showPopUpPower(currentIndex);
    }

    private void showPopUpPower(int order)
    {
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_popout);
        // The sound plays even when another open pop-out blocks this one.
        if (savePopoutCharacter != null)
        {
            return;
        }
        GameObject newPoPouMatch = OMManagerMain.Instance.ShowAPopOut(PrefabOMPopOutShop, true);
        newPoPouMatch.GetComponent<OMPopOutShop>().SetUpListPower(order, ListCharacters, TypeOpenPopOutShopFromWhere.MENU_HOME);
        // Buying from the shop swaps the home character to the bought index.
        newPoPouMatch.GetComponent<OMPopOutShop>().ClickButtonBuyToPlay = clickButtonBuyAllPower;
        savePopoutCharacter = newPoPouMatch;
    }

    void clickButtonBuyAllPower(int order)
    {
        currentIndexCharacter = order;
        // Random.Range(0, 100) < 50 picks -5 or 5 about evenly; both are non-zero, so the faded
        // swap runs.
        showCurrenCharacter(currentIndexCharacter, Random.Range(0, 100) < 50 ? -5f : 5f);
    }

    public void UpdateFullBrain(int index, float fill)
    {
        AllBrainObj.UpdateFullBrain(index, fill);
    }

    void onClickButtonBrain()
    {
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.brain_detach);
        if (savePopoutCharacter != null)
        {
            return;
        }
        GameObject newPopUpLeaderBoard = Instantiate(PrefabBrainMetricPopOut) as GameObject;
        BrainMetricPopOut pop = newPopUpLeaderBoard.GetComponent<BrainMetricPopOut>();
        pop.onClickButton = backFromPopOutBrainMetric;
        pop.StartEffectBrain(AllBrainObj, this, currentLevelPercent, saveCurrentDataCharacter);
        // Arrows fade to 0 over 0.3 s while the pop-out is open; backFromPopOutBrainMetric fades
        // them back to 1.
        alphaCanvasGroup(ButtonNext.gameObject, 0f);
        alphaCanvasGroup(ButtonPre.gameObject, 0f);
        savePopoutCharacter = newPopUpLeaderBoard;
    }

  public void ShowLevelUpEffect()
    {
        // Skipped when a pop-out is open, so isLevelUp stays false and Test keeps advancing.
        if (savePopoutCharacter != null)
        {
            return;
        }
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.level_up_tune);
        TopBarAvatar.Instance.MoveMoney(true);
        // Pauses Test's fill steps until the pop-out's button callback clears it.
        isLevelUp = true;
        GameObject newPopUpLeaderBoard = Instantiate(PrefabPopOutLevelUp) as GameObject;
        PopOutLevelUp pop = newPopUpLeaderBoard.GetComponent<PopOutLevelUp>();
        pop.onClickButton = () =>
        {
            backFromPopOutBrainMetric();
            isLevelUp = false;
            TopBarAvatar.Instance.MoveMoney(false);
        };
        pop.StartEffectBrain(AllBrainObj, this, currentLevelPercent);
        alphaCanvasGroup(ButtonNext.gameObject, 0f);
        alphaCanvasGroup(ButtonPre.gameObject, 0f);
        savePopoutCharacter = newPopUpLeaderBoard;
    }

    void backFromPopOutBrainMetric()
    {
        alphaCanvasGroup(ButtonNext.gameObject, 1f);
        alphaCanvasGroup(ButtonPre.gameObject, 1f);
    }
}
