/*
 * Fills one leaderboard card for a league and then rotates its encouragement messages. SetUpLeague
 * picks the currency from the league (diamonds for EMPEROR, gold otherwise) and shows either a
 * finished-season tab or a live tab. In the finished tab, a player who did not win gets a text
 * that InvokeRepeating keeps swapping through fadeText. In the live tab, a ranked player who is
 * not first gets several messages at alpha 0, collected in listShowHide. Callers step through them
 * with GetTotalIndexMsg and FadeObj, and only one is visible at a time. SetUpLeague must set
 * saveLeague before getPecentileText runs, because the percentile uses that league's total rank
 * count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class OneItemLeader : MonoBehaviour
{
    public Image BgColor;
    public Image IconLeague;
    public Text TextNameLeague;
    public Text TextRank;
    public Text YouAreIn;

    public GameObject CurrentTab;
    public AlignTextIconText TextDiamond;
    public GameObject PreviousTab;
    public AlignTextIcon TextYourTotalWinning;
    public AlignTextIconText TextDiamondWin;
    public Text TextMainTain2;
    /// <summary>
    /// Indexed by slot: 0, 1 and 5 need a Text, 2 and 3 an AlignTextIconText, and 4 an
    /// AlignTextIcon with a child named Text2, so the array needs at least six entries. Slots 1 to
    /// 4 also need a CanvasGroup for SetAlphaObj.
    /// </summary>
    public GameObject[] ArrEncouragemenMsg;

    private AlignTextIconText textToNextRank;
    private AlignTextIconText textToNextPrize;
    private bool saveIsPrevious;
    /// <summary>
    /// Kept so getPecentileText can read its ToTalNumberRank.
    /// </summary>
    private OneLeague saveLeague;
    /// <summary>
    /// Flips on each fadeText call so the finished-season text alternates between its two wordings.
    /// </summary>
    private bool isBlink;
    /// <summary>
    /// Live-tab messages created at alpha 0; FadeObj and fadeObject reveal one entry of this list
    /// at a time.
    /// </summary>
    private List<GameObject> listShowHide = new List<GameObject>();
    /// <summary>
    /// The message currently faded in, so the next switch fades it out first; null before the first
    /// switch.
    /// </summary>
    private GameObject saveCurrent;

    void Start()
    {

    }

    void OnEnable()
    {
     
    }

    /// <summary>
    /// Fills the card for one league; isPrevious selects the finished-season tab instead of the
    /// live one, and each branch sets only the widgets it shows.
    /// </summary>
    public void SetUpLeague(OneLeague league, bool isPrevious)
    {
        Debug.Log("----------------------------------------");
        Debug.Log("League + " + league.Name);
        saveLeague = league;
        // The type is only used for TextYourTotalWinning's currency below.
        TypeMoney type = TypeMoney.GOLD;
        if (league.ID == IDLeague.EMPEROR)
        {
            type = TypeMoney.DIAMOND;
        }
        saveIsPrevious = isPrevious;
        TextNameLeague.text = league.Name;
        TextRank.text = "" + league.Rank;
        IconLeague.sprite = league.SpriteIcon;
        if (isPrevious)
        {
            CurrentTab.SetActive(false);
            PreviousTab.SetActive(true);
            TextYourTotalWinning.SetText("" + league.YourTotalWinning+ "", type);
            // Only rank 1 in a finished league shows a diamond prize; every other rank gets the
            // alternating consolation text.
            if(league.Rank == 1)
            {
                TextDiamondWin.gameObject.SetActive(true);
                TextDiamond.TextA.text = "You won";
                TextDiamondWin.SetText("" + league.DiamondWin);
                TextDiamondWin.TextB.color = OMManagerMain.Instance.ColorTextDiamond;
            }
            else
            {
                TextDiamondWin.gameObject.SetActive(false);
                TextMainTain2.text = "You did not win any prize ...";
                // The first swap happens after 3 s, and it repeats every 3 s after that.
                InvokeRepeating("fadeText", 3f, 3f);
            }         
        }
        else
        {
            CurrentTab.SetActive(true);
            PreviousTab.SetActive(false);
            // Hides every slot first, so the branch below alone decides which ones are visible.
            inactiveMsg();
            Debug.Log("league.PlayedThisLeague = " + league.PlayedThisLeague);
            // A player who has not qualified sees only slot 0 and no rank number.
            if (!league.PlayedThisLeague)
            {

                Text encourageMsg = ArrEncouragemenMsg[0].GetComponent<Text>();
                encourageMsg.gameObject.SetActive(true);
                if (league.ID == IDLeague.GLOBAL || league.ID == IDLeague.COUNTRY)
                {
                    encourageMsg.text = "Win one battle to qualify\nfor this leaderboard!";
                }
                else
                {
                    encourageMsg.text = "Win one battle in this league\nto qualify for this leaderboard!";
                }

                TextDiamond.TextA.text = "Stand to win";
                TextRank.gameObject.SetActive(false);
            }
            else
            {
                Debug.Log("league.Rank = " + league.Rank);
                if (league.Rank == 1)
                {
                    // The leader gets the fixed slot-5 message at full alpha, and it is not added
                    // to the rotation list.
                    Text encourageMsg = ArrEncouragemenMsg[5].GetComponent<Text>();
                    encourageMsg.gameObject.SetActive(true);
                    encourageMsg.text = "KING of the pack!\nWell done!";
                    TextDiamond.TextA.text = "Maintain & win";
                }
                else
                {               
                    Text encourageMsg = ArrEncouragemenMsg[1].GetComponent<Text>();                 
                    // A ranked player who is not first gets three or four messages, each activated
                    // at alpha 0 and queued for FadeObj to reveal.
                    SetAlphaObj(encourageMsg.gameObject);                 
                    encourageMsg.text = "You are in the \n<b>" + getPecentileText(league.Rank) + " percentile.</b>";
                    listShowHide.Add(encourageMsg.gameObject);
                    // Emperor uses the diamond icon and colour and a distance2 of 12; other
                    // leagues use gold. Both read the ToNextRankGold and ToNextPrizeGold amounts.
                    if (league.ID == IDLeague.EMPEROR)
                    {

                        AlignTextIconText diamondToNextRank = ArrEncouragemenMsg[2].GetComponent<AlignTextIconText>();
                        SetAlphaObj(diamondToNextRank.gameObject);
                        diamondToNextRank.distance2 = 12;
                        diamondToNextRank.Icon.sprite = OMManagerMain.Instance.IconDiamond;
                        diamondToNextRank.SetText("" + league.ToNextRankGold);
                        diamondToNextRank.TextB.color = OMManagerMain.Instance.ColorTextDiamond;
                        listShowHide.Add(diamondToNextRank.gameObject);

                        AlignTextIconText diamondToNextPrize = ArrEncouragemenMsg[3].GetComponent<AlignTextIconText>();
                        SetAlphaObj(diamondToNextPrize.gameObject);
                        diamondToNextPrize.distance2 = 12;
                        diamondToNextPrize.Icon.sprite = OMManagerMain.Instance.IconDiamond;
                        diamondToNextPrize.SetText("" + league.ToNextPrizeGold);
                        diamondToNextPrize.TextB.color = OMManagerMain.Instance.ColorTextDiamond;
                        listShowHide.Add(diamondToNextPrize.gameObject);

                    }
                    else
                    {
                        AlignTextIconText goldToNextRank = ArrEncouragemenMsg[2].GetComponent<AlignTextIconText>();
                        SetAlphaObj(goldToNextRank.gameObject);
                        goldToNextRank.Icon.sprite = OMManagerMain.Instance.IconGold;
                        goldToNextRank.SetText("" + league.ToNextRankGold);
                        goldToNextRank.TextB.color = OMManagerMain.Instance.ColorTextGold;
                        listShowHide.Add(goldToNextRank.gameObject);

                        AlignTextIconText goldToNextPrize = ArrEncouragemenMsg[3].GetComponent<AlignTextIconText>();
                        SetAlphaObj(goldToNextPrize.gameObject);
                        goldToNextPrize.Icon.sprite = OMManagerMain.Instance.IconGold;
                        goldToNextPrize.SetText("" + league.ToNextPrizeGold);
                        goldToNextPrize.TextB.color = OMManagerMain.Instance.ColorTextGold;
                        listShowHide.Add(goldToNextPrize.gameObject);
                    }                 

                    Debug.Log("isConnectFace = " + GameData.Instance.UserPlayerBottom.isConnectFace);
                    // Slot 4 joins the rotation only for Facebook-linked players, so each call
                    // adds three or four entries.
                    if (GameData.Instance.UserPlayerBottom.isConnectFace)
                    {
                        AlignTextIcon age = ArrEncouragemenMsg[4].GetComponent<AlignTextIcon>();
                        SetAlphaObj(age.gameObject);
                        age.SetText("Name Facebook");
                        listShowHide.Add(age.gameObject);

                        Text message = age.transform.Find("Text2").GetComponent<Text>();
                        // The int overload of Random.Range excludes its upper bound, so for rank 5
                        // this prints a number from 1 to 4.
                        message.text = "is " + Random.Range(1, league.Rank) + " spots ahead of you.";

                    }
                    // The rank is mapped to an index into ListOrderTopAtTrophy, which gives how
                    // many top places win.
                    int index = OMManagerMain.Instance.GetIndexLeague(league.Rank);
                    int topAt = OMManagerMain.ListOrderTopAtTrophy[index];
                    TextDiamond.TextA.text = "Top " + topAt + " win"; ;
                }

            }
            // Runs for every live-tab case after the branches above have set TextDiamond's label.
            TextDiamond.SetText("" + league.DiamondWin);
            TextDiamond.TextB.color = OMManagerMain.Instance.ColorTextDiamond;
        }
    }
    /// <summary>
    /// Activates a message but keeps it invisible until a fade raises its CanvasGroup alpha; if the
    /// object has no CanvasGroup, this throws.
    /// </summary>
    private void SetAlphaObj(GameObject obj)
    {
        obj.SetActive(true);
        obj.GetComponent<CanvasGroup>().alpha = 0;
    }
    /// <summary>
    /// Fades the text out, swaps the wording in the completion callback while it is hidden, then
    /// fades it back in. Because isBlink starts false, the first swap shows "try harder next
    /// time!".
    /// </summary>
    private void fadeText()
    {
        OMCommon.AlphaCanvasGroup(TextMainTain2.gameObject, 0f, 0.5f, 1).setOnComplete(() =>
        {
            if (isBlink)
            {            
                TextMainTain2.text = "You did not win any prize ...";
            }else
            {               
                TextMainTain2.text = "try harder next time!";
            }
            isBlink = !isBlink;
            OMCommon.AlphaCanvasGroup(TextMainTain2.gameObject, 1f, 0.5f, 1);
        });
    }
    /// <summary>
    /// Random rotation: needs at least two entries. It fades out the current entry, draws until it
    /// gets a different object, then fades that one in.
    /// </summary>
    private void fadeObject()
    {
        if(listShowHide.Count <= 1)
        {
            return;
        }
        if(saveCurrent != null)
        {
            OMCommon.AlphaCanvasGroup(saveCurrent, 0f, 0.5f, 1);
        }
        GameObject tempObj;
        do
        {
            tempObj = listShowHide[Random.Range(0, listShowHide.Count)];
        } while (tempObj == saveCurrent);
        
        saveCurrent = tempObj;
      
        OMCommon.AlphaCanvasGroup(saveCurrent, 1f, 0.5f, 1);
    }

    /// <summary>
    /// Shows the entry at indexMsg after fading out the current one. indexMsg must be below
    /// GetTotalIndexMsg(), or the list indexer throws; unlike fadeObject, one entry is enough.
    /// </summary>
    public void FadeObj(int indexMsg)
    {
        if(listShowHide.Count <  1)
        {
            return;
        }
        if (saveCurrent != null)
        {
            OMCommon.AlphaCanvasGroup(saveCurrent, 0f, 0.5f, 1);
        }
        GameObject tempObj = listShowHide[indexMsg];
        saveCurrent = tempObj;
        OMCommon.AlphaCanvasGroup(saveCurrent, 1f, 0.5f, 1);
    }

    /// <summary>
    /// Upper bound for FadeObj's index.
    /// </summary>
    public int GetTotalIndexMsg()
    {
        return listShowHide.Count;
    }

    private void inactiveMsg()
    {
        for (int i = 0; i < ArrEncouragemenMsg.Length; i++)
        {
            ArrEncouragemenMsg[i].gameObject.SetActive(false);
        }
    }

    string getPecentileText(int rank)
    {

        // Rank is divided by one percent of the field and floored. Rank 25 of 200 gives 25 / 2 =
        // 12.5, floored to 12, so 88 and "88th"; rank 1 of 1000 gives 0.1, floored to 0, so 100.
        int percentile = 100 - Mathf.FloorToInt(rank / (saveLeague.ToTalNumberRank / 100f));
        // 11, 12 and 13 end in 1 to 3 but take "th": rank 89 of 100 gives 11 and "11th", not
        // "11st".
        if (percentile == 11 || percentile == 12 || percentile == 13)
        {
            return percentile + "th";
        }
        // The last digit picks the suffix: 2 gives "2nd", 91 gives "91st" and 100 gives "100th".
        switch (percentile % 10)
        {
            case 1:
                return percentile + "st";
            case 2:
                return percentile + "nd";
            case 3:
                return percentile + "rd";
            default:
                return percentile + "th";
        }
    }
}
