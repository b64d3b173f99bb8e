/*
 * Turns an array of buttons into a tab bar. A click reports the tab index, cast to TypeButtonMenu,
 * through OnClickButton. The owner then calls ActiveButton or ActiveButtonLocal to mark the chosen
 * tab, and that call is what updates currentType. A 0.3 s lock ignores rapid clicks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ButtonTab : MonoBehaviour
{
    public Button[] AllButton;
    public GameObject PrefabOneButtonTab;
    private int currentType;
    private bool isEffect;
    public ButtonTab.OnClickButtonTab OnClickButton;
    public delegate void OnClickButtonTab(TypeButtonMenu type);
    void Start()
    {
        addListenerButton();
    }
    private void addListenerButton()
    {
        for (int i = 0; i < AllButton.Length; i++)
        {
            // This per-iteration copy lets each listener pass its own index.
            int order = i;
            AllButton[i].onClick.AddListener(() =>
            {
                onClickButton(order);
            });
        }
    }
    private void onClickButton(int index)
    {
        // Clicks are ignored while the 0.3 s lock is on or when the tab is already current.
        if(isEffect || index == currentType)
        {
            return;
        }
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_tab_change);
        isEffect = true;
        StartCoroutine("waitForEffect");
        if (OnClickButton != null)
        {
            OnClickButton((TypeButtonMenu)index);
        }
    }
    IEnumerator waitForEffect()
    {
        yield return new WaitForSeconds(0.3f);
        isEffect = false;
    }
    public void ActiveButton(TypeButtonMenu type)
    {
        // The first tab's x is the origin; its own offset is 0 for any non-negative type, so it
        // stays put.
        float x = AllButton[0].transform.localPosition.x;
        // Each tab steps right by its width plus 16, and tabs after the active one get an extra
        // 255 to leave room. With width 200 and tab 1 active: tab 0 sits at x, tab 1 at x + 216,
        // tab 2 at x + 687.
        float oneWidthButton = AllButton[0].GetComponent<RectTransform>().sizeDelta.x + 16f;
        float addWidthButton = 255;
        int indexType = (int)type;
        for (int i = 0; i < AllButton.Length; i++)
        {
            OneButtonTab tmp = AllButton[i].GetComponent<OneButtonTab>();
            if (indexType == i)
            {
                tmp.SetActiveButton();
                currentType = i;
            }
            else
            {
                tmp.SetInactiveButton();
            }
            
            float add = i > indexType ? ((i * oneWidthButton)+addWidthButton) : (i * oneWidthButton);
            LeanTween.moveLocalX(tmp.gameObject, x + add, 0.5f).setEase(LeanTweenType.easeOutQuint);
        }
    }
    public void ActiveButtonLocal(TypeButtonMenu type)
    {
        int index = (int)type;
        // Only the first two tabs are handled: 0 activates the first, and any other value
        // activates the second.
        if(index == 0)
        {
            OneButtonTab but0 = AllButton[0].GetComponent<OneButtonTab>();
            but0.SetActiveButtonLocal();
            currentType = index;
            OneButtonTab but1 = AllButton[1].GetComponent<OneButtonTab>();
            but1.SetInactiveButtonLocal();
        }
        else
        {
            OneButtonTab but1 = AllButton[1].GetComponent<OneButtonTab>();
            but1.SetActiveButtonLocal();
            currentType = index;
            OneButtonTab but0 = AllButton[0].GetComponent<OneButtonTab>();
            but0.SetInactiveButtonLocal();
        }
    }
}
