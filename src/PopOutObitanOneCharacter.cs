/*
 * Fills one intro card with a character's sprite and shows the premium sticker only for characters
 * bought with diamonds.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopOutObitanOneCharacter : MonoBehaviour
{
    public Image BodyCharacter;
    public Image StickerPremium;

    public void StartCharacter(OneDataCharacter one)
    {
        BodyCharacter.sprite = one.SpriteCharacter;
        StickerPremium.gameObject.SetActive(one.TypeToBuy == TypeMoney.DIAMOND? true:false);
    }
}
