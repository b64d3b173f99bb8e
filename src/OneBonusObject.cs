/*
 * Fills a character's bonus panel with a condition line naming a league or a metric, plus the one
 * reward item that matches the bonus reward type. In upon-play mode the condition line and icons
 * are hidden and only the reward item shows. The item list is built once, on first use, and
 * indexed by the integer value of BonusType.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class OneBonusObject : MonoBehaviour
{
    public Text TextObj;

    public AlignTextIcon LeagueObj;
    public AlignTextIcon MetricObj;

    public OneBonusItem WinCoffeeObj;
    public OneBonusItem WinDiamondObj;
    public OneBonusItem WinCoffeeRangerObj;
    public OneBonusItem WinDiamondRangerObj;
    public OneBonusItem WinDiamondChanceObj;
    public OneBonusItem FeverSpeedUpObj;
    public OneBonusItem FeverStartFilledObj;
    private List<OneBonusItem> saveListItem = new List<OneBonusItem>();
    private bool isFirst;
    private bool isShowUponPlay;
    public void StartOneBonusObject(BonusType TypeHaveBonus, OneDataBonusCharacter data, bool isShowUpon)
    {
        // None returns before anything is changed, so the panel keeps whatever it showed before.
        if (TypeHaveBonus == BonusType.None)
        {
            return;
        }
        isShowUponPlay = isShowUpon;
        saveAllItemObj();
        if(isShowUponPlay)
        {
            TextObj.gameObject.SetActive(false);
            LeagueObj.gameObject.SetActive(false);
            MetricObj.gameObject.SetActive(false);
            activeItem(data.BonusRewardType, data);
        }
        else
        {
            TextObj.gameObject.SetActive(true);
            
            // Types other than League and Metric leave TextObj's text and both icon rows as they
            // were.
            if (TypeHaveBonus == BonusType.League)
            {
                LeagueObj.gameObject.SetActive(true);
                MetricObj.gameObject.SetActive(false);
                // ConditionData names a league. Its enum value, cast to int, indexes ListLeague,
                // so the enum order and the list order must match.
                OneLeague data1 = OMManagerMain.Instance.assetData.ListLeague[(int)GetIDLeague(data.ConditionData)];
                TextObj.text = "Use " + data.NameCharacter + " to play in league";
                LeagueObj.Icon.sprite = data1.SpriteIcon;
                LeagueObj.SetText(data1.Name);
            }
            else if (TypeHaveBonus == BonusType.Metric)
            {
                MetricObj.gameObject.SetActive(true);
                LeagueObj.gameObject.SetActive(false);
                OneDataMetric data1 = OMManagerMain.Instance.assetData.ListMetrics[(int)GetIDMetric(data.ConditionData)];
                TextObj.text = "Use " + data.NameCharacter + " to play a minigame about";
                MetricObj.Icon.sprite = data1.SpriteIcon;
                MetricObj.SetText(data1.Name);
                MetricObj.TextA.color = data1.ColorIcon;
            }
            activeItem(data.BonusRewardType, data);
        }
    }
    private IDLeague GetIDLeague(string a)
    {
        // The string is upper-cased, then parsed as an enum member name; Enum.Parse throws if no
        // member matches.
        a = a.ToUpper();
        IDLeague b =  (IDLeague)System.Enum.Parse(typeof(IDLeague), a);
        return b;
    }
    private IDMetric GetIDMetric(string a)
    {
        a = a.ToUpper();
        IDMetric b =  (IDMetric)System.Enum.Parse(typeof(IDMetric), a);
        return b;
    }
    private void activeItem(BonusType databonusType, OneDataBonusCharacter data)
    {
        int bonusType = (int)databonusType;
        // Starts at 3 to skip the null placeholders. A reward type whose value is not in 3 to 9
        // leaves every item hidden.
        for (int i = 3; i < saveListItem.Count; i++)
        {
            if (i == bonusType)
            {
                saveListItem[i].gameObject.SetActive(true);
                saveListItem[i].StartOneBonusItem(isShowUponPlay, data);
            }
            else
            {
                saveListItem[i].gameObject.SetActive(false);
            }
        }

    }
    private void saveAllItemObj()
    {
        // isFirst becomes true once the list is filled, so the list is built only once.
        if (!isFirst)
        {
            isFirst = true;
            // Three nulls shift the reward items to positions 3 to 9, so each position equals the
            // BonusType value that activeItem compares it with.
            saveListItem.Add(null);
            saveListItem.Add(null);
            saveListItem.Add(null);
            saveListItem.Add(WinCoffeeObj);
            saveListItem.Add(WinDiamondObj);
            saveListItem.Add(WinCoffeeRangerObj);
            saveListItem.Add(WinDiamondRangerObj);
            saveListItem.Add(WinDiamondChanceObj);
            saveListItem.Add(FeverSpeedUpObj);
            saveListItem.Add(FeverStartFilledObj);
        }
    }
}
