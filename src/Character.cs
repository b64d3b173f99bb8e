/*
 * Shows one character's card: name, sprite, level text, and a sticker whose sprite depends on
 * whether the character is bought with diamonds. Clicks on the body or the name report the index
 * stored by SetUp through CBOnClick, so SetUp must run first. While the bottom player's level is
 * below 3, the level text keeps alternating between the word LVL and the number.
 * ShowOrHideCharacter slides the body in or out and returns the tween so callers can chain on it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Character : MonoBehaviour {

    public Text TextLevelPercent,  TextLevel, TextNameCharacter;
    public Button ButtonBody, ButtonName;
    public CanvasGroup StickerPremium;
    public Sprite SpriteStickerPremium, SpriteStickerNormal;

    OneDataCharacter saveCharacters;
    public delegate void CallBackClick(int currentIndex);
    public CallBackClick CBOnClick;
    int currentIndex;
    bool isLVL = false;

    void Start() {
        ButtonBody.onClick.AddListener(clickToShowPopOut);
        ButtonName.onClick.AddListener(clickToShowPopOut);
    }

    void clickToShowPopOut() {
        if (CBOnClick != null) {
            CBOnClick(currentIndex);
        }
    }

    public void SetUp(int indexCurrent, OneDataCharacter character, bool isOldCharacterPremium,int currentLevelPercent) {
        saveCharacters = character;
        currentIndex = indexCurrent;


        if (GameData.Instance.UserPlayerBottom.Level < 3) {
            // Fires at once and then every 1.5 s. Each call fades the text out, swaps it and fades
            // it back in.
            InvokeRepeating("flashingLevel", 0, 1.5f);
        } else {
            TextLevel.text = GameData.Instance.UserPlayerBottom.Level + "";
        }

        TextLevel.color = character.ColorLevel;
        TextNameCharacter.text = character.Name;
        ButtonBody.GetComponent<Image>().sprite = character.SpriteCharacter;
        UpdateLevelPercent(currentLevelPercent);

        if (character.TypeToBuy == TypeMoney.DIAMOND) {
            StickerPremium.GetComponent<Image>().sprite = SpriteStickerPremium;
        } else {
            StickerPremium.GetComponent<Image>().sprite = SpriteStickerNormal;
        }

        OMCommon.AlphaCanvasGroup(StickerPremium, 1f, 0.5f, 1f);

    }

    void flashingLevel() {
        OMCommon.AlphaCanvasGroup(TextLevel.gameObject, 0f, 0.3f, 1f).setOnComplete(() => {
            if (isLVL) {
                TextLevel.text = GameData.Instance.UserPlayerBottom.Level + "";
            } else {
                TextLevel.text = "LVL";
            }
            // The flag flips after each swap, so the first pass shows LVL and the next shows the
            // level number.
            isLVL = !isLVL;
            OMCommon.AlphaCanvasGroup(TextLevel.gameObject, 1f, 0.3f, 1f);
        });
    }

    public void UpdateLevelPercent(int L) {
        TextLevelPercent.text = L + "%";
    }


    public LTDescr ShowOrHideCharacter(bool IsShow, float x) {
        // x is scaled by 100 to a local offset. Showing with x = 5 first places the body at 500
        // and slides it to 0, while hiding slides it from wherever it is out to 500.
        x *= 100;
        Vector3 outVec = ButtonBody.transform.localPosition;
        outVec.x = x;
        if (IsShow) {
            ButtonBody.transform.localPosition = outVec ;
            return LeanTween.moveLocalX(ButtonBody.gameObject, 0, 0.5f).setEase(LeanTweenType.easeOutBack);
        } else {
            return LeanTween.moveLocalX(ButtonBody.gameObject, outVec.x, 0.5f).setEase(LeanTweenType.easeOutBack);
        }
    }

    public OneDataCharacter GetData() {
        return saveCharacters;
    }
}
