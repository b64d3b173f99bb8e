/*
 * Drives a gacha price button that alternates every second between the normal price and a sale
 * price, shown with a sale message. SetText must run before SetTextCheap, which derives the sale
 * price from the saved amount. TurnOnFlashingDisplay starts the alternation. SetTextInfo replaces
 * everything with a plain info text, stops the flashing and blocks it from starting again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ButtonFlashingGacha : MonoBehaviour
{
    public AlignTextIcon TextNormal;
    public AlignTextIconText TextCheap;
    public Text TextInfo;
    public Text TextMessageForSale;
    private TypeMoney saveTypeMoney;
    private int saveMoney;
    private bool IsNotExistCharacter;
    public void SetUpButon(TypeMoney type)
    {
        saveTypeMoney = type;        
    }
    public void SetTextInfo(string text)
    {
        IsNotExistCharacter = true;
        // Stopping by name works only because flashing is always started by name.
        StopCoroutine("flashing");
        TextNormal.gameObject.SetActive(false);
        TextCheap.gameObject.SetActive(false);
        TextMessageForSale.gameObject.SetActive(false);
        TextInfo.gameObject.SetActive(true);
        TextInfo.text = text;
    }
    public void SetText(int number)
    {
        saveMoney = number;
        TextNormal.SetText(number, false);
    }
    public void SetTextCheap(int percentSale)
    {
        float valuePercent = ((float)percentSale)/100;
        // The shown price is the given percent of saveMoney, rounded down; 250 at 30 gives 75.
        int valueMoney = Mathf.FloorToInt(saveMoney * valuePercent);
        TextCheap.SetText(valueMoney + string.Empty);
        
        if(saveTypeMoney == TypeMoney.GOLD)
        {
            TextMessageForSale.text = "Now only!";
        }
        else
        {
            TextMessageForSale.text = "Limited time! " + percentSale + "% off!";
        }
    }
    public void TurnOnFlashingDisplay()
    {
        if(!IsNotExistCharacter)
        {
            StartCoroutine("flashing", true);
            TextMessageForSale.gameObject.SetActive(true);
        }
    }
    IEnumerator flashing(bool isTurnOn)
    {
        yield return new WaitForSeconds(1f);
        // Each run waits one second, shows one price, then starts itself again with the flag
        // flipped, so the prices alternate until stopped.
        if(isTurnOn)
        {
            TextNormal.gameObject.SetActive(false);
            TextCheap.gameObject.SetActive(true);
        }
        else
        {
            TextNormal.gameObject.SetActive(true);
            TextCheap.gameObject.SetActive(false);
        }
        isTurnOn = !isTurnOn;
        StartCoroutine("flashing", isTurnOn);
    }
}
