using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu scene's owner: it shows one menu at a time (by EnumStateGame) and keeps the
/// stack of actions that the device's back button runs, the latest first.
/// </summary>
public class MainMenu : MonoBehaviour
{
    private static MainMenu _instance;

    /// <summary>
    /// One menu per EnumStateGame, in the enum's order (MENU_START, MENU_PLAY_ONLINE,
    /// MENU_OFFLINE_MODE, MENU_SETTING).
    /// </summary>
    public GameObject[] Menus;
    public Text TextLog;

    private List<CallBackTapButtonBackAndroid> backButtons = new List<CallBackTapButtonBackAndroid>();
    private bool isUseButtonBack = true;

    public static MainMenu Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MainMenu>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Back from a match, the menu of the mode just played opens (it shows the results); otherwise
    /// the start menu.
    /// </summary>
    void Start()
    {
        if (GameData.Instance.StateGame == EnumStateGame.FINISH_GAME)
        {
            StartMenuMode(false);
        }
        else
        {
            ShowMenuByIndex(EnumStateGame.MENU_START).GetComponent<MenuStartLogin>().StartMenu();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && isUseButtonBack && backButtons.Count > 0)
        {
            backButtons[backButtons.Count - 1]();
        }
    }

    /// <summary>
    /// Shows the menu of that state and hides the others; isEffect fades it in.
    /// </summary>
    public GameObject ShowMenuByIndex(EnumStateGame state, bool isEffect = false)
    {
        GameObject shown = null;
        for (int i = 0; i < Menus.Length; i++)
        {
            bool isShown = i == (int)state;
            Menus[i].SetActive(isShown);
            if (isShown)
            {
                shown = Menus[i];
            }
        }
        if (isEffect)
        {
            OMCommon.AlphaCanvasGroup(shown, 1f, 0.5f, 0f);
        }
        return shown;
    }

    /// <summary>
    /// Opens the home of the chosen mode: the offline (local) menu or the online one.
    /// </summary>
    public void StartMenuMode(bool isEffect)
    {
        if (GameData.IsOfflineMode)
        {
            ShowMenuByIndex(EnumStateGame.MENU_OFFLINE_MODE, isEffect).GetComponent<MenuRowdyRumble>().StartMenuRowdyRumble();
        }
        else
        {
            ShowMenuByIndex(EnumStateGame.MENU_PLAY_ONLINE, isEffect).GetComponent<MenuOnlineMode>().StartMenuOnline();
        }
    }

    /// <summary>
    /// isUse turns the back button on or off; isClearOld starts a new stack (a menu's home).
    /// </summary>
    public void AddBackButton(CallBackTapButtonBackAndroid callBack, bool isUse = true, bool isClearOld = false)
    {
        if (isClearOld)
        {
            backButtons.Clear();
        }
        backButtons.Add(callBack);
        isUseButtonBack = isUse;
    }

    public void RemoveOneBackButton()
    {
        if (backButtons.Count > 0)
        {
            backButtons.RemoveAt(backButtons.Count - 1);
        }
    }

    public void RemoveBackButton()
    {
        backButtons.Clear();
    }

    public void SetStateUseButtonBack(bool isUse)
    {
        isUseButtonBack = isUse;
    }

    public void ShowLog(string log, bool isShow)
    {
        Debug.Log(log);
        TextLog.text = log;
        TextLog.gameObject.SetActive(isShow);
    }
}
