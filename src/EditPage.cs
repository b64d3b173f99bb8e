using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Routes the three profile-edit buttons into one callback keyed by the field to change; the login
/// button only plays a sound here.
/// </summary>
public class EditPage : MonoBehaviour {
    public Button ButonLogin;

    public Button ButtonChangeName;
    public Button ButtonChangeCountry;
    public Button ButtonChangePicture;

    public OnClickButton onClickButton;
    // Use this for initialization
    void Start() {
        ButonLogin.onClick.AddListener(() => {
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_change_screen);
        });

        ButtonChangeName.onClick.AddListener(() => {
            // The callback is optional; with none assigned, the edit buttons do nothing.
            if (onClickButton != null) {
                onClickButton.Invoke(PlayerStatsPopOutTypButton.CHANGE_NAME);
            }
        });

        ButtonChangeCountry.onClick.AddListener(() => {
            if (onClickButton != null) {
                onClickButton.Invoke(PlayerStatsPopOutTypButton.CHANGE_COUTRY);
            }
        });
        ButtonChangePicture.onClick.AddListener(() => {
            if (onClickButton != null) {
                onClickButton.Invoke(PlayerStatsPopOutTypButton.CHANGE_PICTURE);
            }
        });

    }


    /// <summary>
    /// Each edit button must carry a ButtonBuyEffect component, or this throws.
    /// </summary>
    public void ResetColorButton() {
        ButtonChangeName.GetComponent<ButtonBuyEffect>().ResetColor();
        ButtonChangeCountry.GetComponent<ButtonBuyEffect>().ResetColor();
        ButtonChangePicture.GetComponent<ButtonBuyEffect>().ResetColor();
    }
    public delegate void OnClickButton(PlayerStatsPopOutTypButton type);
}
