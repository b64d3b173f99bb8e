/*
 * One side's power bar registers itself with PowerManager at Start. It forwards calls to its
 * PowerButton and CharacterResponse. ShowPowerNotification swaps the character and score out for a
 * two-line action text. Two seconds after the latest notification, the character fades and slides
 * back in.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerPlayerBar : MonoBehaviour {

    public PowerButton PowerButton;
    public CharacterResponse CharacterResponse;
    public GameObject CharacterContainer;

    public GameObject ActionText;
    public GameObject ScoreValue;

	void Start () {
        // Registration happens in Start, so the manager cannot reach this bar before its first
        // frame.
        PowerManager.Instance.AddPowerPlayerBar(this);
	}

    public void ShowPowerNotification(PlayerPosition player, Power.PowerType type, string text, Color color)
    {
        CharacterContainer.SetActive(false);
        ScoreValue.SetActive(false);
        ActionText.SetActive(true);
        ActionText.GetComponent<ActionText>().SetText(player, type, text, color);

        // Cancelling first means a new notification restarts the 2 s countdown rather than being
        // cut short by an earlier one.
        CancelInvoke("HidePowerNotification");
        Invoke("HidePowerNotification", 2f);
    }

    void HidePowerNotification()
    {
        ActionText.SetActive(false);
        ScoreValue.SetActive(true);
        CharacterContainer.SetActive(true);
        // The character container reappears at zero alpha, then fades in and slides to local x 0
        // over 0.2 s.
        CharacterContainer.GetComponent<CanvasGroup>().alpha = 0;
        LeanTween.alphaCanvas(CharacterContainer.GetComponent<CanvasGroup>(), 1 , 0.2f);
        LeanTween.moveLocalX(CharacterContainer, 0, 0.2f);
    }

    public void ShowNewPowerButton(Power.PowerID powerId, Sprite sprite)
    {
        PowerButton.NewPowerMoveIn(powerId, sprite);
    }

    public void DisablePowerButton()
    {
        PowerButton.Disable();
    }

    public void ActivePower(Power.PowerInstanceInfo powerinstanceInfo)
    {
        CharacterResponse.ActivePower(powerinstanceInfo);
    }
    public void ActiveInAndOutPower(Power.PowerInstanceInfo info)
    {
        CharacterResponse.ActiveInAndOutPower(info);
    }
    public void ActiveStayPower(Power.PowerInstanceInfo info)
    {
        CharacterResponse.ActiveStayPower(info);
    }

    public void FadeOutPowerIcon(Power.PowerInstanceInfo info)
    {
        CharacterResponse.FadeOut(info);
    }


    /// <summary>
    /// This only makes the button invisible; its active state and interactable flag are left
    /// unchanged.
    /// </summary>
    public void HidePowerButton()
    {
        PowerButton.CanvasGroup.alpha = 0;
    }

}
