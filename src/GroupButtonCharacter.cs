/*
 * Fills a fixed set of shop buttons from a character list and relays each button's click to
 * CBOnClick.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

public class GroupButtonCharacter : MonoBehaviour {
    public delegate void CallBackClick(OneButtonCharacterShop cs, OneDataCharacter dataCharactor, int order);
    public CallBackClick CBOnClick;

    public OneButtonCharacterShop[] AllButton;


    public void FillData(List<OneDataCharacter> data,int order) {
        for (int i = 0; i < AllButton.Length; i++) {
            if (i < data.Count) {
                OneDataCharacter saveData = data[i];
                AllButton[i].GetComponent<OneButtonCharacterShop>().SaveData(saveData);
                AllButton[i].GetComponent<OneButtonCharacterShop>().CBOnClick = callBackClick;
            } else {
                // Buttons beyond the list's length are destroyed rather than hidden, so the group
                // shows as many buttons as there are characters, up to AllButton's size.
                Destroy(AllButton[i].gameObject);
            }
        }
    }

    void callBackClick(OneButtonCharacterShop cs,OneDataCharacter dataCharactor, int order) {
        if (CBOnClick != null) {
            CBOnClick(cs, dataCharactor, order);
        }
    }
}
