/*
 * Shows one locked tile per character for local mode, laid out in a single centred row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CharacterLockLocalMode : MonoBehaviour {

    public OneButtonCharacterShop[] ArrCharacters;


    public void StartCharacterLockLocalMode(List<OneDataCharacter> Arr) {
        for (int i = 0; i < Arr.Count; i++) {
            ArrCharacters[i].gameObject.SetActive(true);
            ArrCharacters[i].StartCharacterLocal(Arr[i]);
        }

        float r = ArrCharacters[0].GetComponent<RectTransform>().sizeDelta.x + 30;
        float length = (Arr.Count >1) ? Arr.Count * r : 0;
        // Slots are spaced by tile width plus 30. A width of 170 gives r = 200, so three entries
        // sit at -200, 0 and 200, and a single entry sits at 0.
        float startX = -length / 2 + (Arr.Count > 1 ? r/2 : 0);

        for (int i = 0; i < Arr.Count; i++) {
            OMCommon.SetNewX(ArrCharacters[i].gameObject, startX + r * i);
        }

    }

}
