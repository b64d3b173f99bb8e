/*
 * Runs the settings popup and the on/off button widget that it and the notification panel use.
 * ButtonToggleSetting switches between on and off child objects, shows its background only when on
 * and plays a tab sound on every call. SettingPopOut labels the device ID and version, wires each
 * button in Start, hides the notification, help and restore buttons and moves two others to fixed
 * heights, then syncs the music and sound toggles with GameData. Closing returns to the start
 * menu; the notification panel opens as a child and is hidden again through its close callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonToggleSetting : MonoBehaviour
{
    public Image BgImage;
    public GameObject OnObj;
    public GameObject OffObj;
    public Button ButtonOfMe;

    /// <summary>
    /// Not serialized by Unity, so it starts false on each instance; the notification panel uses it
    /// as the on/off state of its toggles.
    /// </summary>
    [System.NonSerialized]
    public bool isActiveToTest;

    void Start()
    {
        BgImage.color = Ulti.HexToColor32("DCE3CE");
    }

    public void ShowButtonOn(bool isOn)
    {
        // Plays on every call, including the two made by setButton when the popup starts.
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_tab_change, false);

        OnObj.SetActive(isOn);
        OffObj.SetActive(!isOn);
        BgImage.gameObject.SetActive(isOn);
    }
}

public class SettingPopOut : MonoBehaviour
{

    public Button BtMusic;
    public Button BtSound;
    public Button BtLoginFace;
    public Button BtNotification;
    public Button BtHelp;
    public Button BtCredits;
    public Button BtLikeFace;
    public Button BtClose;
    public Button Restore;

    public Text TextUseId;
    public Text TextVersion;

    public SettingPopOutNotification NotificationObj;

    // Use this for initialization
    void OnEnable()
    {
        // Registered on each enable; closePopOut removes it through RemoveBackButton.
        MainMenu.Instance.AddBackButton(closePopOut, true, true);
    }

    void Start()
    {
        // Shows Unity's device unique identifier as the user ID.
        TextUseId.text = "User ID: " + SystemInfo.deviceUniqueIdentifier;
        TextVersion.text = "Version: " + GameData.GameVersion;


        BtMusic.onClick.AddListener(() =>
            {
                // Flips the stored music flag, redraws the toggle, then hands the music id to
                // PauseMusicBackground.
                GameData.Instance.IsPlayMusic = !GameData.Instance.IsPlayMusic;
                BtMusic.GetComponent<ButtonToggleSetting>().ShowButtonOn(GameData.Instance.IsPlayMusic);
                SoundManager.Instance.PauseMusicBackground(SoundMenuId.music_upbeat_fun, true);
            });

        BtSound.onClick.AddListener(() =>
            {

                GameData.Instance.IsPlaySoundFx = !GameData.Instance.IsPlaySoundFx;
                BtSound.GetComponent<ButtonToggleSetting>().ShowButtonOn(GameData.Instance.IsPlaySoundFx);
            });

        // The login and help buttons only play a sound.
        BtLoginFace.onClick.AddListener(() =>
            {
                SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_change_screen, false);
            });

        BtNotification.onClick.AddListener(() =>
            {
                SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_popout, false);
                NotificationObj.gameObject.SetActive(true);
            });

        BtHelp.onClick.AddListener(() =>
            {
                SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok, false);
            });

        BtCredits.onClick.AddListener(() =>
            {
                SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok, false);
                Application.OpenURL("http://www.studio.example/privacypolicy");
            });


        BtLikeFace.onClick.AddListener(() =>
            {
                SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok, false);
                OMManagerMain.Instance.ShowError(EnumTypeError.LIKE_AND_FOLLOW, string.Empty);
            });

        BtClose.onClick.AddListener(() =>
            {
                closePopOut();

            });
           
          // close Notification PopOut
          NotificationObj.CallBackBtClose = closeNotificationPopOut;

        // These three buttons stay wired but are hidden, and the like and credits buttons are
        // moved to fixed y positions of -168 and 117.
        BtNotification.gameObject.SetActive(false);
        BtHelp.gameObject.SetActive(false);
        Restore.gameObject.SetActive(false);

        OMCommon.SetNewY(BtLikeFace.gameObject, -168f);
        OMCommon.SetNewY(BtCredits.gameObject, 117f);

        Restore.onClick.AddListener(() => {  
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok, false);
            IAPManager.Instance.RestorePurchases();
        });


        // Sets the music and sound toggles from GameData, so the popup opens showing the stored
        // settings.
        setButton();

    }

    void closePopOut()
    {
        MainMenu.Instance.RemoveBackButton();
		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_close, false);
        MainMenu.Instance.ShowMenuByIndex(EnumStateGame.MENU_START, true);
    }

    void setButton()
    {
        BtMusic.GetComponent<ButtonToggleSetting>().ShowButtonOn(GameData.Instance.IsPlayMusic);
        BtSound.GetComponent<ButtonToggleSetting>().ShowButtonOn(GameData.Instance.IsPlaySoundFx);
    }

    void closeNotificationPopOut()
    {
        NotificationObj.gameObject.SetActive(false);
    }
}
