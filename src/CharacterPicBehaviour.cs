/*
 * Shows a character portrait, a three-step fever meter and a sticker that starts hidden. The
 * portrait sprite is picked by index from AssetData.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterPicBehaviour : MonoBehaviour {

    public Image CharacterImage;

    public Image FeverMeter;

    public Image Sticker;

    public  AssetData AssetData;
	// Use this for initialization
	void Start () {
        Sticker.gameObject.SetActive(false);
	}
	

	/// <summary>
	/// 1 and 2 fill about one and two thirds; values outside 0–3 empty the meter.
	/// </summary>
	public void SetFeverMeter(int number)
    {
        switch(number)
        {
            case 0:
                FeverMeter.fillAmount = 0;
                break;
            case 1:
                FeverMeter.fillAmount = 0.335f;
                break;
            case 2:
                FeverMeter.fillAmount = 0.67f;
                break;
            case 3:
                FeverMeter.fillAmount = 1;
                break;
            default:
                FeverMeter.fillAmount = 0;
                break;

        }
    }

    public void SetCharacter(int index)
    {
        // index must lie within AssetData.ListCharacters.
        CharacterImage.sprite = AssetData.ListCharacters[index].SpriteCharacter;

    }

    public void ShowSticker()
    {
        Sticker.gameObject.SetActive(true);

    }
}
