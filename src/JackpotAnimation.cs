using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Spins every reel, waits for the first reel to stop, then shows the prize on the table and
/// reports EndAnimation after that effect's duration.
/// </summary>
public class JackpotAnimation : MonoBehaviour {
    public TypeMoney TypeOfMoney;
    public RectTransform TitleYouWon;
    public AlignTextIcon TextMoney;
    public List<JackpotMoveCol> listJackPot;
    public ChefQuestEffect ChefQuestEffectObj;
    public CallBackEndAnimation EndAnimation;
    public CallBackEndAnimation EndAnimation2;

    private int saveMoney;

    public void CreateAnimation(int money) {
        if (TypeOfMoney == TypeMoney.GOLD)
            TextMoney.TextA.color = OMManagerMain.Instance.ColorTextGold;
        else
            TextMoney.TextA.color = OMManagerMain.Instance.ColorTextDiamond;
        // The text is prepared now but kept hidden until the reels stop; saveMoney keeps the
        // amount for the payout.
        TextMoney.SetText("+" + money + "");
        saveMoney = money;
        TextMoney.gameObject.SetActive(false);
    }

    public void StartAnimation(float timeToStop = 1.5f) {
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.daily_rewards_jackpot);
        for (int i = 0; i < listJackPot.Count; i++) {
            listJackPot[i].timeToStop = timeToStop;
            listJackPot[i].StartAnimation();
            // Only the first reel reports the end; the other reels may still be slowing at that
            // moment.
            if(i == 0) {
                listJackPot[i].EndAnimation = endAnimation;
            }
        }
    }

    void endAnimation() {
        TextMoney.gameObject.SetActive(true);
        StartCoroutine("waitToShowMoneyOnTable");
        
        TextMoney.gameObject.SetActive(true);
    }

    IEnumerator waitToShowMoneyOnTable() {
        yield return new WaitForSeconds(0.5f);
        ChefQuestEffectObj.gameObject.SetActive(true);
        float timeAnimation = ChefQuestEffectObj.ShowMoneyOntable(saveMoney, TypeOfMoney, -1);
        // EndAnimation2 is relayed whenever the effect raises it, while EndAnimation fires after
        // the duration ShowMoneyOntable returned.
        ChefQuestEffectObj.EndAnimation2 = () => {
            if(EndAnimation2 != null) {
                EndAnimation2();
            }
        };
        
        yield return new WaitForSeconds(timeAnimation);
        if(EndAnimation != null) {
            EndAnimation();
        }
    }

    public void FlyToTopBar() {
        ChefQuestEffectObj.FlyToTopBar();
    }
}
