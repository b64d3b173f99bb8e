/*
 * Drives the online league leaderboard menu. On Start it uses the player's level and a saved
 * unlock flag to choose between the locked panel, a one-time unlock animation, or the unlocked
 * panel. StartCreate builds the league lists once, then fills a scroll view with item rows for
 * either current or previous results. ButtonPreviousClick swaps between the two lists and their
 * header state. The isPrevious flag is shared by createScroll, the per-item callback and the
 * popup, so all three read the same list. While current results are shown, fadeObjectMsg runs
 * every 5 seconds to sync a random message index across all rows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OnlineMenuLeader : MonoBehaviour
{
    /// <summary>
    /// Asset khởi tạo list yourself, list Top17
    /// </summary>
    public AssetData asset;

    public OnlineMenuLeaderUnlocked UnLockedObj;
    public OnlineMenuLeaderLocked LockedObj;

    /// <summary>
    /// Prefab của 1 item league
    /// </summary>
    public GameObject PrefabOneItemLeader;

    /// <summary>
    /// Object chứa tất cả
    /// </summary>
    public GameObject Container;

    /// <summary>
    /// Prefab của leaderboard
    /// </summary>
    public GameObject PrefabLeaderBoardPopOut;

    /// <summary>
    /// Button Previous
    /// </summary>
    public Button ButtonPrevious;

    public StopWatch StopWatchObj;
    public Text Description;
    public Sprite IconButtonPrevious;
    public Sprite IconButtonCurrent;
    public Text TextTitle;

    /// <summary>
    /// Save lai destroy ben online mode
    /// </summary>
    LeaderBoardPopOut savePopOut;

    List<OneLeague> listLeagueCurrent = new List<OneLeague>();
    List<OneLeague> listLeaguePrevious = new List<OneLeague>();
    List<OneItemLeader> savelistLeague = new List<OneItemLeader>();
    /// <summary>
    /// Last message index faded to; -1 lets any first pick through, and each later pick must differ
    /// from it.
    /// </summary>
    int saveIndex = -1;
    bool isPrevious = false;
    /// <summary>
    /// Guards testGetListLeague so repeated StartCreate calls reuse the same lists instead of
    /// appending duplicates.
    /// </summary>
    bool isFirst = false;
    bool isStart = false;

    private void OnEnable()
    {
        if (isStart)
        {
        }
    }

    private void Start()
    {
        isStart = true;
        // In offline mode nothing is set up and both panels keep their scene state.
        if (!GameData.IsOfflineMode)
        {
            TestRank dataTest = GameData.Instance.DataTestRank;
            // Below level 5 the locked panel is shown with SetUp(true), without the unlock
            // sequence.
            if (GameData.Instance.UserPlayerBottom.Level < 5)
            {
                UnLockedObj.gameObject.SetActive(false);
                LockedObj.gameObject.SetActive(true);
                LockedObj.SetUp(true);
            }
            else if (!GameData.Instance.IsUnlockLeaderBoardByLevel && GameData.Instance.UserPlayerBottom.Level == 5)
            {
                // Exactly at level 5, before the unlock flag is saved, the locked panel plays its
                // unlock sequence. Menu taps stay blocked until CBEndAnimation fades the unlocked
                // panel in and sets the flag, so later Starts take the final branch.
                UnLockedObj.gameObject.SetActive(false);
                LockedObj.gameObject.SetActive(true);
                LockedObj.SetUp(false);
                MenuOnlineMode.Instance.BlockTapMe(false); // Khong cho bam vao nut tren
                LockedObj.CBEndAnimation = delegate ()
                {
                    MenuOnlineMode.Instance.BlockTapMe(true); // Cho bam lai

                    UnLockedObj.gameObject.SetActive(true);
                    UnLockedObj.SetUp(dataTest.isHaveNewTour, dataTest.isHavePrevious, dataTest.TimeCountDown);
                    OMCommon.AlphaCanvasGroup(UnLockedObj.gameObject, 1f, 0.5f, 1f);
                    GameData.Instance.IsUnlockLeaderBoardByLevel = true;
                };
            }
            else
            {
                // Above level 5, or at level 5 once unlocked.
                UnLockedObj.SetUp(dataTest.isHaveNewTour, dataTest.isHavePrevious, dataTest.TimeCountDown);
                UnLockedObj.gameObject.SetActive(true);
                LockedObj.gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Reads the message count from the first row reporting a nonzero GetTotalIndexMsg and uses it
    /// for every row.
    /// </summary>
    void fadeObjectMsg()
    {
        if (!isPrevious)
        {
            if (savelistLeague.Count > 0)
            {
                int totalCount = 0;
                for (int i = 0; i < savelistLeague.Count; i++)
                {
                    totalCount = savelistLeague[i].GetTotalIndexMsg();
                    if (totalCount != 0)
                        break;
                }
                // With one message the only index is 0, so once saveIndex is 0 the redraw loop
                // below could never finish; returning here prevents that.
                if (totalCount < 2)
                    return;
                int currentIndex = -1;
                // Redraws until the pick differs from the last one; e.g. with 3 messages and
                // saveIndex 1, only 0 or 2 is kept.
                do
                {
                    currentIndex = Random.Range(0, totalCount);
                }
                while (saveIndex == currentIndex);
                saveIndex = currentIndex;
                for (int i = 0; i < savelistLeague.Count; i++)
                {
                    // Every row fades to the same index so their messages change together.
                    savelistLeague[i].FadeObj(saveIndex);
                }
            }
        }

    }

    public void StartCreate()
    {
        if (!isFirst)
        {
            //TestGetListLeague truoc
            testGetListLeague();
            isFirst = true;
        }

        TestRank dataTest = GameData.Instance.DataTestRank;
        // Previous results are shown first only when no new tournament exists but a previous one
        // does.
        isPrevious = !dataTest.isHaveNewTour && dataTest.isHavePrevious;
        createScroll(isPrevious);

        ButtonPrevious.onClick.AddListener(ButtonPreviousClick);
        // The stopwatch is seeded from the rank data; its running time is later handed to the
        // popup.
        StopWatchObj.CurrentTime = GameData.Instance.DataTestRank.TimeCountDown;
        setTextButtonPrevious(isPrevious ? "SEE CURRENT" : "SEE PREVIOUS");
        TextTitle.text = isPrevious ? "PREVIOUS RESULTS" : "CURRENT RESULTS";
        // Starting on previous results shows the same state as a click to them.
        if (isPrevious)
        {
            // Starting on previous results matches the state a click to them produces.
            ButtonPrevious.GetComponent<Image>().sprite = IconButtonCurrent;
            ButtonPrevious.GetComponent<Image>().SetNativeSize();
            StopWatchObj.transform.parent.gameObject.SetActive(false);
            Description.gameObject.SetActive(true);
        }
    }

    void setTextButtonPrevious(string text)
    {
        ButtonPrevious.GetComponentInChildren<Text>().text = text;
    }

    void ButtonPreviousClick()
    {
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_tab_change, false);
        // The header is set to the opposite state, then isPrevious is flipped and the scroll
        // rebuilt for it.
        if (isPrevious)
        {
            ButtonPrevious.GetComponent<Image>().sprite = IconButtonPrevious;
            setTextButtonPrevious("SEE PREVIOUS");
            TextTitle.text = "CURRENT RESULTS";
            //Time
            StopWatchObj.transform.parent.gameObject.SetActive(true);
            Description.gameObject.SetActive(false);
        }
        else
        {
            Description.gameObject.SetActive(true);
            StopWatchObj.transform.parent.gameObject.SetActive(false);
            ButtonPrevious.GetComponent<Image>().sprite = IconButtonCurrent;
            setTextButtonPrevious("SEE CURRENT");
            TextTitle.text = "PREVIOUS RESULTS";
        }
        ButtonPrevious.GetComponent<Image>().SetNativeSize();
        isPrevious = !isPrevious;
        createScroll(isPrevious);
    }

    void testGetListLeague()
    {
        // Each league gets a current clone; a previous clone is added when Random.Range(0,100)
        // falls in 0..79, about 80% of leagues. The previous list can therefore be shorter, and
        // its indices need not match the current list.
        for (int i = 0; i < asset.ListLeague.Count; i++)
        {
            OneLeague one = asset.ListLeague[i].Clone(false);
            listLeagueCurrent.Add(one);
            if (Random.Range(0, 100) < 80)
            {
                one = asset.ListLeague[i].Clone(true);
                listLeaguePrevious.Add(one);
            }
        }
    }

    /// <summary>
    /// Tao scroll view
    /// </summary>
    void createScroll(bool previous)
    {
        // Stops the message timer before rows are destroyed, so fadeObjectMsg is not left running
        // against removed items.
        CancelInvoke("fadeObjectMsg");
        for (int i = 0; i < savelistLeague.Count; i++)
        {
            Destroy(savelistLeague[i].gameObject);
        }
        // savelistLeague is refilled by callBackCreateOneItem as the new rows are created.
        savelistLeague.Clear();
        TestRank dataTest = GameData.Instance.DataTestRank;
        int count = 0;
        if (!previous)
        {
            count = listLeagueCurrent.Count;
        }
        else
        {
            count = listLeaguePrevious.Count;
        }
        // Passes the row count and callBackCreateOneItem, which receives each created row with its
        // order.
        CreateScroll.CreateScrollViewVertival(count, PrefabOneItemLeader, Container, callBackCreateOneItem, 0, .1f);
        if (!previous)
        {
            // The fade starts immediately and repeats every 5 seconds, only for current results.
            InvokeRepeating("fadeObjectMsg", 0.0f, 5f);
        }
    }

    /// <summary>
    /// Callback cho moi 1 item
    /// </summary>
    void callBackCreateOneItem(GameObject obj, int order)
    {
        // order indexes whichever list isPrevious selects when the row is created.
        OneLeague one;
        if (isPrevious)
        {
            one = listLeaguePrevious[order];
        }
        else
        {
            one = listLeagueCurrent[order];
        }
        OneItemLeader itemLeader = obj.GetComponent<OneItemLeader>();
        itemLeader.SetUpLeague(one, isPrevious);
        // The closure captures this row's order, so each row opens the popup at its own index.
        obj.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            showPopUpLeader(order);
        });
        savelistLeague.Add(itemLeader);

    }

    void showPopUpLeader(int index)
    {
        //tb Popout leaderboard
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_popout, false);

        GameObject popup = OMManagerMain.Instance.ShowAPopOut(PrefabLeaderBoardPopOut, true);
        // The popup gets the whole displayed list, the tapped index and the stopwatch's current
        // time.
        popup.GetComponent<LeaderBoardPopOut>().SetUp(isPrevious ? listLeaguePrevious : listLeagueCurrent, index, isPrevious, StopWatchObj.CurrentTime);
    }

}
