/*
 * Drives a shop popup that lists purchase packs for one of two currencies, diamond or gold, and
 * lets the arrow buttons flip between them. SetUp picks the first list, and each later switch goes
 * through SetData, which retints the header, swaps the title, destroys the old rows and asks
 * CreateScroll to build new ones. callBackCreateOneItem fills each new row and slides it in, while
 * the IsClick flag blocks arrow input until the first row of a new list has finished sliding.
 * ShowtextMessage can show a timed not-enough-currency notice in place of the top bar, and a
 * special-offer panel cycles its background tint for as long as the popup lives. Closing
 * unregisters the back handler, restores the top bar, runs the close callback and destroys the
 * popup.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public class PurchasePopOutOnline : PopOutBasic
{
    public Image BackgroundOnTop;
    public CanvasGroup CurrentCanvas;
    public AlignTextIcon SpecialTextGold;
    public AlignTextIcon SpecialTextDiamond;
    public Text SpecialTextMoneyToBuy;

    public Image Message;
    public Button SpecialButtonBuy;
    public GameObject ContainerPurchase;
    public Button ButtonNext;
    public Button ButtonPre;
    public Button ButtonClose;
    public Text TextTitle;
    public Text TextPurchase;
    public GameObject PrefabOneRowPurchase;
    public RectTransform BgSpecial;
    public CallBackCloseAPopOut CloseButtonClick;

    /// <summary>
    /// Which list is shown; each arrow click flips it, and SetData reads it to pick the buy button
    /// shown on the top bar.
    /// </summary>
    private bool isDiamond = false;
    /// <summary>
    /// Cleared when the first row of a list starts sliding and set again when that tween completes,
    /// so arrow clicks are ignored mid-animation; it stays true if a list has no rows.
    /// </summary>
    private bool IsClick = true;
    /// <summary>
    /// True only until SetUp's first SetData, so the opening title is set at once instead of
    /// cross-faded.
    /// </summary>
    private bool isFirst = true;

    private TypeToShowPurchaseNotEnough saveTypeNotEnough;
    /// <summary>
    /// The list being displayed; callBackCreateOneItem indexes into it, so SetData must assign it
    /// before rows are created.
    /// </summary>
    private List<OneDataPurchase> listdata = new List<OneDataPurchase>();

    /// <summary>
    /// Rows built for the current list, destroyed and cleared at the start of the next row build in
    /// SetData.
    /// </summary>
    private List<OnePurchaseRow> saveListRow = new List<OnePurchaseRow>();

    /// <summary>
    /// Hex tints the special-offer background cycles through in order.
    /// </summary>
    private string[] arrColor = new string[]{"FCD0C5","DCE3CE","CFDFE2","FEE0AB"};

    // Use this for initialization
    void OnEnable()
    {
        // Pushes OnClickButtonClose as the back handler; OnClickButtonClose pops one entry,
        // keeping pushes and pops paired.
        MainMenu.Instance.AddBackButton(OnClickButtonClose,true,false);
    }

    void Start()
    {
        ButtonNext.onClick.AddListener(OnClickButtonRight);
        ButtonPre.onClick.AddListener(OnClickButtonLeft);
        ButtonClose.onClick.AddListener(OnClickButtonClose);

        // Paired with MoveAndChangeColorMoney(false) in OnClickButtonClose.
        TopBarAvatar.Instance.MoveAndChangeColorMoney(true);

        OneDataPurchase data = OMManagerMain.Instance.assetData.DataPurchaseSpecial;
        SpecialTextGold.SetText(data.GoldRecieve + string.Empty);
        SpecialTextGold.TextA.color = OMManagerMain.Instance.ColorTextGold;
        SpecialTextDiamond.SetText(data.DiamondRecieve + string.Empty);
        SpecialTextDiamond.TextA.color = OMManagerMain.Instance.ColorTextDiamond;

        SpecialTextMoneyToBuy.text = OMManagerMain.ShowMoneyUnit(data.MoneyToBuy);
        // Clicking plays the screen-change sound and logs the formatted price.
        SpecialButtonBuy.onClick.AddListener(()=>{ 
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_change_screen,false);
            Debug.Log(OMManagerMain.ShowMoneyUnit(data.MoneyToBuy));
        });

        // Started by name, with a random entry of arrColor as the first tint.
        StartCoroutine("autoChangeColor",UnityEngine.Random.Range(0,arrColor.Length));
    }

    /// <summary>
    /// Every 2 seconds tweens BgSpecial to arrColor[index] over 0.5s, then restarts itself with the
    /// next index, wrapping at the end: starting at 3 it tints to arrColor[3] and continues at 0.
    /// It keeps going until the popup is destroyed.
    /// </summary>
    IEnumerator autoChangeColor(int index)
    {
        yield return new WaitForSeconds(2f);

        LeanTween.color(BgSpecial, Ulti.HexToColor32(arrColor[index]), 0.5f);

        index ++;
        if(index >= arrColor.Length)
            index = 0;

        StartCoroutine("autoChangeColor",index);
    }

    public void ShowtextMessage(TypeMoney typeMoney, TypeToShowPurchaseNotEnough typeNotEnough)
    {
        // NONE shows no notice and leaves the top bar untouched.
        if (typeNotEnough == TypeToShowPurchaseNotEnough.NONE)
            return;

        saveTypeNotEnough = typeNotEnough;
        Message.gameObject.SetActive(true);
        // The text is a child named TextGold of the Message image, and the Message image itself
        // carries the currency icon chosen below.
        Text t =  Message.transform.Find("TextGold").GetComponent<Text>();

        if (typeNotEnough == TypeToShowPurchaseNotEnough.NOT_ENOUGH_MONEY)
        {
            t.text = "Not Enough         To complete purchase";
        }
        else if (typeNotEnough == TypeToShowPurchaseNotEnough.NOT_ENOUGH_M_IN_LEAGUE )
        {
            t.text = "Not Enough         to play in that league";
        }

        if (typeMoney == TypeMoney.DIAMOND)
        {
            Message.sprite = OMManagerMain.Instance.IconDiamond;
        }
        else
        {
            Message.sprite = OMManagerMain.Instance.IconGold;
        }

        Message.SetNativeSize();
        // The top bar stays hidden while the notice is up; waitToOffTextMessage or
        // OnClickButtonClose turns it back on.
        TopBarAvatar.Instance.gameObject.SetActive(false);

        // Started by name so StopCoroutine("waitToOffTextMessage") in OnClickButtonClose can
        // cancel it.
        StartCoroutine("waitToOffTextMessage");
    }

    /// <summary>
    /// After 5 seconds fades Message out over 0.5s and deactivates it only when the fade ends,
    /// while the top bar is re-shown at once rather than after the fade.
    /// </summary>
    IEnumerator waitToOffTextMessage()
    {
        yield return new WaitForSeconds(5);
        Ulti.AlphaCanvasGroup(Message.gameObject,0,0.5f).setOnComplete(()=>{ 

            Message.gameObject.SetActive(false);
        });
        TopBarAvatar.Instance.gameObject.SetActive(true);
        TopBarAvatar.Instance.ShowMeAlpha();
    }

    /// <summary>
    /// Meant as the first call after creation: it builds the starting list with no slide offset,
    /// and clearing isFirst afterwards makes every later switch cross-fade the title.
    /// </summary>
    public void SetUp(bool isShowDiamond)
    {
        isDiamond = isShowDiamond;
        SetData(isShowDiamond,TypeClick.NONE);
        isFirst = false;
    }

    void OnClickButtonClose()
    {
        MainMenu.Instance.RemoveOneBackButton();
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_close, false);
        
        // The notice may still have the top bar hidden, so the timer is cancelled and the bar
        // reactivated here to cover closing within the 5 seconds.
        StopCoroutine("waitToOffTextMessage");

        TopBarAvatar.Instance.gameObject.SetActive(true);
        TopBarAvatar.Instance.ShowHideButtonBuy(true,false);
       
        // The top bar money display is moved back only when no league is being selected and either
        // no popup is current or the current one has an OMInfomation component.
        if (!OMManagerMain.IsSelectingLeague)
        {
            if (OMManagerMain.Instance.CurrentPopOut == null)
            {
                TopBarAvatar.Instance.MoveAndChangeColorMoney(false);
            }
            else if (OMManagerMain.Instance.CurrentPopOut.GetComponent<OMInfomation>() != null)
            {
                TopBarAvatar.Instance.MoveAndChangeColorMoney(false);
            }
        }

        // Callback when the popup closes
        if (CloseButtonClick != null)
            CloseButtonClick();
        
        // The callback above runs before Destroy, while this popup still exists.
        Destroy(gameObject);
    }

    public void OnClickButtonRight()
    {
        // The arrow sound plays even when the click is then ignored.
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_arrow, false);

        if (!IsClick)
            return;

        // Both arrows simply flip the currency; only the slide direction passed to SetData
        // differs.
        isDiamond = !isDiamond;
        SetData(isDiamond,TypeClick.RIGHT);
    }

    public void OnClickButtonLeft()
    {
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_arrow, false);

        if (!IsClick)
            return;
        
        isDiamond = !isDiamond;
        SetData(isDiamond, TypeClick.LEFT);
    }

    private void SetData(bool isShowDiamond,TypeClick type)
    {
        // The diamond view shows only the next arrow and the gold view only the previous one, so
        // each visible arrow leads to the other list.
        if (isShowDiamond)
        {
            ButtonPre.gameObject.SetActive(false);
            ButtonNext.gameObject.SetActive(true);
            listdata = OMManagerMain.Instance.assetData.ListDataPurchaseDiamond;
        }
        else
        {
            ButtonPre.gameObject.SetActive(true);
            ButtonNext.gameObject.SetActive(false);
            listdata = OMManagerMain.Instance.assetData.ListDataPurchaseGold;


        }

        // Horizontal offset handed to CreateScroll: 0 on the first build, -1700 for a left click
        // and 1700 for a right click; callBackCreateOneItem then tweens each row to local x 0.
        float x = 0;

        TopBarAvatar.Instance.ShowHideButtonBuy(false,isDiamond);

        switch (type)
        {
            case TypeClick.NONE :

                x = 0;
                
                break;

            case TypeClick.LEFT :

                x = -1700;
                break;

            case TypeClick.RIGHT :

                x = 1700;
                break;
        }




        string text = string.Empty;
        TextTitle.color = OMManagerMain.Instance.ColorOffWhite;
        if (isShowDiamond)
        {
            LeanTween.color(BackgroundOnTop.GetComponent<RectTransform>(), OMManagerMain.Instance.ColorTextDiamond, 0.5f);
            text = "DIAMOND";
        }
        else
        {
            LeanTween.color(BackgroundOnTop.GetComponent<RectTransform>(), OMManagerMain.Instance.ColorTextYellow, 0.5f);
            text = "COFFEE";
        }



        // On later switches the title fades out over 0.25s, and the new text is set just as it
        // starts fading back in.
        if(isFirst == false)
        {
            Ulti.AlphaCanvasGroup(TextTitle.gameObject, 0, 0.25f).setOnComplete(() => {
                Ulti.AlphaCanvasGroup(TextTitle.gameObject, 1, 0.25f);
                TextTitle.text = text;
            });
        }
        else
        {
            TextTitle.text = text;
        }
        

        
        // Rows from the previous list are destroyed so they do not remain beside the new ones.
        for(var i = 0; i < saveListRow.Count; i++)
        {
            Destroy(saveListRow[i].gameObject);
        }
        saveListRow.Clear();


        // Passes callBackCreateOneItem, which receives each created row with its index into
        // listdata.
        CreateScroll.CreateScrollViewVertival(listdata.Count, PrefabOneRowPurchase, ContainerPurchase, callBackCreateOneItem, x, 0.09f);

    }

    /// <summary>
    /// Fills a created row from listdata at the same index, fades it in over 0.4s and slides it to
    /// local x 0 over 0.5s.
    /// </summary>
    void callBackCreateOneItem(GameObject obj, int indexListData)
    {
        OneDataPurchase dataForRow = listdata[indexListData];

        OnePurchaseRow row = obj.GetComponent<OnePurchaseRow>();
        row.setUpData(dataForRow);


        Ulti.AlphaCanvasGroup(obj, 1,0.4f).setEase(LeanTweenType.easeOutQuint);

        Vector3 videoPos = obj.transform.localPosition;
        videoPos.x = 0;

        // Only the first row's slide gates IsClick, blocking the arrows until that tween
        // completes.
        if (indexListData == 0)
        {
            IsClick = false;
            LeanTween.moveLocal(obj, videoPos, 0.5f).setEase(LeanTweenType.easeOutQuint).setOnComplete(()=> { 
                
                IsClick = true;
            });
        }
        else
        {
            LeanTween.moveLocal(obj, videoPos, 0.5f).setEase(LeanTweenType.easeOutQuint);
        }
          
        // Tracked so the next SetData can destroy it.
        saveListRow.Add(row);
    }
}
