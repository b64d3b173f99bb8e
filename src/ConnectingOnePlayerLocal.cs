/*
 * Lets one player in local mode page through characters with Next and Previous buttons.
 * StartCreate builds pages from the asset characters marked for local use: each active character
 * gets its own page, and inactive ones are grouped up to three per locked page, with active pages
 * first. Showing a page instantiates a select or lock prefab, writes the page's first character
 * index into that player's GameData record and reports through CallBackSwitchPage whether the page
 * is selectable. GetSpriteCharacter reads that stored index back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ConnectingOnePlayerLocal : MonoBehaviour
{
    public PlayerPosition Player;
    public Button ButtonNext, ButtonPre;
    public GameObject TextLock;
    public GameObject AddComponentObj;
    public GameObject PrefabCharacterSelectLocalMode, PrefabCharacterLockLocalMode;

    public delegate void CallBackEndEffect(PlayerPosition pos, int add);
    public CallBackEndEffect callBackEndEffect;

    public delegate void CallWhenSwitchPage(PlayerPosition pos, bool isSelectCharacter);
    public CallWhenSwitchPage CallBackSwitchPage;

    /// <summary>
    /// True while the shown page is selectable; TextLock fades only when this changes.
    /// </summary>
    bool isPageSelect = true;

    /// <summary>
    /// The pages; currentIndexCharacter indexes this list, not ListCharacters.
    /// </summary>
    List<List<SaveTempCharacter>> ListCharactersLocal = new List<List<SaveTempCharacter>>();
    GameObject saveCurrentCharacter;
    int currentIndexCharacter = 0;
    List<OneDataCharacter> ListCharacters;
    Vector3 savePosCharacter = new Vector3();
    /// <summary>
    /// Keeps each character's position in the full ListCharacters, since pages are built from a
    /// filtered and reordered list.
    /// </summary>
    struct SaveTempCharacter
    {
        public OneDataCharacter DataCharacter;
        public int indexCorrectInList;
    }
    public void StartCreate()
    {
        ListCharacters = OMManagerMain.Instance.assetData.ListCharacters;
        getAllCharacterUseForLocal();
        showCurrenCharacter(getCurrentIndex());

        ButtonNext.onClick.AddListener(onClickButtonNext);
        ButtonPre.onClick.AddListener(onClickButtonPre);
        // The first page is shown at start, so Previous begins hidden.
        hideButtonNextPre(ButtonNext, true);
        hideButtonNextPre(ButtonPre, false);
    }

    /// <summary>
    /// Hides by alpha and disables the Button component rather than deactivating, so the object
    /// keeps its place but ignores clicks.
    /// </summary>
    void hideButtonNextPre(Button bt, bool isShow)
    {
        bt.GetComponent<CanvasGroup>().alpha = isShow ? 1 : 0;
        bt.enabled = isShow;
    }
    public void ShowHideButtonArrow(bool isActive)
    {
        // The end limits override isActive: Next stays hidden on the last page and Previous on the
        // first.
        if (currentIndexCharacter == ListCharactersLocal.Count - 1)
            hideButtonNextPre(ButtonNext, false);
        else
            hideButtonNextPre(ButtonNext, isActive);

        if (currentIndexCharacter == 0)
            hideButtonNextPre(ButtonPre, false);
        else
            hideButtonNextPre(ButtonPre, isActive);
    }
    /// <summary>
    /// Chuẩn bị list để khi chọn được chọn đúng nhân vật
    /// </summary>
    void getAllCharacterUseForLocal()
    {
        List<SaveTempCharacter> ListCharactersLocalTemp = new List<SaveTempCharacter>();
        for (int i = 0; i < ListCharacters.Count; i++)
        {
            OneDataCharacter data = ListCharacters[i];
            if (data.IsUseForLocal)
            {
                SaveTempCharacter saveTemp = new SaveTempCharacter();
                saveTemp.DataCharacter = data;
                saveTemp.indexCorrectInList = i;
                ListCharactersLocalTemp.Add(saveTemp);
            }
        }
        // OrderByDescending is stable, so active characters come first and each group keeps asset
        // order.
        ListCharactersLocalTemp = ListCharactersLocalTemp.OrderByDescending(p => p.DataCharacter.IsActive).ToList();
        // Example: active A1, A2 and locked L1 to L4 give pages [A1], [A2], [L1, L2, L3], [L4];
        // the extra i++ steps consume the locked characters taken into the current page.
        for (int i = 0; i < ListCharactersLocalTemp.Count; i++)
        {
            SaveTempCharacter data = ListCharactersLocalTemp[i];
            List<SaveTempCharacter> ListTemp = new List<SaveTempCharacter>();
            if (data.DataCharacter.IsActive)
            {
                ListTemp.Add(data);
            }
            else
            {
                ListTemp.Add(ListCharactersLocalTemp[i]);
                i++;
                if (i < ListCharactersLocalTemp.Count)
                {
                    ListTemp.Add(ListCharactersLocalTemp[i]);
                }
                i++;
                if (i < ListCharactersLocalTemp.Count)
                {
                    ListTemp.Add(ListCharactersLocalTemp[i]);
                }
            }
            ListCharactersLocal.Add(ListTemp);
        }
    }

    /// <summary>
    /// Always 0, so the first page is shown on start.
    /// </summary>
    int getCurrentIndex()
    {
        return 0;
    }

    void checkShowButtonNextPre()
    {
        int countnew = 0;
        for (int i = 0; i < ListCharacters.Count; i++)
        {
            OneDataCharacter data = ListCharacters[i];
            if (data.IsUseForLocal && data.IsActive)
            {
                countnew++;
            }
        }
        if (countnew <= 1)
        {
            hideButtonNextPre(ButtonNext, false);
            hideButtonNextPre(ButtonPre, false);
        }
    }

    /// <summary>
    /// Next is hidden and disabled on the last page, which keeps the index within the pages.
    /// </summary>
    void onClickButtonNext()
    {
        currentIndexCharacter++;
        hideButtonNextPre(ButtonNext, true);
        hideButtonNextPre(ButtonPre, true);
        if (currentIndexCharacter == ListCharactersLocal.Count - 1)
            hideButtonNextPre(ButtonNext, false);
        // After the TOP negation in showCurrenCharacter the value is +700 for both positions, so
        // the new page enters from local x 700 and the old one leaves toward -700; Previous
        // mirrors this.
        showCurrenCharacter(currentIndexCharacter, Player == PlayerPosition.BOTTOM ? 700 : -700, TypeClick.RIGHT);
    }
    void onClickButtonPre()
    {
        currentIndexCharacter--;
        hideButtonNextPre(ButtonNext, true);
        hideButtonNextPre(ButtonPre, true);
        if (currentIndexCharacter == 0)
            hideButtonNextPre(ButtonPre, false);
        showCurrenCharacter(currentIndexCharacter, Player == PlayerPosition.BOTTOM ? -700 : 700, TypeClick.LEFT);
    }
    // index là kí tự rút gọn, cần convert
    void showCurrenCharacter(int index, float newX = 0, TypeClick typeClick = TypeClick.NONE)
    {
        if (Player == PlayerPosition.TOP)
            newX = -newX;
        // On the first show (NONE) the old object is destroyed at once; after a click it fades
        // over 0.4 s and slides to -newX before being destroyed.
        if (saveCurrentCharacter != null)
        {
            GameObject temp = saveCurrentCharacter;
            if (typeClick == TypeClick.NONE)
            {
                Destroy(temp);
            }
            else
            {
                Ulti.AlphaCanvasGroup(temp, 0, 0.4f);
                LeanTween.moveLocalX(temp, -newX, 0.5f).setEase(LeanTweenType.easeOutQuint).setOnComplete(
                () =>
                {
                    Destroy(temp);
                });
            }
        }
        GameObject ccc = choicePrefabCharacter(index, newX, typeClick);
        saveCurrentCharacter = ccc;
        OMCommon.AlphaCanvasGroup(saveCurrentCharacter, 1, 0.4f, 1);
        // With newX 0 the new object is already at its resting x and only fades in.
        if (newX != 0)
            LeanTween.moveLocalX(saveCurrentCharacter, 0, 0.5f).setEase(LeanTweenType.easeOutQuint);
    }

    /// <summary>
    /// The page type is decided by its first entry, which the grouping makes active only on
    /// single-character pages.
    /// </summary>
    GameObject choicePrefabCharacter(int index, float newX, TypeClick typeClick)
    {
        List<SaveTempCharacter> ListTemp = ListCharactersLocal[index];
        GameObject Temp = null;
        if (ListTemp[0].DataCharacter.IsActive)
        {
            Temp = PrefabCharacterSelectLocalMode;
        }
        else
        {
            Temp = PrefabCharacterLockLocalMode;
        }
        GameObject C = Instantiate(Temp);
        C.transform.SetParent(AddComponentObj.transform);
        C.transform.localScale = Vector3.one;
        Vector3 posCTemp = Vector3.zero;
        posCTemp.x = newX;
        // Spawned at newX and y -30; showCurrenCharacter then slides it to x 0.
        posCTemp.y = -30;
        C.transform.localPosition = posCTemp;
        // On a locked page the stored index is that page's first locked character. The record is
        // read, changed and assigned back to GameData.
        if (Player == PlayerPosition.BOTTOM)
        {
            OMOneUserData data = GameData.Instance.UserPlayerBottom;
            data.CurrentIndexCharacter = ListTemp[0].indexCorrectInList;
            GameData.Instance.UserPlayerBottom = data;
        }
        else
        {
            OMOneUserData data = GameData.Instance.UserPlayerTop;
            data.CurrentIndexCharacter = ListTemp[0].indexCorrectInList;
            GameData.Instance.UserPlayerTop = data;
        }
        if (ListTemp[0].DataCharacter.IsActive)
        {
            if (!isPageSelect)
                OMCommon.AlphaCanvasGroup(TextLock, 0, 0.5f, TextLock.GetComponent<CanvasGroup>().alpha);
            isPageSelect = true;
            C.GetComponent<CharacterSelectLocalMode>().StartCharacterSelectLocalMode(ListTemp[0].DataCharacter);
        }
        else
        {
            if (isPageSelect)
                OMCommon.AlphaCanvasGroup(TextLock, 1, 0.5f, TextLock.GetComponent<CanvasGroup>().alpha);
            isPageSelect = false;
            List<OneDataCharacter> ListTemp2 = new List<OneDataCharacter>();
            for (int i = 0; i < ListTemp.Count; i++)
            {
                ListTemp2.Add(ListTemp[i].DataCharacter);
            }
            C.GetComponent<CharacterLockLocalMode>().StartCharacterLockLocalMode(ListTemp2);
        }
        // Sent on every page shown, including the first one from StartCreate.
        if (CallBackSwitchPage != null)
            CallBackSwitchPage(Player, isPageSelect);
        return C;
    }

    /// <summary>
    /// Uses the index stored by choicePrefabCharacter, so it returns the sprite of the page's first
    /// character, locked or not.
    /// </summary>
    public Sprite GetSpriteCharacter()
    {
        if (Player == PlayerPosition.BOTTOM)
        {
            return ListCharacters[GameData.Instance.UserPlayerBottom.CurrentIndexCharacter].SpriteCharacter;
        }
        else
        {
            return ListCharacters[GameData.Instance.UserPlayerTop.CurrentIndexCharacter].SpriteCharacter;
        }
    }
}
