/*
 * Declares the plain data carriers for the games. Each Set struct holds the generated content of
 * one round. Each LogData struct wraps a list of per-challenge records. Smaller structs hold
 * tuning ranges, colours and shapes, taps and match data. Most Set structs end with a RowColumn
 * and a ShuffledList, so the grid size and the shuffled order of the options travel with the
 * round. Assigning a struct copies its fields, but any List inside is a reference and stays shared
 * between copies. A default instance has every List null. Only types marked [Serializable] can be
 * nested and saved by Unity's serializer.
 */
using System;
using System.Collections.Generic;

[Serializable]
public struct BTHLogData
{
    /// <summary>
    /// As in every LogData struct below, the list is null in a default instance, so it must be
    /// created before the first Add.
    /// </summary>
    public List<BTHChallengeData> Challenges;
}

[Serializable]
public struct CTFData
{
    /// <summary>
    /// One speed, zone and delay triple; CTFSet.SetValues keeps a list of these, and DTBDefuseData
    /// carries the same Speed and DefuseZone without Delay.
    /// </summary>
    public int Speed;
    public float DefuseZone;
    public float Delay;
}

[Serializable]
public struct CTFLogData
{
    public List<CTFChallengeData> Challenges;
}

[Serializable]
public struct CTFSet
{
    public List<CTFData> SetValues;
}

public struct ChallengeConfig
{
    /// <summary>
    /// ChallengeConfig has no [Serializable], so Unity will not save it as a nested field; a
    /// default value has Competitor set to AI_BOT, the enum's zero.
    /// </summary>
    public PlayerType Competitor;
}

public struct CheckMathData
{
    /// <summary>
    /// IsCorrect is stored rather than computed from Equation, so the two must be set together
    /// whenever a CheckMathData is built.
    /// </summary>
    public string Equation;
    public bool IsCorrect;
}

[Serializable]
public struct CodeBreakerVar
{
    public int NumberSlot;
}

[Serializable]
public struct ColorList
{
    public List<ColorId> ColorNames;
}

public struct ColorShapeCore
{
    /// <summary>
    /// Holds the Unity Color and Sprite directly with no ids or names, so unlike ColorShapeSimple
    /// it cannot be matched back to a ColorId or ShapeId.
    /// </summary>
    public UnityEngine.Color Color;
    public UnityEngine.Sprite Shape;
}

[Serializable]
public struct ColorShapeSimple
{
    /// <summary>
    /// Ids and display names only, with no Color or Sprite; GTCSSet, MTSSet and RWSSet store this
    /// form, and ColorShapeVariable carries the same fields plus the Color and Sprite.
    /// </summary>
    public ColorId ColorId;
    public string ColorName;
    public ShapeId ShapeId;
    public string ShapeName;
    public bool IsCorrect;
}

public struct ColorShapeVariable
{
    /// <summary>
    /// Not marked [Serializable]; DTBColorShapeData, also unmarked, keeps two lists of these.
    /// </summary>
    public ColorId ColorId;
    public string ColorName;
    public UnityEngine.Color Color;
    public ShapeId ShapeId;
    public string ShapeName;
    public UnityEngine.Sprite Shape;
    public bool IsCorrect;
}

[Serializable]
public struct ColorVariable
{
    public ColorId ColorId;
    public string Name;
    public UnityEngine.Color Color;
}

[Serializable]
public struct Country
{
    public string Pack;
    public string Name;
    public string Capital;
    public UnityEngine.Sprite FlagImage;
    public string Continent;
}

[Serializable]
public struct CountryLogData
{
    public List<CountryChallengeData> Challenges;
}

