/*
 * Once at Start, colours the Text on this object with the manager's gold or diamond text colour,
 * chosen by the inspector-set TypeMoney. OMManagerMain.Instance must exist by then.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorOfMoney : MonoBehaviour {
    public enum TypeMoneyUnit {
        DIAMOND = 0,
        COFFEE = 1
    }
    public TypeMoneyUnit TypeMoney = TypeMoneyUnit.COFFEE;

    // Use this for initialization
    void Start () {
        switch (TypeMoney) {
            case TypeMoneyUnit.COFFEE:
                GetComponent<Text>().color = OMManagerMain.Instance.ColorTextGold;
                break;
            case TypeMoneyUnit.DIAMOND:
                GetComponent<Text>().color = OMManagerMain.Instance.ColorTextDiamond;
                break;
        }
    }

}
