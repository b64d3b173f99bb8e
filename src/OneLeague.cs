using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public struct OneLeague
{
    public string Name;
    public IDLeague ID;
    public string Description;
    public int MoneyToBuy;
    public TypeMoney typeMoney;
    public Sprite SpriteIcon;
    public Sprite SpriteBgForSelectLeague;//Sprite trang trí phần giải thương cho chọn Leaque
    public Sprite SpriteBackgroundForPopOut;
    public int Rank;//Xếp hạng hiện tại
    public int ToNextRankGold;//Số Gold để next Rank
    public int ToNextPrizeGold;
    public int DiamondWin;
    public int YourTotalWinning;//Tổng giải thương.Đúng ra là Số điểm số cả lịch sử mình đạt dược.
    public bool isWin;
    public bool PlayedThisLeague;
    public List<GameId> ListGameId;
    public int NumberBeanFly;

    public int ToTalNumberRank;
    /// <summary>
    /// Copies the descriptive fields and fills the ranking and prize fields with random values.
    /// Rank is 1–99. The gold fields are multiples of 10 from 10–190. DiamondWin is 10–90 and
    /// YourTotalWinning is 100–190.
    /// </summary>
    public OneLeague Clone(bool previous)
    {
        var object_ = new OneLeague();
        object_.ID = this.ID;
        object_.Name = this.Name;
        object_.Description = this.Description;
        object_.MoneyToBuy = this.MoneyToBuy;
        object_.typeMoney = this.typeMoney;
        object_.SpriteIcon = this.SpriteIcon;
        object_.SpriteBgForSelectLeague = this.SpriteBgForSelectLeague;
        object_.SpriteBackgroundForPopOut = this.SpriteBackgroundForPopOut;
        object_.Rank = UnityEngine.Random.Range(1, 100);
        object_.ToNextRankGold = UnityEngine.Random.Range(1, 20) * 10;
        object_.ToNextPrizeGold = UnityEngine.Random.Range(1, 20) * 10;

        object_.DiamondWin = UnityEngine.Random.Range(1, 10) * 10;
        object_.YourTotalWinning = UnityEngine.Random.Range(10, 20) * 10;
        // Not below Rank. Because the max is exclusive, a Rank of 89 or more gives back Rank
        // itself.
        object_.ToTalNumberRank = UnityEngine.Random.Range(object_.Rank, 89);
        object_.isWin = previous;
        // At player level 5 this is always false. Otherwise it is a 50% chance.
        bool playedLeague = ( GameData.Instance.UserPlayerBottom.Level == 5 ) ? false : ( UnityEngine.Random.Range(0, 100) < 50 );
        object_.PlayedThisLeague = playedLeague;
        return object_;
    }
}
/// <summary>
/// Thông tin trophy
/// </summary>
[Serializable]
public struct OneDataTrophy
{
    public int IndexSprite;//Sprite hình ảnh được hiển thị trof ô trophy
    public int OrderTop;//Lưu vị trí xếp hạng (1-->99)
    public int Rank;//Xếp hạng tốp (1st-->63rd)
    public int QuantityWined;//Số lượng tiền thưởng nhận được
    public int IndexLeague;//Ở LeaQue nào
    public TypeOfTrophy TypeTrophy;//Loại trophy
    public int Year;
    public int Month;
    /// <summary>
    /// Fills a trophy with random values. The sprite index comes from OrderTop and is then used to
    /// look up Rank, so the two stay consistent.
    /// </summary>
    public OneDataTrophy GetDataTest()
    {
        var tmp = new OneDataTrophy();
        tmp.IndexLeague = UnityEngine.Random.Range(0, 7);
        tmp.Month = UnityEngine.Random.Range(1, 13);
        tmp.Year = UnityEngine.Random.Range(2013, 2017);
        tmp.OrderTop = UnityEngine.Random.Range(1, 100);
        var indexSprite = OMManagerMain.Instance.GetIndexLeague(tmp.OrderTop);
        tmp.IndexSprite = indexSprite;
        tmp.Rank = OMManagerMain.ListOrderTopAtTrophy[indexSprite];
        tmp.QuantityWined = UnityEngine.Random.Range(1, 1000);
        // Picks one of the first three enum values (0–2).
        tmp.TypeTrophy = (TypeOfTrophy)UnityEngine.Random.Range(0, 3);
        return tmp;
    }
}

/// <summary>
/// Data để giữ tạm thời thông tin từ File Logic game-json_ _server Data Return từ server.
/// </summary>
public struct ServerMaintainData
{
    public bool IsExistServerMaintain;
    public int ComeBackInTime;
    public ServerMaintainData(bool isExist, int time)
    {
        this.IsExistServerMaintain = isExist;
        this.ComeBackInTime = time;
    }
}