[Serializable]
public struct CountrySet
{
    /// <summary>
    /// Answers holds the option strings, RowColumn sizes the grid and ShuffledList orders the
    /// options on it, the same trio most Set structs here use.
    /// </summary>
    public string CountryName;
    public List<string> Answers;
    public float Time;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

public struct DTBColorShapeData
{
    public List<ColorShapeVariable> ColorShapeCodes;
    public List<ColorShapeVariable> ColorShapeValues;
}

[Serializable]
public struct DTBDefuseData
{
    public int Speed;
    public float DefuseZone;
}

public struct DTBNumberData
{
    /// <summary>
    /// Same codes-and-values pairing as DTBColorShapeData, with plain ints; nothing here keeps the
    /// two lists the same length.
    /// </summary>
    public List<int> Codes;
    public List<int> Values;
}

public struct EndQuestionData
{
    public int PlayerId;
    public PlayerPosition PlayerPosition;
    public int QuestionIndex;
    public float TimeTake;
}

[Serializable]
public struct FeverUnit
{
    public GameId GameId;
    public int Percent;
}

[Serializable]
public struct GDCLogData
{
    public List<GDCChallengeData> Challenges;
}

public struct GDCSet
{
    /// <summary>
    /// Unlike most Set structs here, GDCSet has no [Serializable], and CorrectMovePath holds
    /// UnityEngine.Vector2 points.
    /// </summary>
    public int NumerRow;
    public int StartRow;
    public List<int> Branchs;
    public List<UnityEngine.Vector2> CorrectMovePath;
    /// <summary>
    /// Both indexes are 0 in a default instance, so an unfilled set points both at the first entry.
    /// </summary>
    public int CorrectIndex;
    public int DuplicateIndex;
    public float Time;
    public List<string> CountryNames;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct GOCLogData
{
    public List<GOCChallengeData> Challenges;
}

public struct GOCSet
{
    /// <summary>
    /// Directions and Buttons share the Direction type; like GDCSet, this struct is not marked
    /// [Serializable].
    /// </summary>
    public List<Cell> Cells;
    public List<Direction> Directions;
    public List<Direction> Buttons;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct GTCLogData
{
    public List<GTCChallengeData> Challenges;
}

[Serializable]
public struct GTCSLogData
{
    public List<GTCSChallengeData> Challenges;
}

[Serializable]
public struct GTCSSet
{
    /// <summary>
    /// Both lists use ColorShapeSimple, which is [Serializable], so the set can be saved; MTSSet
    /// has the same layout with ColorShapeValues in place of ColorShapeOptions.
    /// </summary>
    public List<ColorShapeSimple> ColorShapeCodes;
    public List<ColorShapeSimple> ColorShapeOptions;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct GTCSet
{
    /// <summary>
    /// Field for field the same as MTNSet, so code that fills one can fill the other.
    /// </summary>
    public List<int> Codes;
    public List<int> Options;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct GWALogData
{
    public List<GWAChallengeData> Challenges;
}

[Serializable]
public struct GWASet
{
    /// <summary>
    /// GWASet and GWCBSet match field for field, except that GWCBSet has no GWConfigVar.
    /// </summary>
    public string Hint;
    public string CompleteString;
    public List<string> CellValues;
    public float Time;
    public GWConfigVar GWConfigVar;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct GWCBLogData
{
    public List<GWCBChallengeData> Challenges;
}

[Serializable]
public struct GWCBSet
{
    public string Hint;
    public string CompleteString;
    public List<string> CellValues;
    public float Time;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct GWCLogData
{
    public List<GWCChallengeData> Challenges;
}

[Serializable]
public struct GWCSet
{
    /// <summary>
    /// GWCSet replaces Hint and CompleteString with a CountryName but keeps GWConfigVar.
    /// </summary>
    public string CountryName;
    public List<string> CellValues;
    public float Time;
    public GWConfigVar GWConfigVar;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct GeneralVariable
{
    [UnityEngine.Tooltip("")]
    public float G_Timer;
    public int G_BtnCount1;
    public int G_BtnCount2;
    /// <summary>
    /// RangeInt does not check that Min is at most Max; for example Min 5 with Max 3 is stored as
    /// is.
    /// </summary>
    public RangeInt G_QuesCount;
    public float G_FlashTime;
    public float ChangeTime;
    public int G_CharacterLimit;
    public int gvar_code_guess_slots;
    public int gvar_code_guess_btn_count;
}

[Serializable]
public struct JsonDataTopic
{
    /// <summary>
    /// A default entry reads CHESS with IsActive false.
    /// </summary>
    public EnumTopicID TopicID;
    public bool IsActive;
}

public struct LogPower
{
    public Power.PowerID Id;
    public float TimeFromStart;
}

[Serializable]
public struct LogQuestion
{
    public int QuestionIndex;
    /// <summary>
    /// The list keeps taps in the order they were added and is null until created.
    /// </summary>
    public List<UserResponse> UserResponses;
}

[Serializable]
public struct MTNLogData
{
    public List<MTNChallengeData> Challenges;
}

[Serializable]
public struct MTNSet
{
    public List<int> Codes;
    public List<int> Options;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct MTSLogData
{
    public List<MTSChallengeData> Challenges;
}

[Serializable]
public struct MTSSet
{
    public List<ColorShapeSimple> ColorShapeCodes;
    public List<ColorShapeSimple> ColorShapeValues;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct Match
{
    public string Id;
    public GameId GameId;
    /// <summary>
    /// DataPool is typed object, so any round data fits but a reader must cast it back; Unity's
    /// built-in serializer writes neither this field nor the Dictionary below.
    /// </summary>
    public object DataPool;
    /// <summary>
    /// Keyed by string with one ChallengeData per key; Add throws on a key already present, while
    /// the indexer overwrites it.
    /// </summary>
    public Dictionary<string, ChallengeData> UsersLogActions;
}

[Serializable]
public struct MathCategoryVariable
{
    public RangeInt C_NumRange;
    public List<MathOperator> C_EqnType;
    public RangeInt C_SegCount;
}

public struct MathDataProduct
{
    /// <summary>
    /// Row and Column are two plain ints rather than a RowColumn; ConfusingEquations sits beside
    /// the single Equation.
    /// </summary>
    public int Row;
    public int Column;
    public MathEquation Equation;
    public List<MathEquation> ConfusingEquations;
}

[Serializable]
public struct MathLogData
{
    public List<MathChallengeData> Challenges;
}

[Serializable]
public struct MathSet
{
    /// <summary>
    /// CorrectAnswer is a separate int; nothing here checks that Answers contains it.
    /// </summary>
    public int CorrectAnswer;
    public List<string> FlashTexts;
    public List<int> FlashTextSlots;
    public List<int> Answers;
    public float Time;
    public float FlashTime;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

public struct MathVariable
{
    public GeneralVariable GeneralVariable;
    public MathCategoryVariable MathCategoryVariable;
}

[Serializable]
public struct PendingMatch
{
    /// <summary>
    /// GameId here is a string, whereas Match.GameId is the GameId enum; turning one into the other
    /// needs Enum.Parse or similar, which throws on an unknown name.
    /// </summary>
    public string UserId;
    public string GameId;
    public string MatchId;
}

/// <summary>
/// QuestionSet holds the three real hands in play order; Buttons adds the fake hands, shuffled.
/// </summary>
[Serializable]
public struct RPSSet
{
    public List<RPSId> QuestionSet;
    public List<RPSId> Buttons;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct RPSSetValue
{
    /// <summary>
    /// Same as RPSSet but with RPS values in place of RPSId and without ShuffledList.
    /// </summary>
    public List<RPS> QuestionSet;
    public List<RPS> Buttons;
    public RowColumn RowColumn;
}

[Serializable]
public struct RWALogData
{
    public List<RWAChallengeData> Challenges;
}

[Serializable]
public struct RWASet
{
    /// <summary>
    /// RWASet, RWFSet, RWMSet and RWSSet each wrap one list of items that carry their own IsCorrect
    /// flag.
    /// </summary>
    public List<RWASubSet> SetValues;
}

[Serializable]
public struct RWASubSet
{
    public bool IsCorrect;
    public string Question1;
    public string Question2;
}

[Serializable]
public struct RWFLogData
{
    public List<RWFChallengeData> Challenges;
}

[Serializable]
public struct RWFSet
{
    public List<RWFSubSet> SetValues;
}

[Serializable]
public struct RWFSubSet
{
    public bool IsCorrect;
    public string CountryName;
    public string FlagName;
}

[Serializable]
public struct RWMLogData
{
    public List<RWMChallengeData> Challenges;
}

[Serializable]
public struct RWMSet
{
    public List<CheckMathData> SetValues;
}

[Serializable]
public struct RWSLogData
{
    public List<RWSChallengeData> Challenges;
}

[Serializable]
public struct RWSSet
{
    public List<ColorShapeSimple> SetValues;
}

[Serializable]
public struct RangeInt
{
    public int Min;
    public int Max;
}

[Serializable]
public struct SAAALogData
{
    public List<SAAAChallengeData> Challenges;
}

[Serializable]
public struct SAAASet
{
    /// <summary>
    /// Each SubSets entry has its own options, grid and shuffle, while AnimalType is shared by all
    /// of them.
    /// </summary>
    public List<SAAASubSet> SubSets;
    public string AnimalType;
}

/// <summary>
/// Options[0] is the right answer; ShuffledList places the options on the grid.
/// </summary>
[Serializable]
public struct SAAASubSet
{
    public List<string> Options;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct SAABLogData
{
    public List<SAABChallengeData> Challenges;
}

[Serializable]
public struct SAABSet
{
    public List<SAABSubSet> SubSets;
    public int AnimalCountLegs;
}

[Serializable]
public struct SAABSubSet
{
    /// <summary>
    /// SAABSubSet and SAADSubSet have the same layout; the correct name is stored apart from
    /// Options.
    /// </summary>
    public List<string> Options;
    public string NameAnimalCorrect;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct SAACSet
{
}

[Serializable]
public struct SAADLogData
{
    public List<SAADChallengeData> Challenges;
}

[Serializable]
public struct SAADSet
{
    public List<SAADSubSet> SubSets;
}

[Serializable]
public struct SAADSubSet
{
    public List<string> Options;
    public string NameAnimalCorrect;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct SACCLogData
{
    public List<SACCChallengeData> Challenges;
}

[Serializable]
public struct SACCSet
{
    public List<SACCSubSet> SubSets;
    public string NameContinent;
}

/// <summary>
/// IsAnswerCorrect is parallel to Options.
/// </summary>
[Serializable]
public struct SACCSubSet
{
    public List<string> Options;
    public List<bool> IsAnswerCorrect;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct SAMALogData
{
    public List<SAMAChallengeData> Challenges;
}

[Serializable]
public struct SAMASet
{
    public string Question;
    public List<SAMASubSet> SubSets;
}

/// <summary>
/// ListAnswers is parallel to Options.
/// </summary>
[Serializable]
public struct SAMASubSet
{
    public List<int> Options;
    public List<bool> ListAnswers;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct SAMBSet
{
}

[Serializable]
public struct SASALogData
{
    public List<SASAChallengeData> Challenges;
}

[Serializable]
public struct SASASet
{
    public List<SASASubSet> SubSets;
    public string NameOfShape;
    public string ColorOfShape;
}

/// <summary>
/// IsCorrects is parallel to Options.
/// </summary>
[Serializable]
public struct SASASubSet
{
    public List<ColorShapeCore> Options;
    public List<bool> IsCorrects;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct SIAALogData
{
    public List<SIAAChallengeData> Challenges;
}

/// <summary>
/// NameAnimals and AnswerTypeCorrects are parallel, one per queued animal; TypeAnimals are the buttons.
/// </summary>
[Serializable]
public struct SIAASet
{
    public List<string> NameAnimals;
    public List<string> TypeAnimals;
    public List<string> AnswerTypeCorrects;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct SIABLogData
{
    public List<SIABChallengeData> Challenges;
}

/// <summary>
/// NameAnimals and AnswerLegCountCorrects are parallel, one per queued animal; LegCountAnimals are the buttons.
/// </summary>
[Serializable]
public struct SIABSet
{
    public List<string> NameAnimals;
    public List<int> LegCountAnimals;
    public List<int> AnswerLegCountCorrects;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct SICALogData
{
    public List<SICAChallengeData> Challenges;
}

[Serializable]
public struct SICASet
{
    /// <summary>
    /// Continents and Countries are separate lists; nothing here records which country goes with
    /// which continent.
    /// </summary>
    public List<string> Continents;
    public List<string> Countries;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct SICBLogData
{
    public List<SICBChallengeData> Challenges;
}

/// <summary>
/// IsCountry is parallel to QueueCountries.
/// </summary>
[Serializable]
public struct SICBSet
{
    public List<string> Options;
    public List<string> QueueCountries;
    public List<bool> IsCountry;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct SIMALogData
{
    public List<SIMAChallengeData> Challenges;
}

[Serializable]
public struct SIMASet
{
    public List<int> Values;
    public List<bool> IsEvenNumber;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct SIMBLogData
{
    public List<SIMBChallengeData> Challenges;
}

[Serializable]
public struct SIMBSet
{
    public List<int> Values;
    /// <summary>
    /// NumberAverage is an int, so a fractional mean such as 4.5 cannot be stored here.
    /// </summary>
    public List<bool> IsLessThan;
    public int NumberAverage;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct STBLogData
{
    public List<STBChallengeData> Challenges;
}

[Serializable]
public struct STBSet
{
    public List<int> Values;
    /// <summary>
    /// SortedValue keeps the sorted order beside Values; STNSetValue below has the same fields
    /// without ShuffledList.
    /// </summary>
    public List<int> SortedValue;
    public RowColumn RowColumn;
    public List<int> ShuffledList;
}

[Serializable]
public struct STNSetValue
{
    public List<int> Values;
    public List<int> SortedValue;
    public RowColumn RowColumn;
}

[Serializable]
public struct TestRank
{
    public bool isHaveNewTour;
    public bool isHavePrevious;
    public int TimeCountDown;
}

[Serializable]
public struct User
{
}

/// <summary>
/// One tap: the button index and the seconds since the question started.
/// </summary>
[Serializable]
public struct UserResponse
{
    public int ButtonIndex;
    public float TimeFromStart;
}
