/// <summary>
/// Declares the game's enums. Most have implicit values counting up from 0 in declaration order, so
/// an enum field in a default struct reads as its first member. Unity's serializer saves enums as
/// ints, so reordering or inserting members changes the meaning of saved values. A few enums end in
/// a LENGTH or Length sentinel equal to the number of members before it. NumberAnswer alone uses
/// explicit values.
/// </summary>
public enum AlignTextIconEnum
{
    CENTER,
    LEFT,
    RIGHT
}

public enum AudioId
{
    GameBackground,
    TapPower,
    P1Correct,
    P2Correct
}

/// <summary>
/// OneBonusObject indexes its item list by this value: None, League and Metric are its three null
/// placeholders, WinCoffee is item 3 and FeverStartFilled the last; NA shows no item.
/// </summary>
public enum BonusType
{
    /// <summary>
    /// None is 0, so BonusType fields left unset in OneDataBonusCharacter read None.
    /// </summary>
    None,
    League,
    Metric,
    WinCoffee,
    WinDiamond,
    WinCoffeeRange,
    WinDiamondRange,
    WinDiamondChance,
    FeverSpeedUp,
    FeverStartFilled,
    NA
}

public enum ButtonType
{
    TEXT,
    IMAGE
}

public enum Category
{
    MIX,
    FLAG_FRENZY_A,
    CAPITAL_CHASE_A
}

public enum ChallengeType
{
    ATW,
    MATH,
    ROW,
    DTB,
    SEP
}

public enum ColorId
{
    /// <summary>
    /// Red is 0, so a default ColorShapeSimple or ColorVariable reads Red.
    /// </summary>
    Red,
    Blue,
    Green,
    Yellow,
    Black,
    Purple,
    Orange,
    Brown,
    Pink,
    Gray
}

public enum DTBTopic
{
    Fuse,
    Number,
    ColorShape,
    Code
}

public enum Direction
{
    UP,
    DOWN,
    LEFT,
    RIGHT
}

public enum DirectionMoveCol
{
    UP,
    DOWN
}

public enum EnumGameTip
{
    MESSAGE,
    QUESTION_MARK,
    RIBBON,
    CALENDAR,
    SPEAKER
}

