/*
 * Asset that maps ButtonType values to prefabs; GetButtonPrefab returns the first match, or null.
 */
using UnityEngine;

public class ButtonTypeConfig : ScriptableObject
{
    public ButtonMap[] Buttons;

    public GameObject GetButtonPrefab(ButtonType Type)
    {
        foreach (var button in Buttons)
        {
            if (button.Type == Type)
            {
                return button.ButtonPrefab;
            }
        }
        return null;
    }
}
