/*
 * Runs a panel of four notification toggles, each of which flips the isActiveToTest flag on its
 * ButtonToggleSetting and redraws the button to match. That state lives only in the components,
 * starting off for each new instance, and is not written to GameData. Enabling pushes a back
 * handler and closing pops one, then asks the owner through CallBackBtClose to hide the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingPopOutNotification : MonoBehaviour
{

    public Button BtTopicAndMiniGame;
    public Button BtBrainDude;
    public Button BtNewDeal;
    public Button BtNewLeaderBoard;
    public Button BtClose;

    /// <summary>
    /// SettingPopOut sets this to deactivate the panel; if it is unset, closing only pops the back
    /// handler.
    /// </summary>
    public CallBackButtonClickOM CallBackBtClose;

    // Use this for initialization
    void OnEnable()
    {
        // Pushed on every enable, while closeButtonClick pops exactly one entry, so reopening the
        // panel keeps pushes and pops paired.
        MainMenu.Instance.AddBackButton(closeButtonClick, true, false);
    }

    void Start()
    {
        BtTopicAndMiniGame.onClick.AddListener(() =>
            {
                // Read, flip, then show the flipped value: the first click turns a toggle on,
                // since the flag starts false.
                bool isTurnOn = BtTopicAndMiniGame.GetComponent<ButtonToggleSetting>().isActiveToTest;
                BtTopicAndMiniGame.GetComponent<ButtonToggleSetting>().isActiveToTest = !isTurnOn;
                BtTopicAndMiniGame.GetComponent<ButtonToggleSetting>().ShowButtonOn(!isTurnOn);
            });
        
        BtBrainDude.onClick.AddListener(() =>
            {
                bool isTurnOn = BtBrainDude.GetComponent<ButtonToggleSetting>().isActiveToTest;
                BtBrainDude.GetComponent<ButtonToggleSetting>().isActiveToTest = !isTurnOn;
                BtBrainDude.GetComponent<ButtonToggleSetting>().ShowButtonOn(!isTurnOn);
            });
        
        BtNewDeal.onClick.AddListener(() =>
            {
                bool isTurnOn = BtNewDeal.GetComponent<ButtonToggleSetting>().isActiveToTest;
                BtNewDeal.GetComponent<ButtonToggleSetting>().isActiveToTest = !isTurnOn;
                BtNewDeal.GetComponent<ButtonToggleSetting>().ShowButtonOn(!isTurnOn);
            });
        
        BtNewLeaderBoard.onClick.AddListener(() =>
            {
                bool isTurnOn = BtNewLeaderBoard.GetComponent<ButtonToggleSetting>().isActiveToTest;
                BtNewLeaderBoard.GetComponent<ButtonToggleSetting>().isActiveToTest = !isTurnOn;
                BtNewLeaderBoard.GetComponent<ButtonToggleSetting>().ShowButtonOn(!isTurnOn);
            });

        BtClose.onClick.AddListener(() =>
            { 
                  closeButtonClick();
            });

    }


    void closeButtonClick()
    {
        MainMenu.Instance.RemoveOneBackButton();
        if (CallBackBtClose != null)
            CallBackBtClose();
    }


}
