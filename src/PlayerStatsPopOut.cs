/*
 * Runs a player profile pop-out whose pages sit in AllTab and slide horizontally between a stats
 * page, an edit menu and pages for changing the name, country or picture. Every button and every
 * page callback goes through clickButton. clickButton switches pages with enablePage, toggles the
 * toolbar buttons, and pushes or pops matching handlers on MainMenu's back-button stack.
 * isClickButton blocks new clicks while a page slide is still running. SetUpData should run before
 * any page switch, because it loads the asset tables and sets isFirst, which turns on the slide-in
 * tween and the click lock.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;



public class PlayerStatsPopOut : PopOutBasic {
    /// <summary>
    /// Indexed by the integer value of PlayerStatsPopOutTypeOfTab. Start expects 0 PlayerStatsPage,
    /// 1 EditPage, 2 ChangeNamePage, 3 ChangeCountryPage and 4 ChangePicturePage.
    /// </summary>
    public List<GameObject> AllTab = new List<GameObject>();

    private ATWData assetCountry;

    private AssetData assetData;

    public AvatarObjBase AvatarObj;

    public Button ButtonClose;

    public Button ButtonShare;

    public Button ButtonEdit;

    public Button ButtonBack;

    public Button ButtonCancel;

    public Button ButtonSave;

    public GameObject LoadingObj;

    public PlayerStatsPopOut.OnClickButton onClickButton;

    /// <summary>
    /// Starts at the enum's zero value. enablePage reads it to pick the outgoing page and the slide
    /// direction before overwriting it.
    /// </summary>
    private PlayerStatsPopOutTypeOfTab currentType;

    private bool isFirst;

    /// <summary>
    /// Cleared while a page slide runs and set again by the tween's completion callback.
    /// clickButton ignores every action while it is false.
    /// </summary>
    private bool isClickButton = true;

    private string NameCurrent = string.Empty;

    /// <summary>
    /// Holds the text last reported by ChangeNamePage. It is copied into NameCurrent and GameData
    /// only on SAVE, so CANCEL discards it.
    /// </summary>
    private string tempSaveNameWhenChangeName = string.Empty;



    private void OnEnable() {
        // Registers close as the hardware-back action. The close, back and cancel handlers each
        // pop one entry before acting.
        MainMenu.Instance.AddBackButton(this.buttonCloseClick, true, false);
    }



    public void AllowEdit(bool isEdit) {
        this.ButtonEdit.gameObject.SetActive(isEdit);
        // When editing is not allowed, a loading overlay shows first, and the stats page appears
        // after the coroutine's delay.
        if (!isEdit) {
            this.LoadingObj.SetActive(true);
            // Started by name, so renaming test stops this coroutine from being found.
            base.StartCoroutine("test");
        }
    }



    private IEnumerator test() {
        // Waits a random time between 2 and 5 seconds before hiding the loader.
        yield return new WaitForSeconds(UnityEngine.Random.Range(2f, 5f));
        this.LoadingObj.SetActive(false);
        this.enablePage(PlayerStatsPopOutTypeOfTab.PLAYER_STATS);
    }



    public void SetUpData(Sprite avatar, Sprite flag, string nameM, int level) {
        this.NameCurrent = nameM;
        this.assetData = OMManagerMain.Instance.assetData;
        this.assetCountry = OMManagerMain.Instance.ATWdata;
        this.isFirst = true;
        this.AvatarObj.PositionPos = PlayerPosition.TOP;
        this.AvatarObj.StartAvatarObj(this.NameCurrent, level, avatar, flag);
    }



    public void StartPlayerStat() {
        this.enablePage(PlayerStatsPopOutTypeOfTab.PLAYER_STATS);
    }



    private void enablePage(PlayerStatsPopOutTypeOfTab indexTab) {
        // With isFirst set, clicks stay locked until the incoming page's tween completes.
        this.isClickButton = !this.isFirst;
        // Moving to a higher tab value brings the new page in from x = 1700 and sends the old one
        // out to -1700. Moving to a lower or equal value mirrors this, entering from -1700.
        float enterX = (float)this.currentType < (float)indexTab ? 1700f : -1700f;
        for (int i = 0; i < this.AllTab.Count; i++) {
            // Tab index and enum value must match for this comparison to find the page. If
            // indexTab equals currentType, this branch wins and nothing slides out.
            if ((float)indexTab == i) {
                this.AllTab[i].SetActive(true);
                // Without isFirst, the page is only activated in place, with no slide-in and no
                // click lock.
                if (this.isFirst) {
                    OMCommon.MoveToX(this.AllTab[i], enterX, 0f, 0.5f, LeanTweenType.easeOutQuint).setOnComplete(delegate() {
                            this.isClickButton = true;
                            return;
                    });
                }
            } else if (i == (int)this.currentType) {
                // Copies the loop index so the completion callback deactivates this page and not
                // the value i has when the loop ends.
                int ord = i;
                OMCommon.MoveToX(this.AllTab[i], 0f, -enterX, 0.5f, LeanTweenType.easeOutQuint).setOnComplete(delegate() {
                        this.AllTab[ord].SetActive(false);
                        this.isClickButton = true;
                        return;
                });
            } else {
                // Every other page is hidden and parked off-screen at x = 1700, ready for its next
                // slide-in.
                this.AllTab[i].SetActive(false);
                OMCommon.SetNewX(this.AllTab[i], 1700f);
            }
        }
        // Updated only after the loop, since the loop needs the previous value to find the page to
        // slide out.
        this.currentType = indexTab;
        if (this.currentType == PlayerStatsPopOutTypeOfTab.EDIT_PAGE) {
            this.AllTab[1].GetComponent<EditPage>().ResetColorButton();
        }
    }



    private void Start() {
        this.ButtonEdit.onClick.AddListener(delegate() {
                // With no connection, the click does nothing: no sound plays and the page does not
                // change.
                bool hasInternet = OMManagerMain.Instance.CheckHaveInterNet(null);
                if (!hasInternet) {
                    return;
                }
                SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok, false);
                this.clickButton(PlayerStatsPopOutTypButton.EDIT);
                return;
        });
        this.ButtonBack.onClick.AddListener(delegate() {
                this.buttonBackClick();
                return;
        });
        this.ButtonCancel.onClick.AddListener(delegate() {
                this.buttonCancelClick();
                return;
        });
        this.ButtonSave.onClick.AddListener(delegate() {
                this.clickButton(PlayerStatsPopOutTypButton.SAVE);
                return;
        });
        this.ButtonClose.onClick.AddListener(delegate() {
                this.buttonCloseClick();
                return;
        });
        // The Edit, Name, Country and Picture pages report their clicks back into clickButton or
        // changeText through these delegates, by tab position.
        this.AllTab[0].GetComponent<PlayerStatsPage>().StartPlayerStat();
        this.AllTab[1].GetComponent<EditPage>().onClickButton = new EditPage.OnClickButton(this.clickButton);
        this.AllTab[2].GetComponent<ChangeNamePage>().callBackChangeText = new ChangeNamePage.CallBackChangeText(this.changeText);
        this.AllTab[3].GetComponent<ChangeCountryPage>().OnClickButtonFlag = new ChangeCountryPage.CallBackOnClickButtonFlag(this.clickButton);
        this.AllTab[4].GetComponent<ChangePicturePage>().OnClickButtonAvatar = new ChangePicturePage.CallBackOnClickButtonAvatar(this.clickButton);
    }



    private void buttonCancelClick() {
        MainMenu.Instance.RemoveOneBackButton();
        this.clickButton(PlayerStatsPopOutTypButton.CANCEL);
    }



    private void buttonBackClick() {
        MainMenu.Instance.RemoveOneBackButton();
        this.clickButton(PlayerStatsPopOutTypButton.BACK);
    }



    private void buttonCloseClick() {
        MainMenu.Instance.RemoveOneBackButton();
        this.clickButton(PlayerStatsPopOutTypButton.CLOSE);
    }



    private void changeText(string text) {
        this.tempSaveNameWhenChangeName = text;
    }



    private void clickButton(PlayerStatsPopOutTypButton type) {
        if (!this.isClickButton) {
            return;
        }
        switch (type) {
        case PlayerStatsPopOutTypButton.EDIT:
            // Pushes buttonBackClick so hardware back returns from the edit menu; BACK pops it
            // again.
            MainMenu.Instance.AddBackButton(this.buttonBackClick, true, false);
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok, false);
            this.enablePage(PlayerStatsPopOutTypeOfTab.EDIT_PAGE);
            this.ButtonBack.gameObject.SetActive(true);
            this.ButtonEdit.gameObject.SetActive(false);
            this.ButtonShare.gameObject.SetActive(false);
            this.ButtonClose.gameObject.SetActive(false);
            break;
        case PlayerStatsPopOutTypButton.CLOSE:
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_close, false);
            // Destroys the whole pop-out at once; the sound is started before the object is gone.
            UnityEngine.Object.Destroy(base.gameObject);
            break;
        case PlayerStatsPopOutTypButton.BACK:
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_close, false);
            this.enablePage(PlayerStatsPopOutTypeOfTab.PLAYER_STATS);
            this.ButtonBack.gameObject.SetActive(false);
            this.ButtonEdit.gameObject.SetActive(true);
            this.ButtonShare.gameObject.SetActive(true);
            this.ButtonClose.gameObject.SetActive(true);
            break;
        case PlayerStatsPopOutTypButton.CHANGE_NAME:
            // Pushes cancel as the back action for the sub-page. SAVE or CANCEL later pops this
            // entry.
            MainMenu.Instance.AddBackButton(this.buttonCancelClick, false, false);
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok, false);
            // Slides the avatar header off to x = -1700 while a change page is open. CANCEL and
            // SAVE slide it back to 0.
            OMCommon.MoveToX(this.AvatarObj.gameObject, 0f, -1700f, 0.5f, LeanTweenType.easeOutQuint);
            this.enablePage(PlayerStatsPopOutTypeOfTab.CHANGE_NAME_PAGE);
            // Hands ButtonSave to the name page and hides it here. CHANGE_COUTRY and
            // CHANGE_PICTURE leave the Save button's state as it is.
            this.AllTab[2].GetComponent<ChangeNamePage>().StartChangeName(this.NameCurrent, this.ButtonSave, false);
            this.ButtonCancel.gameObject.SetActive(true);
            this.ButtonBack.gameObject.SetActive(false);
            this.ButtonSave.gameObject.SetActive(false);
            break;
        case PlayerStatsPopOutTypButton.CHANGE_COUTRY:
            MainMenu.Instance.AddBackButton(this.buttonCancelClick, false, false);
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok, false);
            OMCommon.MoveToX(this.AvatarObj.gameObject, 0f, -1700f, 0.5f, LeanTweenType.easeOutQuint);
            this.enablePage(PlayerStatsPopOutTypeOfTab.CHANGE_COUNTRY_PAGE);
            this.AllTab[3].GetComponent<ChangeCountryPage>().StartChangeCountry();
            this.ButtonCancel.gameObject.SetActive(true);
            this.ButtonBack.gameObject.SetActive(false);
            break;
        case PlayerStatsPopOutTypButton.CHANGE_PICTURE:
            MainMenu.Instance.AddBackButton(this.buttonCancelClick, false, false);
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok, false);
            OMCommon.MoveToX(this.AvatarObj.gameObject, 0f, -1700f, 0.5f, LeanTweenType.easeOutQuint);
            this.enablePage(PlayerStatsPopOutTypeOfTab.CHANGE_PICTURE_PAGE);
            this.AllTab[4].GetComponent<ChangePicturePage>().StartChangePicture();
            this.ButtonCancel.gameObject.SetActive(true);
            this.ButtonBack.gameObject.SetActive(false);
            break;
        case PlayerStatsPopOutTypButton.CANCEL:
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_close, false);
            this.ButtonCancel.gameObject.SetActive(false);
            this.ButtonBack.gameObject.SetActive(true);
            this.ButtonSave.gameObject.SetActive(false);
            this.enablePage(PlayerStatsPopOutTypeOfTab.EDIT_PAGE);
            OMCommon.MoveToX(this.AvatarObj.gameObject, -1700f, 0f, 0.5f, LeanTweenType.easeOutQuint);
            break;
        case PlayerStatsPopOutTypButton.SAVE:
            // Pops the cancel entry pushed when the change page opened, because SAVE leaves the
            // page without going through buttonCancelClick.
            MainMenu.Instance.RemoveOneBackButton();
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok, false);
            // The save is applied according to the page currently open. The country and picture
            // branches read values already stored in GameData, not values held here.
            if (this.currentType == PlayerStatsPopOutTypeOfTab.CHANGE_NAME_PAGE) {
                this.NameCurrent = this.tempSaveNameWhenChangeName;
                this.AvatarObj.UpdateName(this.NameCurrent);
                this.updateNameToData(this.tempSaveNameWhenChangeName);
            } else if (this.currentType == PlayerStatsPopOutTypeOfTab.CHANGE_COUNTRY_PAGE) {
                // Looks up the flag sprite in ATWdata's Country list, using the flag index kept on
                // the bottom player.
                Country country = this.assetCountry.Country[GameData.Instance.UserPlayerBottom.IndexFlag];
                this.AvatarObj.UpdateFlag(country.FlagImage);
            } else if (this.currentType == PlayerStatsPopOutTypeOfTab.CHANGE_PICTURE_PAGE) {
                this.AvatarObj.UpdateAvatar(GameData.Instance.UserPlayerBottom.Avatar);
                TopBarAvatar.Instance.LoadAvatar();
            }
            this.enablePage(PlayerStatsPopOutTypeOfTab.EDIT_PAGE);
            this.ButtonCancel.gameObject.SetActive(false);
            this.ButtonBack.gameObject.SetActive(true);
            this.ButtonSave.gameObject.SetActive(false);
            OMCommon.MoveToX(this.AvatarObj.gameObject, -1700f, 0f, 0.5f, LeanTweenType.easeOutQuint);
            break;
        }
    }



    /// <summary>
    /// Takes the bottom player's record, sets its Name, and assigns the record back to
    /// GameData.Instance.UserPlayerBottom, instead of only changing the fetched value.
    /// </summary>
    private void updateNameToData(string nameC) {
        OMOneUserData userPlayerBottom = GameData.Instance.UserPlayerBottom;
        userPlayerBottom.Name = nameC;
        GameData.Instance.UserPlayerBottom = userPlayerBottom;
    }



    public delegate void OnClickButton();
}
