/*
 * Sets the Image sprite to the top player's character when the object is above y = 0, and to the
 * bottom player's character otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeBrainDudeBody : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        if (transform.position.y > 0)
        {
            int indexCharacterTop = GameData.Instance.UserPlayerTop.CurrentIndexCharacter;
            GetComponent<Image>().sprite = AssetContainer.Instance.LoadCharacter.ListCharacter[indexCharacterTop].SpriteCharacter;
        }
        else
        {
            int indexCharacterBottom = GameData.Instance.UserPlayerBottom.CurrentIndexCharacter;
            GetComponent<Image>().sprite = AssetContainer.Instance.LoadCharacter.ListCharacter[indexCharacterBottom].SpriteCharacter;
        }
    }
}
