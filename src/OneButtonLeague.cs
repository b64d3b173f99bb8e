/*
 * Fills one league button from a OneLeague entry and shows an entry price of half the buy cost.
 * The EMPEROR league is unlocked only when the bottom player's current character is bought with
 * diamonds; otherwise its lock icon is shown and its payout is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class OneButtonLeague : MonoBehaviour
{
    public Image Icon;
    public Image BgImage;
    public Text TextName;
	public AlignTextIcon TextBetPayOut;
	public AlignTextIconText TextBetEntry;
    public Image IconLock;
    public Text TextPayOut;

    /// <summary>
    /// Not serialized, so it starts false on each instance, and SetUp can only set it to true.
    /// </summary>
    [System.NonSerialized]
    public bool IsLocked = false;

    public void SetUp(OneLeague one)
    {
        Icon.sprite = one.SpriteIcon;
        TextName.text = one.Name;
        TextBetPayOut.SetText(one.MoneyToBuy, false);
		// The entry shown is half of MoneyToBuy, so 1000 displays as 500.
		TextBetEntry.SetText((one.MoneyToBuy / 2).ToString());
        BgImage.sprite = one.SpriteBgForSelectLeague;

        // The current character index must be a valid position in ListCharacters.
        OneDataCharacter character = OMManagerMain.Instance.assetData.ListCharacters[GameData.Instance.UserPlayerBottom.CurrentIndexCharacter];
        if (one.ID == IDLeague.EMPEROR)
        {
            // The diamond branch does not hide IconLock, so the lock keeps whatever active state
            // it already had.
            if (character.TypeToBuy == TypeMoney.DIAMOND)
            {
                TextBetPayOut.TextA.color = OMManagerMain.Instance.ColorTextDiamond;
                TextPayOut.color = OMManagerMain.Instance.ColorTextYellow;
            }
            else
            {
                IsLocked = true;
                IconLock.gameObject.SetActive(true);
                TextBetPayOut.gameObject.SetActive(false);
            }
        }
		else
		{
			TextPayOut.color = OMManagerMain.Instance.ColorOffWhite;
			TextBetEntry.TextB.color = OMManagerMain.Instance.ColorTextGold;
			IconLock.gameObject.SetActive(false);

			TextBetPayOut.TextA.color = OMManagerMain.Instance.ColorTextGold;
		}
    }

    /// <summary>
    /// Shrinks the button to zero over 0.5 s, and returns the tween so that callers can chain on
    /// it, for example with a completion callback.
    /// </summary>
    public LTDescr EffectScaleToOut()
    {
        return LeanTween.scale(gameObject, Vector3.zero, 0.5f).setEase(LeanTweenType.easeInBack);
    }
}
