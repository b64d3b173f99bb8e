/*
 * Declares shop and profile records: products, a user profile, characters with their powers and
 * bonus, metrics, currency packs, game entries and power packs. Most are [Serializable] structs
 * that hold Unity Sprite, Color32 or GameObject references beside plain fields. Lists inside them
 * are shared between struct copies.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public struct OMDataIAP
{
    public EnumIAP ID;
    /// <summary>
    /// Price is text, while OneDataPurchase.MoneyToBuy is a float, so comparing the two needs
    /// parsing first.
    /// </summary>
    public string Price;
    /// <summary>
    /// Three product id strings sit side by side; nothing here picks which one applies.
    /// </summary>
    public string IDProduct;
    public string IDProductApple;
    public string IDProductGoogle;
    public bool BoughtIAP;
}

[Serializable]
public struct OMOneUserData
{
    public string Name;
    public int CurrentIndexCharacter;
    public int IndexFlag;
    public int Level;
    public bool isConnectFace;
    public Sprite Avatar;
}

public struct ObjectCurrentGame
{
    public Sprite Logo;
    public string NameGame;
}

public struct ObjectTeam
{
    public string Name;
    public string Team;
    public int NumberPlay;
    public int Score;
    public int CurrentIndex;
}

[Serializable]
public struct ObjectTempTrophy
{
    public int Order;
    public int IndexColor;
    public Sprite IconSprite;
}

[Serializable]
public struct OneDataBonusCharacter
{
    public string NameCharacter;
    public BonusType TypeHaveBonus;
    public string ConditionData;
    public BonusType BonusRewardType;
    public int RewardData;
    public int RewardData2;
}

[Serializable]
public struct OneDataCharacter
{
    public string Name;
    public int IndexInArray;
    public string TypeName;
    public PackNameIdCharacter PackNameId;
    public string Description;
    public string RangeRare;
    public bool IsRare;
    public TypeMoney TypeToBuy;
    public string WinSpeech;
    public string LoseSpeech;
    public Color32 ColorLevel;
    public Sprite SpriteCharacter;
    public int DiamondUnlock;
    public bool IsActive;
    public bool IsSelected;
    /// <summary>
    /// These are four separate lists; nothing here keeps their lengths equal.
    /// </summary>
    public List<Power.PowerID> ListIDPower;
    public List<bool> ListPowerActive;
    public List<int> ListMoneyToBuyPower;
    public List<TypeMoney> ListTypeOfToBuyPower;
    public bool IsUseForLocal;
    public bool isHaveBonus;
    public OneDataBonusCharacter DataBonus;
    public bool IsHaveAnimationSpecial;
    public int LevelUnlock;
    /// <summary>
    /// listDataPower and ListDataPower are distinct fields, so setting one leaves the other
    /// unchanged; Unity's serializer skips the private one.
    /// </summary>
    private List<Power.PowerInstance> listDataPower;
    public List<Power.PowerInstance> ListDataPower;
    /// <summary>
    /// IAP defaults to UNLOCK_FULL, the enum's 0, not NONE.
    /// </summary>
    public EnumIAP IAP;
}

[Serializable]
public struct OneDataMetric
{
    public IDMetric ID;
    public string Name;
    public int MoneyEarn;
    public Color32 ColorIcon;
    public Sprite SpriteIcon;
}

[Serializable]
public struct OneDataPurchase
{
    public string NamePurchase;
    public TypeMoney TypeBuy;
    public float MoneyToBuy;
    public int GoldRecieve;
    public int DiamondRecieve;
    public bool IsSpecial;
    public bool IsBestValue;
    public Sprite SpriteImage;
}

[Serializable]
public struct OneMiniGame
{
    public string Name;
    public bool IsActive;
    public GameId GameId;
    public string Description;
    public Sprite SpriteIcon;
    public int CoffeeToBuyGame;
    public TypeMoney TypeToBuy;
    public List<IDMetric> ListIdMetric;
    public GameObject PrefabHowToPlay;
}

[Serializable]
public struct OnePower
{
    public string Name;
    public string Id;
    /// <summary>
    /// Id is a string and Id_Correct a Power.PowerID; the two are set independently.
    /// </summary>
    public Power.PowerID Id_Correct;
    public int PowerLevel;
    public int PowerUnlockLevel;
    public int BuyCost;
    public float RechargeTime;
    public string Description;
    public int PowerType;
    public Sprite SpriteIcon;
    public float Duration;
}

[Serializable]
public struct OnePowerPack
{
    public string NamePack;
    public int BuyCostAllPower;
    public Sprite SpriteIconPack;
    public bool Unlocked;
    public bool IsOnlyShowBg;
    public Color32 ColorBackGround;
    /// <summary>
    /// OnePower is a struct, so changing a field of an entry means copying it out, editing it and
    /// writing it back into the list.
    /// </summary>
    public List<OnePower> ListDataPower;
}
