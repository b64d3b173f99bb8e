/*
 * Drives one character tile in the shop. SaveData fills the name, sprite and unlock level, then
 * picks one of four looks (owned, locked offline, level reached, or level locked), plus a premium
 * icon for diamond purchases. The isActive flag marks a tile already switched to the owned look;
 * ActiveNormal, ActiveCharacter and ActiveCharacterOld return early once it is set, and each
 * destroys the price and lock texts. CheckCharacterActive compares the shared character list in
 * OMManagerMain with that flag to unlock a tile later, either instantly or with an animated
 * effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class OneButtonCharacterShop : MonoBehaviour {

    public delegate void CallBackClick(OneButtonCharacterShop cs, OneDataCharacter dataCharactor, int order);

    public CallBackClick CBOnClick;

    public GameObject CharacterObj;
    public Image Brain, CharacterImg, LockIcon, LockIconLocal;
    public Text TextName, TextLevelUnlock;
    public EffectTextScore TextDiamond, TextCoffee;
    public Text TextLock;
    public Image IconPremium;

    /// <summary>
    /// Set by SaveData and SaveDataOnNewCharacterPopOut. The click handler and CheckCharacterActive
    /// both read it, so one of those must run first.
    /// </summary>
    OneDataCharacter dataCharactor;

    /// <summary>
    /// Guards the three unlock methods so a tile is switched to the owned look only once.
    /// </summary>
    bool isActive = false;

    void Start() {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            if (CBOnClick != null) {
                CBOnClick(this, dataCharactor, dataCharactor.IndexInArray);
            }
        });

    }

    /// <summary>
    /// Only stores the flag; unlike GameObject.SetActive, it leaves the tile's visibility alone.
    /// </summary>
    public void SetActive(bool active) {
        isActive = active;
    }

    public void CheckCharacterActive(bool useEffectActive = false) {

        // Acts only when the shared list marks the character owned and this tile has not yet been
        // switched, so repeated calls do nothing.
        if (OMManagerMain.Instance.assetData.ListCharacters[dataCharactor.IndexInArray].IsActive && !isActive) {
            if (useEffectActive) {
                ActiveCharacter();
            } else {
                ActiveNormal();
            }
        }
    }

    public void SaveData(OneDataCharacter data) {
        dataCharactor = data;
        updateName(data.Name);
        updateSprite(data.SpriteCharacter);
        TextLevelUnlock.text = data.LevelUnlock + "";
        if (data.IsActive) {
            ActiveNormal();
            // Hidden here as well because ActiveNormal returns early on a tile that is already
            // active and then leaves the lock icons untouched.
            LockIcon.gameObject.SetActive(false);
            LockIconLocal.gameObject.SetActive(false);
        } else {
            // Offline, a character that is not owned shows the local lock icon whatever the
            // player's level.
            if (GameData.IsOfflineMode) {
                LockIcon.gameObject.SetActive(false);
                LockIconLocal.gameObject.SetActive(true);
                LockIconLocal.color = OMManagerMain.Instance.ColorLockIcon;
                IconPremium.color = OMManagerMain.Instance.ColorBlackOverLay;
                CharacterImg.color = OMManagerMain.Instance.ColorBlackOverLay;
                Brain.color = OMManagerMain.Instance.ColorBlackOverLay;
            } else {
                LockIconLocal.gameObject.SetActive(false);
                // Reaching the unlock level hides the lock icon, but the dark overlay stays until
                // the character is owned.
                if (GameData.Instance.UserPlayerBottom.Level >= data.LevelUnlock) {
                    LockIcon.gameObject.SetActive(false);
                    IconPremium.color = OMManagerMain.Instance.ColorBlackOverLay;
                    CharacterImg.color = OMManagerMain.Instance.ColorBlackOverLay;
                    Brain.color = OMManagerMain.Instance.ColorBlackOverLay;
                } else {
                    IconPremium.color = OMManagerMain.Instance.ColorBlackOverLay;
                    CharacterImg.color = OMManagerMain.Instance.ColorBlackOverLay;
                    LockIcon.color = OMManagerMain.Instance.ColorLockIcon;
                    Brain.color = OMManagerMain.Instance.ColorBlackOverLay;
                    LockIcon.gameObject.SetActive(true);
                }
            }
        }


        if (data.TypeToBuy == TypeMoney.DIAMOND) {
            IconPremium.gameObject.SetActive(true);
        } else {
            IconPremium.gameObject.SetActive(false);
        }
    }

    public void SaveDataOnNewCharacterPopOut(OneDataCharacter data) {
        // Turned off so the pop-out tile ignores clicks.
        GetComponent<Button>().enabled = false;
        dataCharactor = data;
        updateName(data.Name);
        updateSprite(data.SpriteCharacter);
        TextLevelUnlock.text = data.LevelUnlock + "";
        // Runs the animated unlock unless isActive was already set on this tile.
        ActiveCharacter();
        LockIcon.gameObject.SetActive(false);
        LockIconLocal.gameObject.SetActive(false);
        if (data.TypeToBuy == TypeMoney.DIAMOND) {
            IconPremium.gameObject.SetActive(true);
        } else {
            IconPremium.gameObject.SetActive(false);
        }
    }


    void ActiveNormal() {

        if (isActive)
            return;

        CharacterImg.color = Color.white;
        Brain.color = Color.white;
        IconPremium.color = Color.white;
        SetActive(true);
        // Hides the Image on this tile's own object once the character is owned.
        GetComponent<Image>().enabled = false;
        LockIcon.gameObject.SetActive(false);
        LockIconLocal.gameObject.SetActive(false);

        if (TextCoffee != null) {
            Destroy(TextCoffee.gameObject);
        }

        if (TextDiamond != null) {
            Destroy(TextDiamond.gameObject);
        }

        if (TextLock != null) {
            Destroy(TextLock.gameObject);
        }

    }

    public void ActiveCharacter() {

        if (isActive)
            return;

        // Colours fade to white over 1 s while both lock icons grow to twice their size and fade
        // out starting at 0.5 s. The icons are faded, not deactivated.
        LeanTween.color(CharacterImg.GetComponent<RectTransform>(), Color.white, 1f);
        LeanTween.color(Brain.GetComponent<RectTransform>(), Color.white, 1f);
        LeanTween.color(IconPremium.GetComponent<RectTransform>(), Color.white, 1f);
        SetActive(true);
        GetComponent<Image>().enabled = false;

        LeanTween.scale(LockIcon.gameObject, Vector3.one * 2, 0.6f).setEase(LeanTweenType.easeOutQuint);
        LeanTween.scale(LockIconLocal.gameObject, Vector3.one * 2, 0.6f).setEase(LeanTweenType.easeOutQuint);
        Ulti.AlphaCanvasGroup(LockIcon.gameObject, 0f, 0.5f).setDelay(0.5f);
        Ulti.AlphaCanvasGroup(LockIconLocal.gameObject, 0f, 0.5f).setDelay(0.5f);
        if (TextCoffee != null) {
            Destroy(TextCoffee.gameObject);
        }

        if (TextDiamond != null) {
            Destroy(TextDiamond.gameObject);
        }

        if (TextLock != null) {
            Destroy(TextLock.gameObject);
        }

    }

    public void ActiveCharacterOld() {

        if (isActive)
            return;

        CharacterImg.color = Ulti.HexToColor32("ffffff", 255);
        SetActive(true);
        GetComponent<Image>().enabled = false;
        // po starts from CharacterObj's position. With CharacterObj at y = 0, the character moves
        // to -115, and the name, reusing po, moves to -263 at the character's x and z.
        Vector3 po = CharacterObj.transform.localPosition;
        po.y -= 115;
        LeanTween.moveLocal(CharacterObj, po, 1f).setEase(LeanTweenType.easeOutQuint);
        po.y -= 148;
        LeanTween.moveLocal(TextName.gameObject, po, 1f).setEase(LeanTweenType.easeOutQuint);
        LeanTween.scale(Brain.gameObject, Vector3.one, 1f).setEase(LeanTweenType.easeOutBack);

        if (TextCoffee != null) {
            Destroy(TextCoffee.gameObject);
        }

        if (TextDiamond != null) {
            Destroy(TextDiamond.gameObject);
        }

        if (TextLock != null) {
            Destroy(TextLock.gameObject);
        }

        // Unlike the other unlock paths, this one destroys the lock icon instead of hiding or
        // fading it.
        if (LockIcon != null) {
            Destroy(LockIcon.gameObject);
        }

    }

    void updateName(string nameC) {
        TextName.text = nameC;
    }

    void updateSprite(Sprite sp) {
        CharacterImg.sprite = sp;
    }

    /// <summary>
    /// Builds the locked local-mode look: a darkened sprite, brain and premium icon, with the local
    /// lock icon shown. It leaves dataCharactor and isActive as they were.
    /// </summary>
    public void StartCharacterLocal(OneDataCharacter one) {
        updateName(one.Name);
        updateSprite(one.SpriteCharacter);

        if (one.TypeToBuy == TypeMoney.DIAMOND) {
            IconPremium.gameObject.SetActive(true);
        } else {
            IconPremium.gameObject.SetActive(false);
        }

        IconPremium.color = OMManagerMain.Instance.ColorBlackOverLay;
        CharacterImg.color = OMManagerMain.Instance.ColorBlackOverLay;
        LockIconLocal.color = OMManagerMain.Instance.ColorLockIcon;
        Brain.color = OMManagerMain.Instance.ColorBlackOverLay;


        LockIconLocal.gameObject.SetActive(true);
    }


}
