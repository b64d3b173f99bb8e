/*
 * Holds the game's shared session state and saved player settings behind one lazily created
 * instance. The constructor restores each PlayerPrefs key it knows, or writes the in-memory
 * default back through the matching property setter when the key is absent. After that, those
 * setters write through to PlayerPrefs on every change. Mini-game play counts and high-score lists
 * are read from PlayerPrefs on first request and then served from dictionaries. Fake opponent
 * profiles are built from asset lists on OMManagerMain, and the static fields hold match
 * selections that are never saved.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class GameData
{
    /// <summary>
    /// Backing field for Instance; it stays null until the first read of Instance.
    /// </summary>
    private static GameData _instance;
    /// <summary>  /// Singleton access  /// </summary>  
    public static GameData Instance
    {
        // Creates the object on the first read and returns that same object afterwards. There is
        // no locking around the null check.
        get
        {
            if (_instance == null)
            {
                _instance = new GameData();
            }
            return _instance;
        }
    }

	/// <summary>
	/// Static fields like this one are shared by every caller and are never written to PlayerPrefs,
	/// so they reset on each launch.
	/// </summary>
	public static int IndexInListTopic;
    public static ChallengeType ChallengeType;
    public static int IndexLeagueChoiced;
    /// <summary>  /// Current State Game  /// </summary>  
    public EnumStateGame StateGame;
    /// <summary>  /// Auto random game each round  /// </summary>  
    public bool IsAutoRandomGameEachRound;
    /// <summary>  /// Check pause  /// </summary>  
    public static bool IsPaused;
    /// <summary>  /// Player Name  /// </summary>  
    public Dictionary<PlayerPosition, string> PlayerNames = new Dictionary<PlayerPosition, string>();
    /// <summary>
    /// Starting balances that live in memory only; nothing in this class saves or loads them.
    /// </summary>
    public int CurrentCoffee = 9000;
    public int CurrentDiamond = 9000;
    /// <summary>
    /// Current Number Power open
    /// </summary>
    private int numberPowerUnlock = 1;
    /// <summary>
    /// the time to reward freebies
    /// </summary>
    public int TimeToRewardFreebies = 20;
    /// <summary>
    /// is play music
    /// </summary>
    bool isPlayMusic = true;
    /// <summary>
    /// is play sound fx
    /// </summary>
    bool isPlaySoundFx = true;

    /// <summary>
    /// Memory-only counter, unlike the two timestamps below, which are saved as strings in
    /// PlayerPrefs.
    /// </summary>
    private int countPlayerViewAdsPopOutTopic;
    private long saveStartTimeWaitForNextAds;
    private long saveStartTimeToFreeBiesCoffee;

    /// <summary>
    /// <openTopic/betOrChallenge/prepareToGame>.
    /// </summary>
    private TutorialStep isTutorial;

    public int BetMoneyOnlineMode;

    public bool IsBetByGold = true;

    public ObjTempSaveMinigameToPlay MiniGameToPlay;

    /// <summary>
    /// The field starts at 18, but the constructor always overwrites it with a random value.
    /// </summary>
    public int Level = 18;

    public bool IsInGame;

    public bool IsHaveDeal;

    /// <summary>
    /// the count to select brain
    /// </summary>
    int countTimeClickButtonArrow;

    public OMOneUserData UserPlayerTop;
    public OMOneUserData UserPlayerBottom;

    public bool isUnlockLeaderBoardByLevel = false;

    public ServerMaintainData ServerMainTainDataTest;

    //new on boarding
    public int[] ListDailyRewards = new int[12];
    /// <summary>
    /// Cache of play counts keyed by mini-game id with "Count" appended, filled lazily by
    /// getCountToShowHowToPlay.
    /// </summary>
    Dictionary<string, int> countPlayEachMiniGame = new Dictionary<string, int>();
    /// <summary>
    /// Cache of high-score lists keyed by the raw mini-game id, filled lazily by
    /// GetListHighScoreByMiniGame.
    /// </summary>
    Dictionary<string, List<int>> listHighScoreMiniGame = new Dictionary<string, List<int>>();

    bool isPlayOfflineMode;
    bool isShowTitleSelectBrain = true;
    EnumStepOnBoarding onBoardingStep;

    /// <summary>
    /// Avatar index remembered by CreaterFakeData; -1 means none has been saved yet, so any index
    /// is accepted for the other player.
    /// </summary>
    public int saveIndexAvatarBottom = -1;

    public List<OneTopic> ListTopicTemp = new List<OneTopic>();
    public List<OneDataMetric> ListMetricsTemp = new List<OneDataMetric>();

    public TestRank DataTestRank = new TestRank();

    public int CurrentVersionApp = 1;

    public GameData()
    {
        UnityEngine.Debug.Log("GameData Created ===========================================");
        MiniGameToPlay = new ObjTempSaveMinigameToPlay();
        // For each persisted flag, an existing key wins. Otherwise the property setter stores the
        // field's default, so the key exists on later launches.
        if (PlayerPrefs.HasKey("IsPlayMusic"))
        {
            isPlayMusic = PlayerPrefs.GetInt("IsPlayMusic") == 1;
        }
        else
        {
           IsPlayMusic = isPlayMusic;
        }
        if (PlayerPrefs.HasKey("IsPlaySoundFx"))
        {
            isPlaySoundFx = PlayerPrefs.GetInt("IsPlaySoundFx") == 1;
        }
        else
        {
            IsPlaySoundFx = isPlaySoundFx;
        }
        // GetString returns an empty string when the key is missing, which is mapped to "0" before
        // parsing. A stored value that is not a valid long would make long.Parse throw here.
        var temp = PlayerPrefs.GetString("saveStartTimeWaitForNextAds");
        saveStartTimeWaitForNextAds = long.Parse(temp == string.Empty ? "0" : temp);
        temp = PlayerPrefs.GetString("saveStartTimeToFreeBiesCoffee");
        saveStartTimeToFreeBiesCoffee = long.Parse(temp == string.Empty ? "0" : temp);
        isTutorial = TutorialStep.END_STEP;
        StateGame = EnumStateGame.MENU_START;
        // PlayerNames starts empty, so Add cannot hit a duplicate key; a second Add of the same
        // position would throw.
        PlayerNames.Add(PlayerPosition.TOP, "Brain-2");
        PlayerNames.Add(PlayerPosition.BOTTOM, "Brain-1");
        // Unity's integer Random.Range excludes the upper bound, so Level becomes 5 to 9.
        Level = UnityEngine.Random.Range(5, 10);
        IsHaveDeal = true;
        if (PlayerPrefs.HasKey("isShowTitleSelectBrain"))
        {
            isShowTitleSelectBrain = PlayerPrefs.GetInt("isShowTitleSelectBrain") == 1;
        }
        else
        {
            IsShowTitleSelectBrain = isShowTitleSelectBrain;
        }
        if (PlayerPrefs.HasKey("countTimeClickButtonArrow"))
        {
            countTimeClickButtonArrow = PlayerPrefs.GetInt("countTimeClickButtonArrow");
        } else {
            // With no saved key this writes 0 through the setter, but that setter only saves
            // values of 3 or more, so the key stays absent.
            CountTimeClickButtonArrow = countTimeClickButtonArrow;
        }

        if (PlayerPrefs.HasKey("isUnlockLeaderBoardByLevel"))
        {
            isUnlockLeaderBoardByLevel = PlayerPrefs.GetInt("isUnlockLeaderBoardByLevel") == 1;
        } else {
            IsUnlockLeaderBoardByLevel = isUnlockLeaderBoardByLevel;
        }

        // With no saved step, onBoardingStep keeps the enum's default (the member whose value is
        // 0), which counts as still onboarding in IsOnboarding.
        if (PlayerPrefs.HasKey("onboardingStep"))
        {
            onBoardingStep = (EnumStepOnBoarding) PlayerPrefs.GetInt("onboardingStep");
        }

        if(PlayerPrefs.HasKey("isPlayOfflineMode"))
        {
            isPlayOfflineMode =PlayerPrefs.GetInt("isPlayOfflineMode") == 1;
        }
        LoadListDailyRewards();


        // Random maintenance figure between 1000 and 9999 inclusive.
        ServerMainTainDataTest = new ServerMaintainData(false, UnityEngine.Random.Range(1000, 10000));

        // data test
        DataTestRank.isHaveNewTour = UnityEngine.Random.Range(0, 100) < 50;
        DataTestRank.isHavePrevious = UnityEngine.Random.Range(0, 100) < 50;
        DataTestRank.TimeCountDown = 10000;
    }
    /// <summary>
    /// The game version
    /// </summary>
    public static string GameVersion = "1.1.4";
    /// <summary>
    /// The game identifier
    /// </summary>
    public static GameId GameId = GameId.GTCP;
    /// <summary>  /// Is offline mode  /// </summary>  
    public static bool IsOfflineMode = true;
    public static int IndexInListLeague = 0;
    /// <summary>  /// List selected power top  /// </summary>  
    public static List<Power.PowerID> SelectedPowerTop = new List<Power.PowerID>() { Power.PowerID.Pie, Power.PowerID.Pie };
    /// <summary>  /// List selected power bottom  /// </summary>  
    public static List<Power.PowerID> SelectedPowerBottom = new List<Power.PowerID>() { Power.PowerID.Revitalize, Power.PowerID.Mirror };
    /// <summary>  /// Player Type  /// </summary>  
    public static PlayerType PlayerType = PlayerType.OFFLINE_PLAYER;
    /// <summary>
    /// Check master client is ready
    /// </summary>
    public static bool IsMasterClient = true;
    public int NumberPowerUnlock
    {
        get
        {
            return numberPowerUnlock;
        }
        set
        {

            // The guard tests the current stored value, not the new one. Once the count has been
            // set above 4, every later assignment is ignored.
            if (numberPowerUnlock <= 4)
            {
                numberPowerUnlock = value;
            }
        }
    }
    /// <summary>
    /// count player click view ads pop out topic to reward freebies
    /// </summary>
    public int CountPlayerViewAdsPopOutTopic
    {
        get
        {
            return countPlayerViewAdsPopOutTopic;
        }
        set
        {
            countPlayerViewAdsPopOutTopic = value;
        }
    }

    public long SaveStartTimeWaitForNextAds
    {
        get
        {
            return saveStartTimeWaitForNextAds;
        }

        set
        {
            saveStartTimeWaitForNextAds = value;
            // Stored as a decimal string because PlayerPrefs has no long setter; the constructor
            // parses it back.
            PlayerPrefs.SetString("saveStartTimeWaitForNextAds", saveStartTimeWaitForNextAds + string.Empty);
        }
    }

    public long SaveStartTimeToFreeBiesCoffee
    {
        get
        {
            return saveStartTimeToFreeBiesCoffee;
        }

        set
        {
            saveStartTimeToFreeBiesCoffee = value;
            PlayerPrefs.SetString("saveStartTimeToFreeBiesCoffee", saveStartTimeToFreeBiesCoffee + string.Empty);
        }
    }

    public TutorialStep IsTutorial
    {
        get
        {
            return isTutorial;
        }

        set
        {
            isTutorial = value;
        }
    }
    /// <summary>
    /// Each of these toggles stores 1 for true and 0 for false, matching the "== 1" checks in the
    /// constructor.
    /// </summary>
    public bool IsPlayMusic
    {
        get
        {
            return isPlayMusic;
        }

        set
        {
            isPlayMusic = value;
            PlayerPrefs.SetInt("IsPlayMusic", value ? 1 : 0);
        }
    }
    public bool IsPlaySoundFx
    {
        get
        {
            return isPlaySoundFx;
        }

        set
        {
            isPlaySoundFx = value;
            PlayerPrefs.SetInt("IsPlaySoundFx", value ? 1 : 0);
        }
    }
    /// <summary>
    /// Only returns to the start menu and turns off auto-random rounds; saved settings and static
    /// fields are left as they are.
    /// </summary>
    public void Reset()
    {
        StateGame = EnumStateGame.MENU_START;
        IsAutoRandomGameEachRound = false;
    }

    /// <summary>
    /// Converts the hex to color32.
    /// </summary>
    /// <returns>The hex to color32.</returns>
    /// <param name="num">Number.</param>
    public Color32 HexToColor32(string num, byte alpha = 255)
    {
        // Parses the text as hex without a leading "#". For example, "FF8000" gives r=255, g=128,
        // b=0. A value wider than six digits loses its high bits to the masks.
        int rgb = int.Parse(num, System.Globalization.NumberStyles.HexNumber);
        byte r = (byte)((rgb >> 16) & 0xff);
        byte g = (byte)((rgb >> 8) & 0xff);
        byte b = (byte)((rgb >> 0) & 0xff);

        return new Color32(r, g, b, alpha);
    }

    /// <summary>
    /// Valid levels are 0 to 3; any other value throws an index-out-of-range exception. The four
    /// colors are rebuilt on every call.
    /// </summary>
    public Color32 GetColorBgIcon(int lv)
    {
        Color32[] arr = { HexToColor32("92d6b1"), HexToColor32("a7dbe5"),
            HexToColor32("fdcc73"), HexToColor32("d7a3e0")};
        return arr[lv];
    }

    /// <summary>
    /// Fills all 12 slots from keys "ListDailyRewards0" to "ListDailyRewards11". A missing key is
    /// written to PlayerPrefs as NOT_RECIVED, while the array slot keeps its default of 0.
    /// </summary>
    void LoadListDailyRewards()
    {
        for (var i = 0; i < ListDailyRewards.Length; i++)
        {
            if (PlayerPrefs.HasKey("ListDailyRewards" + i))
            {
                ListDailyRewards[i] = PlayerPrefs.GetInt("ListDailyRewards" + i);
            }
            else
            {
                PlayerPrefs.SetInt("ListDailyRewards" + i, (int) TypeDailyRewards.NOT_RECIVED);
            }
        }
    }

    /// <summary>
    /// Counts slots whose stored value is above zero and subtracts that from 12. For example, 3
    /// positive slots gives 9.
    /// </summary>
    public int GetCountDownDays()
    {
        int count = 0;
        for (var i = 0; i < ListDailyRewards.Length; i++)
        {
            if (ListDailyRewards[i] > 0) count++;
        }
        return 12 - count;
    }

    /// <summary>
    /// Goes through SetListDailyRewards so that both the array and PlayerPrefs are cleared.
    /// </summary>
    public void ResetListDailyReward()
    {
        for (var i = 0; i < ListDailyRewards.Length; i++)
        {
            SetListDailyRewards(i, TypeDailyRewards.NOT_RECIVED);
        }
    }

    /// <summary>
    /// index must be 0 to 11, or the array write throws before anything is saved.
    /// </summary>
    public void SetListDailyRewards(int index, TypeDailyRewards type)
    {
        int value = (int)type;
        ListDailyRewards[index] = value;
        PlayerPrefs.SetInt("ListDailyRewards" + index, value);
    }

    /// <summary>
    /// Returns the first slot still marked NOT_RECIVED, or -1 when every slot holds another value.
    /// </summary>
    public int GetDailyRewards()
    {
        for (var i = 0; i < ListDailyRewards.Length; i++)
        {
            if( ListDailyRewards[i]==((int) TypeDailyRewards.NOT_RECIVED))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Checks the dictionary cache first. On a miss it reads PlayerPrefs, or stores 0 when the key
    /// is missing, and then caches the result so later calls skip PlayerPrefs.
    /// </summary>
    int getCountToShowHowToPlay(string nameGameId)
    {
        int countPlayAdd = 0;
        var isContainsKey = countPlayEachMiniGame.ContainsKey(nameGameId);
        if (isContainsKey)
        {
            countPlayAdd = countPlayEachMiniGame[nameGameId];
        } else
        {
            if(!PlayerPrefs.HasKey(nameGameId))
            {
                PlayerPrefs.SetInt(nameGameId, countPlayAdd);
            } else
            {
                countPlayAdd = PlayerPrefs.GetInt(nameGameId);
            }
            countPlayEachMiniGame.Add(nameGameId, countPlayAdd);
        }
        return countPlayAdd;
    }

    public bool CheckCountToShowHowToPlay(string nameGameId)
    {
        // The "Count" suffix keeps this key apart from the high-score key, which uses the bare id.
        nameGameId += "Count";
        var countPlayAdd = getCountToShowHowToPlay(nameGameId);
        Debug.Log("CheckCountToShowHowToPlay = " + nameGameId + " - Count = " + countPlayAdd);
        // True for the first three plays (counts 0, 1 and 2), then false once CountPlayMiniGame
        // has run three times.
        return countPlayAdd < 3; 
    }

    public void CountPlayMiniGame(string nameGameId)
    {
        int countPlayAdd = 0;
        // Same suffix as CheckCountToShowHowToPlay, so both methods read and write the same
        // counter.
        nameGameId += "Count";
        countPlayAdd = getCountToShowHowToPlay(nameGameId);
        countPlayAdd += 1;
        // Updates the cache and PlayerPrefs together so that the next check sees the new count at
        // once.
        countPlayEachMiniGame[nameGameId] = countPlayAdd;
        PlayerPrefs.SetInt(nameGameId, countPlayAdd);
        Debug.Log("CountPlayMiniGame = " + nameGameId + " - Count = " + countPlayAdd);
    }

    /// <summary>
    /// Returns the cached list object itself, not a copy, so a caller that changes it also changes
    /// the cache. Saved lists use the format "a+b+...". With no key, eight zeros are saved and
    /// returned.
    /// </summary>
    public List<int> GetListHighScoreByMiniGame(string nameGameId)
    {
        List<int> listHighScore = new List<int>() { 0, 0, 0, 0, 0, 0, 0, 0 };
        var isContainsKey = listHighScoreMiniGame.ContainsKey(nameGameId);
        if (isContainsKey)
        {
            listHighScore = listHighScoreMiniGame[nameGameId];
        }
        else
        {
            if (!PlayerPrefs.HasKey(nameGameId))
            {
                PlayerPrefs.SetString(nameGameId, "0+0+0+0+0+0+0+0");
            }
            else
            {
                // A saved string replaces the default contents, so the list length follows the
                // number of '+'-separated parts. A non-numeric part makes int.Parse throw.
                listHighScore.Clear();
                var scoreString = PlayerPrefs.GetString(nameGameId);
                UnityEngine.Debug.Log(scoreString);
                string[] scoreFromLocalSplit = scoreString.Split('+');
                foreach (string eachScore in scoreFromLocalSplit)
                {
                    var photonScore = int.Parse(eachScore);
                    listHighScore.Add(photonScore);
                }
            }
            listHighScoreMiniGame.Add(nameGameId, listHighScore);
        }
        Debug.Log("GetListHighScoreByMiniGame = " + nameGameId + " - List Score = " + listHighScore + " count = " + listHighScore.Count);
        return listHighScore;
    }

    /// <summary>
    /// Only raises a score: with [5,0,0,0,0,0,0,0], index 0 and score 7, the saved string becomes
    /// "7+0+0+0+0+0+0+0", while a score of 4 changes nothing. indexHighScore must be within the
    /// list length.
    /// </summary>
    public void SaveHighScoreOfMiniGame(string nameGameId, int indexHighScore, int score)
    {
        List<int> listHighScore = GetListHighScoreByMiniGame(nameGameId);
        if(listHighScore[indexHighScore] < score) {
            listHighScore[indexHighScore] = score;
            listHighScoreMiniGame[nameGameId] = listHighScore;
            var scoreString = string.Empty;
            for(int i = 0; i < listHighScore.Count; i ++)
            {
                // Joins the parts with '+' and leaves none after the last entry, the format
                // GetListHighScoreByMiniGame splits on.
                scoreString += listHighScore[i] + (i < listHighScore.Count - 1 ? "+" : string.Empty);
            }

            PlayerPrefs.SetString(nameGameId, scoreString);
            Debug.Log("SaveHighScoreOfMiniGame = " + nameGameId + " - Score = " + score + " count = " + listHighScore.Count);
        }

    }

    public bool IsShowTitleSelectBrain
    {
        get
        {
            return isShowTitleSelectBrain;
        }
        set
        {
            isShowTitleSelectBrain = value;
            PlayerPrefs.SetInt("isShowTitleSelectBrain", value ? 1 : 0);
        }
    }

    /// <summary>
    /// Every value is kept in memory, but only a value of 3 or more is saved. Reaching 3 also
    /// switches IsShowTitleSelectBrain off for good.
    /// </summary>
    public int CountTimeClickButtonArrow
    {
        get
        {
            return countTimeClickButtonArrow;
        }
        set
        {
            countTimeClickButtonArrow = value;
            if(countTimeClickButtonArrow >= 3)
            {
                IsShowTitleSelectBrain = false;
                PlayerPrefs.SetInt("countTimeClickButtonArrow", value);
            }
        }
    }

    internal int GetPlayerLevel(PlayerPosition player)
    {
        // Returns 10 for either position.
        return 10;
    }

    public OMOneUserData CreaterFakeData(bool isSaveIndexAvatar = false, bool isRandomCurrentCharacterToTest = true)
    {
        OMOneUserData data;
        data = new OMOneUserData();
        int faceIndex;
        // When saving, any avatar index is picked and remembered. Otherwise the index is rolled
        // again until it differs from the remembered one, which keeps two fake players from
        // sharing an avatar.
        if (isSaveIndexAvatar)
        {
            faceIndex = UnityEngine.Random.Range(0, OMManagerMain.Instance.assetData.ListAvatarFake.Count);
            saveIndexAvatarBottom = faceIndex;
        } else
        {
            do
            {
                faceIndex = UnityEngine.Random.Range(0, OMManagerMain.Instance.assetData.ListAvatarFake.Count);
            } while (faceIndex == saveIndexAvatarBottom);
        }

        // The same index is used for the avatar, name and flag lists, so ListNameFake and
        // ListndexFlagFaked need at least as many entries as ListAvatarFake.
        data.Avatar = OMManagerMain.Instance.assetData.ListAvatarFake[faceIndex];
        data.Name = OMManagerMain.Instance.assetData.ListNameFake[faceIndex];
        data.IndexFlag = OMManagerMain.Instance.assetData.ListndexFlagFaked[faceIndex];
        if (isRandomCurrentCharacterToTest)
        {
            data.CurrentIndexCharacter = UnityEngine.Random.Range(0, OMManagerMain.Instance.assetData.ListCharacters.Count);
        } else
        {
            data.CurrentIndexCharacter = 0;
        }
        
        // Gives level 5 or 6, since the upper bound is excluded; isConnectFace comes out true
        // about half the time.
        data.Level = UnityEngine.Random.Range(5, 7);
        data.isConnectFace = UnityEngine.Random.Range(0, 100) < 50;
        return data;
    }

    /// <summary>
    /// Fixed first-match profile that uses the first character's sprite and level 1; nothing about
    /// it is random.
    /// </summary>
    public OMOneUserData CreaterFakeDataUseBottomOnBoarding()
    {
        OMOneUserData data = new OMOneUserData()
        {
            Avatar = OMManagerMain.Instance.assetData.ListCharacters[0].SpriteCharacter,
            Name = "Noob Brain",
            IndexFlag = 0,
            CurrentIndexCharacter = 0,
            Level = 1,
            isConnectFace = false
        };

        return data;
    }

    public bool IsUnlockLeaderBoardByLevel{
        set{
            isUnlockLeaderBoardByLevel = value;
            PlayerPrefs.SetInt("isUnlockLeaderBoardByLevel", value ? 1 : 0);
        }
        get{
            return isUnlockLeaderBoardByLevel;
        }
    }

    public bool IsOnboarding{
        get{
            // Compares the enum's numeric value with LENGTH, so every step declared before LENGTH
            // counts as onboarding.
            return (int)onBoardingStep < (int) EnumStepOnBoarding.LENGTH;
        }
    }

    public bool IsPlayOfflineMode{
        set{
            isPlayOfflineMode =value;
            PlayerPrefs.SetInt("isPlayOfflineMode", value?1:0);
        }
        get{
            return isPlayOfflineMode;
        }
    }

    public EnumStepOnBoarding OnBoardingStep{
        set{
            onBoardingStep = value;
            // Saved as the enum's integer value; the constructor casts it back when loading.
            PlayerPrefs.SetInt("onboardingStep", (int)value);
        }
        get{
            return onBoardingStep;
        }
    }

    public void SetOnboardingWithoutSendingToServer(EnumStepOnBoarding step){
    }
}
