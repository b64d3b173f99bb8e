/*
 * Shows one online player's panel before a match: the avatar and character slide in, the
 * character's powers are laid out in a row, and the bet amount appears with a gold or diamond icon
 * depending on GameData. EffectFlyCoffee later turns that bet into a burst of coin sprites that
 * fly to a target point, each arrival reporting an equal share of the bet through
 * callBackEndEffect. For the bottom player, the last coin's flight also charges the bet on the top
 * bar and clears the temporary money display.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ConnectingOnePlayer : MonoBehaviour
{
    public PlayerPosition Player;
    public AvatarObjBase AvatarBase;
    public GameObject CharacterObj;
    public Image CharacterImg;
    public Text TextLevelCharacter;
    public AlignTextIcon TextCoffee;
    public Image IconCoffee;
    public GameObject PrefabBgCoffee;
    public List<GameObject> ArrPowers;
    public Image StickerPremium;

    public delegate void CallBackEndEffect(PlayerPosition pos, int add);
    public CallBackEndEffect callBackEndEffect;

    /// <summary>
    /// Flipped on every flashingLevel tick to alternate the text between "LVL" and the level
    /// number.
    /// </summary>
    bool isLVL = false;
    

    private void Start()
    {
        TextCoffee.gameObject.SetActive(false);
    }

    public void StartEffect(OneDataCharacter data)
    {
        // Any bet not made with gold uses the diamond icon and text color.
        if (!GameData.Instance.IsBetByGold)
        {
            IconCoffee.sprite = OMManagerMain.Instance.IconDiamond;
            TextCoffee.TextA.color = OMManagerMain.Instance.ColorTextDiamond;
        }
        else
        {
            IconCoffee.sprite = OMManagerMain.Instance.IconGold;
            TextCoffee.TextA.color = OMManagerMain.Instance.ColorTextGold;
        }
        IconCoffee.SetNativeSize();
        TextCoffee.SetText(GameData.Instance.BetMoneyOnlineMode, false);
        LeanTween.moveLocalX(AvatarBase.gameObject, 0, 0.5f).setEase(LeanTweenType.easeOutQuint);
        LeanTween.moveLocalX(CharacterObj, 0, 0.5f).setEase(LeanTweenType.easeOutQuint).setOnComplete(()=> { });

        // hiển thị character premium
        if (data.TypeToBuy == TypeMoney.DIAMOND)
            StickerPremium.gameObject.SetActive(true);
        else
            StickerPremium.gameObject.SetActive(false);


        List<bool> ListPowerActive = data.ListPowerActive;
        if (Player == PlayerPosition.TOP) // Luôn hiển thị sức mạnh bên pha luc cho người chơi(không truyền vào được vì nó là static Struct)
        {
            ListPowerActive = new List<bool>() { true, true, true };
        }

        // là màn player làm Lv =3 mới hoạt sức mạnh
        if (GameData.Instance.UserPlayerBottom.Level < 3)
        {
            // The check always reads the bottom user's level, for either panel; below 3 the text
            // alternates instead of showing a fixed level, starting at once and repeating every
            // 1.5 s.
            InvokeRepeating("flashingLevel", 0, 1.5f);
        }
        else
        {
            if (Player == PlayerPosition.TOP)
            {
                TextLevelCharacter.text = GameData.Instance.UserPlayerTop.Level + "";
            }
            else
            {
                TextLevelCharacter.text = GameData.Instance.UserPlayerBottom.Level + "";
            }
        }

        CharacterImg.sprite = data.SpriteCharacter;
        TextLevelCharacter.color = data.ColorLevel;


        int ind = 0;
        // Slot spacing is the first slot's width times its scale, applied to every slot.
        float kc = ArrPowers[0].GetComponent<RectTransform>().sizeDelta.x * ArrPowers[0].transform.localScale.x;
        float pos = 0;
        List<Power.PowerInstance> ListDataPower = data.ListDataPower;
        // First pass hides slots with no data or no active flag and sums the row width: the first
        // shown slot adds kc, each further one kc * 1.2. ListPowerActive needs an entry for each
        // slot that has power data.
        for (int i = 0; i < ArrPowers.Count; i++)
        {
            if (i < ListDataPower.Count)
            {
                // là người chơi hoặc đối thủ có sức mạnh đó, hiển thị sức mạnh
                if (ListPowerActive[i])
                {
                    ArrPowers[i].transform.Find("Image").gameObject.GetComponent<Image>().sprite = ListDataPower[i].InfoData.Icon;
                    ind++;
                    pos += ind <= 1 ? kc : kc * 1.2f;
                }
                else
                {
                    ArrPowers[i].SetActive(false);
                }
            }
            else
            {
                ArrPowers[i].SetActive(false);
            }
        }
        // Second pass starts the row at minus half that width. Example: kc = 100 and three shown
        // slots give 100 + 120 + 120 = 340, so x values -170, -50 and 70.
        pos = -pos / 2;
        ind = 0;
        for (int j = 0; j < ListPowerActive.Count; j++)
        {
            if (j < ListDataPower.Count)
            {
                if (ListPowerActive[j])
                {
                    OMCommon.SetNewX(ArrPowers[j], pos + ind * kc * 1.2f);
                    ind++;
                }
            }
        }
    }

    void flashingLevel()
    {
        // Each tick fades the text out over 0.3 s, swaps it, then fades it back in; the first tick
        // shows "LVL" because isLVL starts false.
        OMCommon.AlphaCanvasGroup(TextLevelCharacter.gameObject, 0, 0.3f, 1).setOnComplete(() =>
        {
            if (isLVL)
            {
                if (Player == PlayerPosition.BOTTOM)
                {
                    TextLevelCharacter.text = GameData.Instance.UserPlayerBottom.Level + "";
                }
                else
                {
                    TextLevelCharacter.text = GameData.Instance.UserPlayerTop.Level + "";
                }
            }
            else
            {
                TextLevelCharacter.text = "LVL";
            }
            isLVL = !isLVL;
            OMCommon.AlphaCanvasGroup(TextLevelCharacter.gameObject, 1, 0.3f);
        });
    }
    public void SetUpData(Sprite avatar, Sprite flag, string nameM, int level, Color32 c)
    {
        // Bounds the avatar name's font size between 45 and 60.
        AvatarBase.maxSizeName = 60;
        AvatarBase.minSizeName = 45;
        AvatarBase.PositionPos = Player;
        AvatarBase.StartAvatarObj(nameM, level, avatar, flag);
    }
    public void ShowMoneyText()
    {
        TextCoffee.gameObject.SetActive(true);
        Ulti.AlphaCanvasGroup(TextCoffee.gameObject, 1, 0.5f);
    }
    public void EffectFlyCoffee(Vector3 pos, AlignTextIcon TempMoney, int numberBean)
    {
        // add uses integer division: a bet of 100 over 3 coins sends 33 per coin, 99 in all.
        // numberBean must be positive.
        int numberBeanTemp = numberBean;
        // Read once here, before the last coin's flight sets the text to 0, so the full amount is
        // later taken off TempMoney.
        int scoreMoneyTempMoved = TextCoffee.score;
        int add = TextCoffee.score / numberBeanTemp;
        for (int i = 0; i < numberBeanTemp; i++)
        {
            // A per-iteration copy for the closures; capturing i directly would give all of them
            // the loop's final value.
            int order = i;
            GameObject cof = Instantiate(PrefabBgCoffee, IconCoffee.transform.position, Quaternion.identity);
            cof.transform.parent = base.gameObject.transform.parent.transform;
            cof.transform.localScale = base.gameObject.transform.parent.transform.localScale;
            if (!GameData.Instance.IsBetByGold)
            {
                cof.GetComponent<Image>().sprite = OMManagerMain.Instance.IconDiamond;
            }
            else
            {
                cof.GetComponent<Image>().sprite = OMManagerMain.Instance.IconGold;
            }
            cof.GetComponent<Image>().SetNativeSize();

            // Each coin first scatters near the icon, staggered by 0.05 s per coin, then flies to
            // pos over 1.1 s with easeInBack and is destroyed on arrival.
            moveObj(cof).setOnComplete(() =>
            {
                LeanTween.move(cof, pos, 1.1f).setOnComplete(() =>
                {
                    if (callBackEndEffect != null)
                    {
                        callBackEndEffect(Player, add);
                    }

                    Destroy(cof);
                }).setOnStart(() =>
                {
                    // Only the last coin clears and fades the amount, so it stays visible until
                    // the final coin leaves.
                    if (order == numberBeanTemp - 1)
                    {
                        TextCoffee.SetText(0);
                        Ulti.AlphaCanvasGroup(TextCoffee.gameObject, 0, 0.5f);
                    }
                    if (Player == PlayerPosition.BOTTOM)
                    {
                        if (order == numberBeanTemp - 1)
                        {
                            TopBarAvatar.Instance.UpdateGoldAndDiamond(-GameData.Instance.BetMoneyOnlineMode, GameData.Instance.IsBetByGold ? TypeMoney.GOLD : TypeMoney.DIAMOND);                            
                            TempMoney.AddScore(-scoreMoneyTempMoved, true);
                            Ulti.AlphaCanvasGroup(TempMoney.gameObject, 0, 0.5f);
                        }
                    }
                }).setEase(LeanTweenType.easeInBack);
            }).setDelay(order * 0.05f);
        }
    }
    /// <summary>
    /// Fades the coin in and moves it over 0.4 s to a random point within 1 unit on x and y of the
    /// coin icon; the tween is returned so the caller can chain the flight and delay.
    /// </summary>
    LTDescr moveObj(GameObject cof)
    {
        Ulti.AlphaCanvasGroup(cof, 1, 0.4f);
        Vector3 p = IconCoffee.transform.position;
        p.x += Random.Range(-1f, 1f);
        p.y += Random.Range(-1f, 1f);
        return LeanTween.move(cof, p, 0.4f).setEase(LeanTweenType.easeInOutQuint);
    }

    public Sprite GetSpriteCharacter()
    {
        return CharacterImg.sprite;
    }
}
