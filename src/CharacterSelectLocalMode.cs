/*
 * Fills the selected-character panel in local mode with the sprite, name and description, a
 * premium sticker for diamond purchases, and a centred row of the character's active powers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelectLocalMode : MonoBehaviour {


    public Image CharacterImg;
    public Text NameCharacter, TextDes;

    public GameObject PowersObj;
    public List<GameObject> ArrPowers;
    public Image StickerPremium;
    OneDataCharacter saveDataCharacter;

    public void StartCharacterSelectLocalMode(OneDataCharacter one) {
        if (one.TypeToBuy == TypeMoney.DIAMOND) {
            StickerPremium.gameObject.SetActive(true);
        } else {
            StickerPremium.gameObject.SetActive(false);
        }

        CharacterImg.sprite = one.SpriteCharacter;
        NameCharacter.text = one.Name;

        TextDes.text = one.Description;

        setDataPower(one);
    }

    /// <summary>
    /// Slot i shows power i. Every true flag in ListPowerActive therefore needs a matching slot in
    /// ArrPowers and an entry at the same index in ListDataPower.
    /// </summary>
    void setDataPower(OneDataCharacter data) {
        List<bool> PowerActive = data.ListPowerActive;
        int count = 0;
        float w = ArrPowers[0].GetComponent<RectTransform>().sizeDelta.x * ArrPowers[0].transform.localScale.x;
        float length = 0f;
        List<Power.PowerInstance> dataP = data.ListDataPower;

        for (int i = 0; i < ArrPowers.Count; i++) {
            if (i < PowerActive.Count && PowerActive[i]) {
                ArrPowers[i].SetActive(true);
                ArrPowers[i].transform.Find("Image").gameObject.GetComponent<Image>().sprite = dataP[i].InfoData.Icon;
                ArrPowers[i].transform.Find("Name").gameObject.GetComponent<Text>().text = dataP[i].InfoData.Name;
                count++;
                // Row width counts the first power as w and each later one as 1.2 w, matching the
                // spacing used in the positioning loop.
                length += count <= 1 ? w : w * 1.2f;
            } else {
                ArrPowers[i].SetActive(false);
            }
        }

        // With w = 100 and three active powers, length is 340, the row starts at -170, and the
        // powers land at -170, -50 and 70.
        length = -length / 2;
        count = 0;
        for (int i = 0; i < PowerActive.Count; i++) {
            if (PowerActive[i]) {
                OMCommon.SetNewX(ArrPowers[i], length + count * w * 1.2f);
                count++;
            }
        }

    }

}
