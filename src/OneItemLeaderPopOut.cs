/*
 * Shows one player's row in a league leaderboard and opens that player's stats pop-out when the
 * avatar is pressed. SetUp fills rank, level, score and name, and colours the row by whether it is
 * the viewer's own and whether the user is Facebook-linked. SetUpSprite supplies the flag and
 * avatar separately. showProfile reads back what both stored, so both should run before the avatar
 * is pressed. CheckUpdate hides the row once its world position leaves a vertical band.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class OneItemLeaderPopOut : MonoBehaviour
{
    public Image AvatarImage;
    public Text NamePlayer;
    public Text NamePlayerFaceBook;
    public Text Order;
    public Text Level;
    public AlignTextIcon TextCoffee;
    public Image FlagImage;
    public Button ButtonAvatar;
    public GameObject PrefabPlayerStatsPopOut;
    public Image MaskAvatar;

    private bool IsMe;
    /// <summary>
    /// Level kept from SetUp for the profile pop-out.
    /// </summary>
    private int saveLevel;
    void Start()
    {
        AvatarImage.preserveAspect = true;
        // Registered once in Start, so refilling the row with SetUp does not add more listeners.
        ButtonAvatar.onClick.AddListener(() =>
        {
            showProfile();
        });
    }

    /// <summary>
    /// order is zero-based; coffee is the score, shown with the league's currency type (diamonds
    /// for EMPEROR, gold otherwise).
    /// </summary>
    public void SetUp(OMOneUserData user, int order, int coffee, IDLeague id, bool isMe)
    {
        IsMe = isMe;
        TypeMoney type = TypeMoney.GOLD;
        if (id == IDLeague.EMPEROR)
        {
            type = TypeMoney.DIAMOND;
        }
        // The player's own row gets a fixed highlight colour and shows its name in the Text that
        // matches whether it is Facebook-linked. Other players are coloured by whether they are Facebook-linked.
        if (isMe)
        {
            OMCommon.CheckName(user.Name, user.isConnectFace ? NamePlayerFaceBook : NamePlayer, 40, 35);
            NamePlayerFaceBook.gameObject.SetActive(user.isConnectFace);
            NamePlayer.gameObject.SetActive(!user.isConnectFace);
            GetComponent<Image>().enabled = true;
            GetComponent<Image>().color = Ulti.HexToColor32("DCE3CE", 255);
            MaskAvatar.color =  Ulti.HexToColor32("DCE3CE", 255);
        }       
        else
        {
            if (user.isConnectFace)
            {
                OMCommon.CheckName(user.Name, NamePlayerFaceBook, 40, 35);
                NamePlayerFaceBook.gameObject.SetActive(true);
                NamePlayer.gameObject.SetActive(false);
                GetComponent<Image>().enabled = true;
                GetComponent<Image>().color =  Ulti.HexToColor32("CFDFE2", 255);
                MaskAvatar.color = Ulti.HexToColor32("CFDFE2", 255);
            }else
            {
                OMCommon.CheckName(user.Name, NamePlayer, 40, 35);
                NamePlayerFaceBook.gameObject.SetActive(false);
                NamePlayer.gameObject.SetActive(true);
                // Plain rows turn off the background Image and tint only the avatar mask.
                GetComponent<Image>().enabled = false;
                MaskAvatar.color = OMManagerMain.Instance.ColorOffWhite;
            }
        }
        

        // Displayed one-based: order 0 shows 1.
        Order.text = "" + (order + 1);
        Level.text = ("LVL " + user.Level);
        TextCoffee.SetText("" + coffee, type);
        saveLevel = user.Level;
    }

    public void SetUpSprite(Sprite flag, Sprite avatar)
    {
        FlagImage.sprite = flag;
        AvatarImage.sprite = avatar;
    }

    private void showProfile()
    {
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_popout);
        GameObject newPlayerStart = Instantiate(PrefabPlayerStatsPopOut);
        // Passes the text of whichever name Text the row is showing.
        string shownName = NamePlayerFaceBook.gameObject.activeSelf ? NamePlayerFaceBook.text : NamePlayer.text;
        // AllowEdit(false) opens the profile read-only.
        newPlayerStart.GetComponent<PlayerStatsPopOut>().SetUpData(AvatarImage.sprite, FlagImage.sprite, shownName, saveLevel);
        newPlayerStart.GetComponent<PlayerStatsPopOut>().AllowEdit(false);
    }

    public void CheckUpdate()
    {
        Vector3 vect = transform.position;
        // Hidden when world y is above 14 or below -14; a y of exactly 14 or -14 stays visible.
        if (vect.y > 14 || vect.y < -14)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

}