public enum EnumIAP
{
    /// <summary>
    /// UNLOCK_FULL is 0, so a default OMDataIAP or OneDataCharacter holds it rather than NONE.
    /// </summary>
    UNLOCK_FULL,
    UNLOCK_TOPIC_2_NUMBER,
    UNLOCK_TOPIC_3_ANIMAL,
    UNLOCK_TOPIC_4_SHAPE,
    UNLOCK_BUDDY_1_CLOWN,
    UNLOCK_BUDDY_2_SHAOLIN,
    UNLOCK_BUDDY_3_GORILLA,
    UNLOCK_BUDDY_4_JAPAN,
    UNLOCK_BUDDY_5_BRUCE,
    UNLOCK_BUDDY_6_ALBERT,
    UNLOCK_BUDDY_7_MECHANIC,
    UNLOCK_BUDDY_8_PLUMBER,
    UNLOCK_BUDDY_9_BAKER,
    UNLOCK_BUDDY_10_WRESTLER,
    UNLOCK_BUDDY_11_ASTRONAUT,
    UNLOCK_BUDDY_12_FRANKIE,
    UNLOCK_BUDDY_13_SKELETON,
    UNLOCK_BUDDY_14_WERWOLF,
    UNLOCK_BUDDY_15_GHOST,
    UNLOCK_BUDDY_16_JANGSHI,
    UNLOCK_BUDDY_17_ELF,
    UNLOCK_BUDDY_18_DWARF,
    UNLOCK_BUDDY_19_DRUID,
    UNLOCK_BUDDY_20_PRIESTESS,
    UNLOCK_BUDDY_21_WRAITH,
    UNLOCK_BUDDY_22_TURKEY,
    UNLOCK_BUDDY_23_COW,
    UNLOCK_BUDDY_24_ELEPHANT,
    UNLOCK_BUDDY_25_LION,
    UNLOCK_BUDDY_26_TIGER,
    UNLOCK_BUDDY_27_VIKING,
    UNLOCK_BUDDY_28_KNIGHT,
    UNLOCK_BUDDY_29_JUGUAR,
    UNLOCK_BUDDY_30_SPARTAN,
    UNLOCK_BUDDY_31_CHINA,
    UNLOCK_BUDDY_32_INDONESIA,
    UNLOCK_BUDDY_33_GERMANY,
    UNLOCK_BUDDY_34_INDIA,
    UNLOCK_BUDDY_35_SPAN,
    UNLOCK_BUDDY_36_MONGOLIA,
    UNLOCK_BUDDY_37_SINGARPORE,
    UNLOCK_BUDDY_38_USA,
    UNLOCK_BUDDY_39_EGYPT,
    UNLOCK_BUDDY_40_LEONARDO,
    UNLOCK_BUDDY_41_ANDY,
    UNLOCK_BUDDY_42_PABLO,
    UNLOCK_BUDDY_43_VINCENT,
    UNLOCK_BUDDY_44_PAPUNYA,
    UNLOCK_BUDDY_45_ZEDUAN,
    UNLOCK_BUDDY_46_DONALD,
    UNLOCK_BUDDY_47_JORDAN,
    UNLOCK_BUDDY_48_ISSAC,
    UNLOCK_BUDDY_49_BEAN,
    UNLOCK_BUDDY_50_MARILYN,
    UNLOCK_BUDDY_51_STEVE,
    UNLOCK_BUDDY_52_JACKSON,
    UNLOCK_BUDDY_53_CHARLIE,
    UNLOCK_BUDDY_NOOB_FREE,
    UNLOCK_BUDDY_DRACULAR_FREE,
    UNLOCK_BUDDY_WIZARD_FREE,
    UNLOCK_BUDDY_SAMURAI_FREE,
    /// <summary>
    /// NONE is 61, after one full unlock, three topics, 53 numbered buddies and four free ones.
    /// </summary>
    NONE
}

public enum EnumStateGame
{
    MENU_START,
    MENU_PLAY_ONLINE,
    MENU_OFFLINE_MODE,
    MENU_SETTING,
    PLAYING_GAME,
    FINISH_GAME,
    QUIT_TO_MENU
}

public enum EnumStepOnBoarding
{
    ONBOARDING_START,
    ONBOARDING_SHOW_INTRO,
    ONBOARDING_PLAY_GAME,
    ONBOARDING_PROFILE,
    /// <summary>
    /// LENGTH is 4, the number of steps before it, so it can bound a loop over the steps.
    /// </summary>
    LENGTH
}

public enum EnumTopicID
{
    CHESS,
    AROUND_THE_WORLD,
    NUMED_BY_NUMBER,
    WILDLIFE_SAFARI,
    GET_IN_SHAPE,
    /// <summary>
    /// LENGTH is 5, one past GET_IN_SHAPE.
    /// </summary>
    LENGTH
}

public enum EnumTypeConnect
{
    DEVICE,
    GOOGLE,
    FACE
}

public enum EnumTypeError
{
    ERROR_GENERAL,
    AD_FAIL_TO_SHOW,
    NO_VIDEO_TO_SHOW,
    NO_INTERNET,
    NOTICE,
    RATE_US_PLEASE,
    LIKE_AND_FOLLOW,
    PURCHASE_WARNING,
    NEW_TOPIC,
    NEW_MINI_GAME,
    NEW_CHACRACTER,
    NEW_TOURNAMENT,
    NEW_CONTENT_UPDATE_NOW,
    SERVER_MAINTENANCE,
    MOBILE_PUSH_NOTIFICATION,
    MANY_OBITAN_CHARACTER,
    UPDATE_APP,
    PROFILE_CREATE,
    WAITING_LOADING,
    PURCHASE_ERROR
}

public enum FormatTimeCountDown
{
    NONE,
    DOT_HOUR_MINUTE_SECOND,
    DOT_MINUTE_SECOND_FreeBie,
    D_H_M_LeaderBoard,
    DAY_HR_MIN_PopOutNotice
}

