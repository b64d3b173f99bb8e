/*
 * Download-progress popup that fills a brain graphic through four pipe animations. Start returns
 * early when there is no internet connection. Otherwise each finished ball effect calls
 * endEffectBall, which starts the next pipe, adds 25 percent and advances the status text. After
 * the fourth effect the pipe list is empty, and the full-brain effect reveals the close button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PopOutUpdateApp : BrainDudePopOutBase
{
    public AllPipeLine AllPipeLineObj;
    public GameObject AllBrainObj;
    public GameObject BrainBg;
    public GameObject BrainFullObj;
    public Text TextPercent;
    public Text TextNote;
    public Text TextNote2;
    public Image EyesImage;
    /// <summary>
    /// Pipe ids still to play; runPipe removes one at random each time, so every id is used once.
    /// </summary>
    private List<int> list = new List<int>(){ 0, 1, 2, 3 };
    private List<string> arrStr = new List<string>() { "Downloading\nImages.", "Downloading\nAssets.", "Downloading\nMagic.", "Downloading\nMagic.", "Enjoy!" };
    private int per = 0;
    private int indexString = 0;
    private bool runEffect = false;

    string textValue = string.Empty;
    int dot = 1;
    public override void Start()
    {
        base.Start();
        if (!GameData.IsOfflineMode)
        {
            TopBarAvatar.Instance.HideAll();
        }
        bool isHaveNetwork = OMManagerMain.Instance.CheckHaveInterNet(null);
        if (!isHaveNetwork)
            return;

        TextPercent.text = per + "%";

        textValue = arrStr[indexString];
        setDot();
        StartCoroutine("ChangeDot");
        
        AllPipeLineObj.callBackEndEffect = endEffectBall;
        runPipe();
    }
    public override void clickButtonClose()
    {

        base.clickButtonClose();
        TopBarAvatar.Instance.ShowMeAlpha();
    }

     

    void runPipe()
    {
        if (list.Count <= 0)
        {
            runEffectFullBrain();
            return;
        }
        int rrr = Random.Range(0, list.Count);
        int ffff = list[rrr];
        list.RemoveAt(rrr);
        AllPipeLineObj.AddPer = 0.1f;
        AllPipeLineObj.CreateEffectBall(ffff, 10);
    }

    void endEffectBall()
    {
        runPipe();
        per += 25;
        TextPercent.text = per + "%";
        indexString++;
        textValue = arrStr[indexString];
        // After four effects indexString reaches 4 and per reaches 100. The last entry then shows
        // without dots in TextNote2, and the dot cycling stops.
        if (indexString == arrStr.Count-1)
        {
            StopCoroutine("ChangeDot");
            TextNote2.text = textValue;
            TextNote.gameObject.SetActive(false);
            TextNote2.gameObject.SetActive(true);
        }
        else
        {
           setDot();
        }
    }
    /// <summary>
    /// Guarded by runEffect so the brain animation and the close button run only once.
    /// </summary>
    void runEffectFullBrain()
    {
        if (runEffect)
            return;
        runEffect = true;
        OMCommon.MoveToYEnd(AllBrainObj, -60, 0.5f, LeanTweenType.easeOutQuint).setEase(LeanTweenType.easeOutBack);
        LeanTween.delayedCall(0.4f, () =>
        {
            EyesImage.gameObject.SetActive(false);
            Close.gameObject.SetActive(true);
            OMCommon.AlphaCanvasGroup(Close.gameObject, 1, 0.5f, 1);

        });

    }
    IEnumerator ChangeDot()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            // The dot count cycles 1, 2, 0, 1, changing once per second.
            dot = (dot + 1) % 3;
            setDot();
        }
    }
    void setDot()
    {
        string dotValue = new string('.', dot);
        TextNote.text = textValue + dotValue;
    }
}
