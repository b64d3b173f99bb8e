/*
 * Shows one bonus reward line in either its normal or its upon-play layout, filling both layouts
 * with the same two values. The first value is always a percent. The second is a plain number for
 * WinDiamondChance and a percent otherwise, so RewardData 10 and RewardData2 3 read 10% and 3 for
 * that type.
 */
using UnityEngine;
using UnityEngine.UI;

public class OneBonusItem : MonoBehaviour
{
    public GameObject NormalObj;
    public Text NormalX;
    public Text NormalY;
    public GameObject UponPlayObj;
    public Text UponPlayX;
    public Text UponPlayY;
    private BonusType saveBonusType;
    public void StartOneBonusItem(bool isShowUponPlay, OneDataBonusCharacter data)
    {
        if (isShowUponPlay)
        {
            NormalObj.SetActive(false);
            UponPlayObj.SetActive(true);
        }
        else
        {
            NormalObj.SetActive(true);
            UponPlayObj.SetActive(false);
        }
        NormalX.text = data.RewardData + "%";
        UponPlayX.text = data.RewardData + "%";
        if (data.BonusRewardType == BonusType.WinDiamondChance)
        {
            NormalY.text = data.RewardData2 + string.Empty;
            UponPlayY.text = data.RewardData2 + string.Empty;
        }
        else
        {
            NormalY.text = data.RewardData2 + "%";
            UponPlayY.text = data.RewardData2 + "%";
        }
    }
}