public enum GWScrollType
{
    TypeA,
    TypeB,
    TypeC,
    TypeRandom
}

public enum GameId
{
    /// <summary>
    /// GameId fields sit in [Serializable] structs and are saved as ints, so new games belong at
    /// the end; BTH is 0 and RWF is 35.
    /// </summary>
    BTH,
    STB,
    GTF,
    GTCT,
    GTCP,
    GTCT2,
    AN,
    SN,
    MN,
    DTM,
    RWM,
    RWS,
    RWA,
    CTF,
    MTN,
    MTS,
    GTC,
    GWC,
    GWCB,
    GWA,
    SICA,
    SICB,
    SIMA,
    SIMB,
    SAAA,
    GDC,
    GOC,
    GTCS,
    SIAA,
    SIAB,
    SAAB,
    SAAD,
    SAMA,
    SACC,
    SASA,
    RWF
}

public enum GameStyle
{
    SPEED_FIGHT,
    SPEED_RACE,
    MEMORY_FIGHT,
    MEMORY_RACE
}

public enum IDLeague
{
    NOOB,
    AVERAGE,
    EXPERT,
    GURU,
    EMPEROR,
    COUNTRY,
    GLOBAL
}

public enum IDMetric
{
    KNOWLEDGE,
    MEMORY,
    PROBLEMSOLVING,
    VISUAL
}

public enum Level
{
    /// <summary>
    /// ALL is 0 and comes before the three difficulty levels, so a default Level field means ALL.
    /// </summary>
    ALL,
    EASY,
    NORMAL,
    HARD
}

public enum MathOperator
{
    /// <summary>
    /// MathCategoryVariable.C_EqnType holds a list of these, so one category can mix operators.
    /// </summary>
    ADDITION,
    SUBTRACTION,
    MULTIPLICATION,
    DIVISION
}

public enum MathTopic
{
    ADD_EMUP_1,
    ADD_AND_SUBTRACT,
    SUBTRACT_EM,
    MULTIPLY_EM,
    ADD_EMUP_2,
    EQUATION_ACE_1,
    EQUATION_ACE_2
}

public enum MiniGameID
{
    STN,
    BTH
}

public enum NumberAnswer
{
    /// <summary>
    /// Each value equals the number it names, so a cast to int gives 4, 6 or 9; casting 5 yields an
    /// unnamed value, not an error.
    /// </summary>
    FOUR = 4,
    SIX = 6,
    NINE = 9
}

public enum OpenGaChaFromWhere
{
    TAB_PAGE_SHOP,
    MENU_HOME,
    MENU_FINISH
}

public enum PackNameIdCharacter
{
    None,
    The_Professionals,
    Spooky_Halloween,
    Middle_of_the_Earth,
    Animal_Safari,
    Hall_of_Warriors,
    Amazing_World,
    Arty_Farty,
    Cool_Celebrities,
    /// <summary>
    /// Length is 9, counting None as well as the eight packs.
    /// </summary>
    Length
}

public enum PlayerColor
{
    SAME_BG,
    DIF_BG,
    SAME_LIGHTER,
    DIF_LIGHTER
}

public enum PlayerPosition
{
    TOP,
    BOTTOM,
    BOTH
}

public enum PlayerStatsPopOutTypButton
{
    EDIT,
    CLOSE,
    BACK,
    CHANGE_NAME,
    CHANGE_COUTRY,
    CHANGE_PICTURE,
    CANCEL,
    SAVE
}

/// <summary>
/// Each value is the index of its page in PlayerStatsPopOut.AllTab.
/// </summary>
public enum PlayerStatsPopOutTypeOfTab
{
    PLAYER_STATS,
    EDIT_PAGE,
    CHANGE_NAME_PAGE,
    CHANGE_COUNTRY_PAGE,
    CHANGE_PICTURE_PAGE
}

public enum PlayerType
{
    AI_BOT,
    RECORD_BOT,
    ONLINE_PLAYER,
    OFFLINE_PLAYER
}

