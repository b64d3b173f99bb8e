/*
 * Holds game-wide configuration as a ScriptableObject asset: character, tip and trivia loaders,
 * power and topic packs, leagues, metrics, purchase entries, trophy sprites and
 * placeholder-opponent data. Character data is not stored here but read through assetChar.
 * SaveCurrentCharacter marks one character active and records its index on the bottom player's
 * data held by GameData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
[System.Serializable]
public class AssetData : ScriptableObject
{

    public LoadCharacter assetChar;
    public LoadTextTips assetTextTips;
    public LoadTextDoYouKnow assetTextDoYouKnow;
    public List<OnePowerPack> ListPowerPack;
    public List<OneTopic> ListTopicPack;
    public OneTopic TopicGameChess;
    public List<OneLeague> ListLeague;
    public List<OneDataMetric> ListMetrics;


    /// <summary>
    /// Reads straight through to assetChar's list, so a null assetChar makes every access throw.
    /// </summary>
    public List<OneDataCharacter> ListCharacters
    {
        get
        {
            return assetChar.ListCharacter;
        }
        set
        {

        }
    }

    public OneDataPurchase DataPurchaseSpecial = new OneDataPurchase();

    public List<OneDataPurchase> ListDataPurchaseGold = new List<OneDataPurchase>();

    public List<OneDataPurchase> ListDataPurchaseDiamond = new List<OneDataPurchase>();


    public List<Sprite> ListSpriteTrophyBrain = new List<Sprite>();
    public List<Sprite> ListSpriteTrophyCup = new List<Sprite>();


    /// <summary>
    /// Holds 15 entries, the same count as ListNameFake.
    /// </summary>
    public List<int> ListndexFlagFaked = new List<int>() { 14, 103, 42, 42, 42, 42, 42, 42, 42, 14, 103, 103, 42, 103, 42 };
    public List<Sprite> ListAvatarFake = new List<Sprite>();
    public List<string> ListNameFake = new List<string>() { "Ava Brook", "Leo Marsh", "Nina Vale", "Omar Reed", "Iris Dale", "Theo Lane", "Maya Frost", "Evan Stone", "Lara Quill", "Owen Pike", "Ruby Hart", "Felix Moor", "Zoe Crane", "Hugo Finch", "Ivy Woods"};
    public List<Power.PowerID> ListPowerIDForChessGame = new List<Power.PowerID>();

    /// <summary>
    /// NonSerialized, so Unity keeps neither this nor DifficultyVariables in the asset and both
    /// always start from these initializers.
    /// </summary>
    [System.NonSerialized]
    public int NumberCoffeebeanGeneral = 6;
    [System.NonSerialized]
    public List<float> DifficultyVariables = new List<float>()
    {
        1f, 1f, 1f, 1f,
        1.1f, 1.1f, 1.1f,
        1.2f, 1.2f, 1.2f,
        1.3f, 1.3f, 1.3f,
        1.4f, 1.4f, 1.4f,
        1.5f, 1.5f, 1.5f,
        1.6f, 1.6f, 1.6f,
        1.7f, 1.7f, 1.7f
    };

    /// <summary>
    /// Reads the entry, sets IsActive and writes it back, then does the same read-modify-assign
    /// with UserPlayerBottom, so the change holds even if these are value types; an index outside
    /// ListCharacters throws ArgumentOutOfRangeException.
    /// </summary>
    public void SaveCurrentCharacter(int currentIndex)
    {
        var obj = ListCharacters[currentIndex];
        obj.IsActive = true;
        ListCharacters[currentIndex] = obj;

        OMOneUserData user = GameData.Instance.UserPlayerBottom;
        user.CurrentIndexCharacter = currentIndex;
        GameData.Instance.UserPlayerBottom = user;
    }

}
