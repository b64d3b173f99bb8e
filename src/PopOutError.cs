/*
 * Shows an error message set through UpdateText. Closing it by OK or by back removes the
 * back-button registration, plays a sound, invokes the optional callback and destroys the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopOutError : MonoBehaviour
{
    public Text TextInformation;

    public Button ButtonOk;

    public CallBackCloseAPopOut CBCloseAPopOut;

    // Use this for initialization
    void Start()
    {
        MainMenu.Instance.AddBackButton(onClickButtonClose, isActiveAndEnabled);
        ButtonOk.onClick.AddListener(() => { onClickButtonClose(); });
    }

    public void UpdateText(string t)
    {
        TextInformation.text = t;
    }

    void onClickButtonClose()
    {
        MainMenu.Instance.RemoveOneBackButton();
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok);
        if (CBCloseAPopOut != null)
        {
            CBCloseAPopOut();
        }

        Destroy(gameObject);
    }
}