/// <summary>
/// Indexes ROWTentacle.Sprites, one sprite per topic.
/// </summary>
public enum ROWTopic
{
    CHECK_MATH,
    CHECK_SHAPE,
    ANIMAL_QUIZ
}

public enum RPSId
{
    Paper,
    Rock,
    Scissors,
    RockOn,
    Salute
}

/// <summary>
/// Indexes ResultBehaviours.TextObjects; NONE, last, is never indexed.
/// </summary>
public enum ResultState
{
    CORRECT,
    INCORRECT,
    SLOW,
    TIMEUP,
    GAMEOVER,
    NONE
}

public enum SAMAEnumNumber
{
    MAX,
    MIN,
    PRIME
}

public enum SlotState
{
    Active,
    Correct,
    Inactive,
    Focus
}

/// <summary>
/// Indexes LoadSoundData.ListSoundData, whose clips are in name order.
/// </summary>
public enum SoundMenuId
{
    applause,
    brain_attach,
    brain_detach,
    brain_machine_hum,
    bubble_bubbling,
    bubble_pop,
    buddy_sound_happy_1,
    buddy_sound_happy_2,
    buddy_sound_happy_3,
    currency_coffee_diamond_fly_get,
    currency_coffee_diamond_fly_lost,
    daily_rewards_jackpot,
    daily_rewards_ring,
    gacha_character_reveal,
    gacha_curtain_open,
    gacha_power_reveal,
    general_btn_arrow,
    general_btn_change_screen,
    general_btn_close,
    general_btn_ok,
    general_btn_popout,
    general_btn_tab_change,
    level_up_tune,
    music_sunnyside,
    music_upbeat_fun,
    shop_buddy_reveal,
    timer_countdown,
    upon_play_lose_game,
    upon_play_opponent_connected,
    upon_play_win_game
}

public enum TutorialStep
{
    STEP_MAGIC_HAND,
    END_STEP
}

/// <summary>
/// Indexes the tab buttons and ContainerTab.AllContainer.
/// </summary>
public enum TypeButtonMenu
{
    HOME,
    LEADER,
    TOPIC,
    POWER
}

public enum TypeClick
{
    NONE,
    LEFT,
    RIGHT
}

/// <summary>
/// Saved as an int per day; a day above zero counts as received.
/// </summary>
public enum TypeDailyRewards
{
    NOT_RECIVED,
    RECIVED
}

public enum TypeForce
{
    NORMAL,
    UP,
    DOWN
}

public enum TypeMoney
{
    /// <summary>
    /// NONE is 0, so unset TypeToBuy or TypeBuy fields read NONE.
    /// </summary>
    NONE,
    GOLD,
    DIAMOND,
    MONEY
}

/// <summary>
/// A random test trophy takes one of the first three.
/// </summary>
public enum TypeOfTrophy
{
    YEAH,
    MONTH,
    PERSONAL,
    YEAR
}

public enum TypeOpenPopOutShopFromWhere
{
    MENU_POWER,
    MENU_HOME,
    OBITAN_CHARACTER_POPOUT
}

public enum TypeRankFinish
{
    ME_WIN,
    ME_LOSE,
    DRAW,
    ME_WIN_1ST
}

public enum TypeSetColor
{
    A
}

public enum TypeSkipHTP
{
    /// <summary>
    /// NO_SKIP is 0 and NotSkip is 3, so a check against one never matches the other.
    /// </summary>
    NO_SKIP,
    SKIP_BUTTON_CLICK,
    AUTO_SKIP,
    NotSkip
}

public enum TypeToShowPurchaseNotEnough
{
    NONE,
    NOT_ENOUGH_MONEY,
    NOT_ENOUGH_M_IN_LEAGUE
}

/// <summary>
/// Picked at random from 0 to 2; the value 2 names no bonus.
/// </summary>
public enum TypeWatchViewBonus
{
    DOUBLE_REWARD,
    POP_AND_WIN
}

public enum WinAPrizeTypeBubble
{
    COFFEE,
    DIAMOND,
    HALD_CHARACTER_PART1,
    HALD_CHARACTER_PART2,
    EMPTY
}
