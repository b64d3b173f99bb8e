/*
 * Drives one topic card: StartTopic fills the header, background sprite and colour from a
 * OneTopic, and draws the card unlocked or locked depending on IsButtonActive. In offline mode
 * HeaderLocal replaces Header. ActiverButton animates a card drawn as locked into its unlocked
 * look and, offline, re-centres HeaderLocal.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class RowdyRumbleOneBtFlag : MonoBehaviour {
    /// <summary>
    /// NonSerialized, so callers set it in code, and because StartTopic reads it, it must be set
    /// before that call.
    /// </summary>
    [System.NonSerialized]
    public bool IsButtonActive = false;
    public bool IsOnlyShowBg = false;
    public Image BgColor;
    public Image BgImage;
    public Text Header;
    public Text HeaderLocal;
    public Button ButtonPlay;
    public Button ButtonBuy;
    public Image IconLock;
    public RowdyRumbleCallBackOnClick CallBackButtonPlay;
    public RowdyRumbleCallBackOnClick CallBackButtonBuy;

    // Use this for initialization
    void Start () {
		
	}

	public void StartTopic(OneTopic one)
    {
        Header.text = one.NamePack;
        if (GameData.IsOfflineMode)
        {
            HeaderLocal.text = one.NamePack;

            HeaderLocal.gameObject.SetActive(true);
            Header.gameObject.SetActive(false);

        }
        else
        {
            Header.text = one.NamePack;
            Header.gameObject.SetActive(true);
            HeaderLocal.gameObject.SetActive(false);
        }
        IsOnlyShowBg = one.IsOnlyShowBg;
        BgImage.sprite = one.SpriteIconTopic;
        BgColor.color = one.ColorBackGround;

        // Unlocked: the buy button is hidden and, offline, HeaderLocal takes Header's size and
        // position with centred text.
        if (IsButtonActive)
        {
            ButtonBuy.gameObject.SetActive(false);
            if (GameData.IsOfflineMode)
            {
                HeaderLocal.alignment = TextAnchor.MiddleCenter;
                HeaderLocal.rectTransform.sizeDelta = Header.rectTransform.sizeDelta;
                HeaderLocal.transform.localPosition = Header.transform.localPosition;
            }
        }
        else
        {
            // Locked: the background is tinted and the lock icon is shown in the shared lock
            // colour from OMManagerMain.
            setImageInactive();
            IconLock.gameObject.SetActive(true);
            IconLock.color = OMManagerMain.Instance.ColorLockIcon;
        }
       
    }

    void setImageInactive()
    {
         BgImage.color = Ulti.HexToColor32("999999", 255);
    }
    public void ActiverButton()
    {

     

        LeanTween.color(BgImage.GetComponent<RectTransform>(), Color.white, 0.6f);
        // The fade starts 0.5 s into the 0.6 s scale, so the icon grows and vanishes almost
        // together.
        Ulti.AlphaCanvasGroup(IconLock.gameObject, 0, 0.5f).setDelay(0.5f);
        LeanTween.scale(IconLock.gameObject, Vector3.one * 2, 0.6f)
            .setEase(LeanTweenType.easeOutQuint).setOnComplete( ()=>
            {
                if (GameData.IsOfflineMode)
                {
                    // HeaderLocal is faded out before it is moved onto Header's size and position,
                    // then faded back in, hiding the jump.
                    Ulti.AlphaCanvasGroup(HeaderLocal.gameObject, 0, 0.2f).setOnComplete(() =>
                    {
                        HeaderLocal.alignment = TextAnchor.MiddleCenter;
                        HeaderLocal.rectTransform.sizeDelta = Header.rectTransform.sizeDelta;
                        HeaderLocal.transform.localPosition = Header.transform.localPosition;
                        Ulti.AlphaCanvasGroup(HeaderLocal.gameObject, 1, 0.3f);
                    });
                   
                }
                
               
            });
    }
}
