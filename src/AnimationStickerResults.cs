using UnityEngine;

public class AnimationStickerResults : MonoBehaviour
{
    public AnimationStickerWin AnimationWinObj;
    public AnimationStickerLose AnimationLoseObj;
    [System.NonSerialized]
    public bool isSpecial;
    [System.NonSerialized]
    public PlayerPosition Player;
    public CallBackEndAnimation CallBackEnd;
    private void Start()
    {
        // CallBackEnd is read when the lose animation ends, so it can be assigned after Start.
        AnimationLoseObj.CallBackEnd = () =>
        {
            if (CallBackEnd != null)
            {
                CallBackEnd();
            }
        };
    }
    /// <summary>
    /// Set Player and isSpecial before calling, since both are copied to the children here. First
    /// place shows win, a loss shows lose, and any other rank hides both.
    /// </summary>
    public void ShowWinLoseAnimation(TypeRankFinish Rank)
    {
        AnimationWinObj.Player = Player;
        AnimationLoseObj.Player = Player;
        AnimationLoseObj.IsSpecial = isSpecial;
        if (Rank == TypeRankFinish.ME_WIN_1ST)
        {
            AnimationWinObj.gameObject.SetActive(true);
            AnimationLoseObj.gameObject.SetActive(false);
        }
        else if (Rank == TypeRankFinish.ME_LOSE)
        {
            AnimationWinObj.gameObject.SetActive(false);
            AnimationLoseObj.gameObject.SetActive(true);
            AnimationLoseObj.StartEffect();
        }
        else
        {
            AnimationWinObj.gameObject.SetActive(false);
            AnimationLoseObj.gameObject.SetActive(false);
        }
    }

    public void HideWinLoseAnimation()
    {
        // Only the win sticker is hidden here.
        AnimationWinObj.gameObject.SetActive(false);
    }
}
