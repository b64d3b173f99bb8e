/*
 * Hosts the tutorial for the current mini game. ScaleTextTittle creates that game's tutorial
 * prefab under this object on first use, then moves and shrinks the title. It then either plays
 * the tutorial or resets it to its still state. ResetAllHowToPlay acts only once the tutorial
 * object exists.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HowToPlayGenaral : MonoBehaviour
{
    public PlayerPosition PlayerPos;
    public Text TextTitle;
    private GameObject HowToPlayObj;
    void createHowToPlayObj(GameObject prefab, TypeSkipHTP typeSkip)
    {
        GameObject HowToPlayControll = GameObject.Instantiate(prefab);
        HowToPlayControll.transform.SetParent(this.gameObject.transform);
        // For PlayerPosition.BOTTOM, both the x and y scale become -1, which turns the tutorial
        // half a turn within its parent.
        Vector3 a = Vector3.one;
        if (this.PlayerPos == PlayerPosition.BOTTOM)
        {
            a.y = -a.y;
            a.x = -a.x;
        }
        // Scale and position are set after SetParent, so the copy ends at the parent's origin
        // whatever world position it kept.
        HowToPlayControll.transform.localScale = a;
        Vector3 a1 = Vector3.zero;
        HowToPlayControll.transform.localPosition = a1;
        HowToPlayObj = HowToPlayControll;
    }
    public void ScaleTextTittle(TypeSkipHTP typeSkip)
    {
        if (HowToPlayObj == null)
        {
            // The prefab comes from the current topic's mini game data. Later calls reuse
            // HowToPlayObj instead of creating another copy.
            OneTopic OneTopic = OMCommon.GetCurrentTopic();
            OneMiniGame OneMiniGame = OMCommon.GetCurrentDataMiniGame(OneTopic);
            createHowToPlayObj(OneMiniGame.PrefabHowToPlay, typeSkip);
        }
        var Scale = .6f;
        if (typeSkip == TypeSkipHTP.NotSkip)
        {
            // The title moves to local y -390 and scales to 0.6 over 0.5 seconds. The tutorial
            // object is activated only when the scale tween completes, while StartHTP is called at
            // once.
            LeanTween.moveLocalY(TextTitle.gameObject, -390, 0.5f).setEase(LeanTweenType.easeOutQuint);
            LeanTween.scale(TextTitle.gameObject, Vector3.one * Scale, 0.5f).setEase(LeanTweenType.easeOutQuint).setOnComplete(() =>
            {
                HowToPlayObj.SetActive(true);
            });
            HowToPlayObj.GetComponent<HowToPlayGenaralMiniGame>().StartHTP();
        }
        else
        {
            // Skipping applies the same end position and scale instantly and calls ResetHowToPlay
            // instead of StartHTP.
            OMCommon.SetNewY(TextTitle.gameObject, -390);
            OMCommon.SetScale(TextTitle.gameObject, Scale);
            HowToPlayObj.GetComponent<HowToPlayGenaralMiniGame>().ResetHowToPlay();
        }

    }
    public void ResetAllHowToPlay()
    {
        if (HowToPlayObj != null) { HowToPlayObj.GetComponent<HowToPlayGenaralMiniGame>().ResetHowToPlay(); }
    }
}
