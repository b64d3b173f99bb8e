/*
 * Base class for each mini game tutorial, holding the shared hand, answer buttons and texts.
 * Subclasses override StartHTP to stage and play their demo. ResetHowToPlay raises the skip flag,
 * then StopHowToPlay halts the coroutine and hides the shared UI.
 */
using System;
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;


public class HowToPlayGenaralMiniGame : MonoBehaviour
{
    public Animator MagicHand;
    public CanvasGroup[] ThreeButton;
    public Text TextDes;
    public Text TextGreat;
    /// <summary>
    /// Set by ResetHowToPlay so that a fade-in callback still pending will not start the demo.
    /// </summary>
    [NonSerialized] public bool IsSkipButton = false;

    // Start is called before the first frame update
    void Start()
    {

    }
    public virtual void StartHTP()
    {

    }
    public void setAlphaBt(float alpha)
    {
        for (int i = 0; i < ThreeButton.Length; i++)
        {
            ThreeButton[i].alpha = alpha;
        }
    }
    public void setValueButton(List<string> list)
    {
        for (int i = 0; i < ThreeButton.Length; i++)
        {
            // The list needs at least as many entries as ThreeButton, and each button needs a
            // child Text.
            ThreeButton[i].GetComponentInChildren<Text>().text = list[i];
        }
    }
    public void StopHowToPlay()
    {
        MagicHand.gameObject.SetActive(false);
        // Stops only a coroutine that was started with this same string name.
        StopCoroutine("StarthowToPlay");
        setAlphaBt(0f);
        TextDes.gameObject.SetActive(false);
        TextGreat.gameObject.SetActive(false);
    }
    public virtual void ResetHowToPlay()
    {
        IsSkipButton = true;
        StopHowToPlay();
    }
}
