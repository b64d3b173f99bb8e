/*
 * Animates a brain button and its background between a resting spot and a raised spot, hiding the
 * pipe, add-character and connector groups while raised. Each Start effect records the resting
 * positions, and the matching Quit effect moves back to them, so a Quit must follow its Start.
 * onEndEffect reports false once raised and true when leaving. isClick blocks repeat button clicks
 * until a Quit fade-in ends. While the object is enabled, the pipe images wiggle with a random
 * angle and period.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BrainAtHomeEffect : MonoBehaviour
{
    public CanvasGroup pipeObj;
    public CanvasGroup AddCharacterObj;
    public CanvasGroup ConnectorObj;
    public CanvasGroup BgBrain;
    public Button ButtonBrain;
    public Image[] FullBrain;
    public Image[] FullBrainFake;
    public GameObject[] ImagePipes;
    public OnClickButton onClickButton;
    public OnEndEffect onEndEffect;

    /// <summary>
    /// Resting euler angles of each pipe, index-matched to ImagePipes. The wiggle starts from them
    /// and OnDisable restores them.
    /// </summary>
    private List<Vector3> posImagePipes = new List<Vector3>();
    public delegate void OnClickButton();
    public delegate void OnEndEffect(bool isOut);
    
    void Start()
    {
        // The first Start records the pipes' resting angles and starts the wiggle; on later
        // enables, OnEnable restarts it.
        if (isFirst)
        {
            savePosImagePipe();
            rotatePipeImage();
            isFirst = false;
        }
        ButtonBrain.onClick.AddListener(() =>
        {
            // isClick drops on the first click, so onClickButton fires once until a Quit effect's
            // connector fade-in sets it again.
            if (onClickButton != null && isClick)
            {
                isClick = false;
                onClickButton.Invoke();
            }
        });
    }
    public void UpdateAllBrain(float L)
    {
        // Sets every brain image to the same fill; Image fill runs from 0 to 1.
        for (int i = 0; i < FullBrain.Length; i++)
        {
            UpdateFullBrain(i, L);
        }
    }
    public void UpdateFullBrain(int index, float fill)
    {
        FullBrain[index].fillAmount = fill;
    }
    public float GetFillAmount(int index)
    {
        return FullBrain[index].fillAmount;
    }
    public void StartEffectMoveBrain()
    {
        // Positions are captured before anything moves, so QuitEffectMoveBrain can return to them.
        oldPos = ButtonBrain.transform.position;
        oldPosBrainStroke = BgBrain.transform.position;
        alphaCanvas(ConnectorObj, 0);
        alphaCanvas(AddCharacterObj, 0);
        alphaCanvas(pipeObj, 0).setOnComplete(() =>
        {

        });
        float add = 3.4f;
        // up
        LeanTween.scaleY(BgBrain.gameObject, 0.8f, 0.05f).setLoopPingPong(1);
        // The rise begins only when the button's squash completes.
        LeanTween.scaleY(ButtonBrain.gameObject, 0.8f, 0.05f).setLoopPingPong(1).setOnComplete(() =>
        {
            Vector3 pos = BgBrain.transform.position;
            pos.y += add;
            LeanTween.move(BgBrain.gameObject, pos, 0.4f).setEase(LeanTweenType.easeOutQuint);
            pos = ButtonBrain.transform.position;
            pos.y += add;
            LeanTween.move(ButtonBrain.gameObject, pos, 0.4f).setOnComplete(() =>
            {
                // The parent's Mask and Image are switched off only after the rise finishes, and
                // then listeners hear false.
                BgBrain.transform.parent.GetComponent<Mask>().enabled = false;
                BgBrain.transform.parent.GetComponent<Image>().enabled = false;
                if (onEndEffect != null)
                {
                    onEndEffect.Invoke(false);
                }

            }).setEase(LeanTweenType.easeOutQuint);
        });
    }

    public void StartEffectMoveBrainLevelUp()
    {
        // Unlike StartEffectMoveBrain, the mask goes off and the fake brain is shown before
        // anything moves, there is no squash, and the rise is 1.4 instead of 3.4.
        BgBrain.transform.parent.GetComponent<Mask>().enabled = false;
        BgBrain.transform.parent.GetComponent<Image>().enabled = false;
        FullBrainFake[0].transform.parent.gameObject.SetActive(true);
        
        oldPos = ButtonBrain.transform.position;
        oldPosBrainStroke = BgBrain.transform.position;
        alphaCanvas(ConnectorObj, 0);
        alphaCanvas(AddCharacterObj, 0);
        alphaCanvas(pipeObj, 0).setOnComplete(() =>
        {

        });
        float add = 1.4f;
        // up
        Vector3 pos = BgBrain.transform.position;
        pos.y += add;
        LeanTween.move(BgBrain.gameObject, pos, 0.4f).setEase(LeanTweenType.easeOutQuint);

        // The fake brain's parent rises with the rest, and its starting position is stored for
        // QuitEffectMoveBrainLevelUp.
        pos = FullBrainFake[0].transform.parent.gameObject.transform.position;
        oldPosFillBrainFake = pos;
        pos.y += add;
        LeanTween.move(FullBrainFake[0].transform.parent.gameObject, pos, 0.4f).setEase(LeanTweenType.easeOutQuint);

        pos = ButtonBrain.transform.position;
        pos.y += add;
        LeanTween.move(ButtonBrain.gameObject, pos, 0.4f).setOnComplete(() =>
        {
            if (onEndEffect != null)
            {
                onEndEffect.Invoke(false);
            }

        }).setEase(LeanTweenType.easeOutQuint);
    }
    public void EffectScaleFakeBrain()
    {
        for (int i = 0; i < FullBrainFake.Length; i++)
        {
            // This per-iteration copy lets each completion callback see its own index rather than
            // the shared loop variable.
            int order = i;
            LeanTween.scale(FullBrainFake[i].gameObject, Vector3.zero, 0.5f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
            {
                // The first fake's completion hides the shared parent. Each fake is then reset to
                // full scale so it is not left invisible next time it is shown.
                if (order == 0)
                {
                    FullBrainFake[0].transform.parent.gameObject.SetActive(false);
                }
                FullBrainFake[order].transform.localScale = Vector3.one;
            });
        }
    }
    public void QuitEffectMoveBrainLevelUp()
    {
        // Listeners hear true before the return motion starts.
        if (onEndEffect != null)
        {
            onEndEffect.Invoke(true);
        }
        BgBrain.transform.parent.GetComponent<Mask>().enabled = true;
        BgBrain.transform.parent.GetComponent<Image>().enabled = true;
        // The groups fade back in after a 0.2 s delay, and isClick returns only when the connector
        // fade ends, about 0.7 s in.
        alphaCanvas(pipeObj, 1).setDelay(0.2f);
        alphaCanvas(AddCharacterObj, 1).setDelay(0.2f);
        alphaCanvas(ConnectorObj, 1).setDelay(0.2f).setOnComplete(() =>
        {
            isClick = true;
        });
        // down
        LeanTween.move(BgBrain.gameObject, oldPosBrainStroke, 0.4f).setEase(LeanTweenType.easeInQuint);
        LeanTween.move(FullBrainFake[0].transform.parent.gameObject, oldPosFillBrainFake, 0.4f).setEase(LeanTweenType.easeInQuint);
        LeanTween.move(ButtonBrain.gameObject, oldPos, 0.4f).setEase(LeanTweenType.easeInQuint).setOnComplete(() =>
        {
            // A smaller squash to 0.9 marks the landing.
            LeanTween.scaleY(BgBrain.gameObject, 0.9f, 0.05f).setLoopPingPong(1);
            LeanTween.scaleY(ButtonBrain.gameObject, 0.9f, 0.05f).setLoopPingPong(1);
        });
    }
    public void QuitEffectMoveBrain()
    {
        if (onEndEffect != null)
        {
            onEndEffect.Invoke(true);
        }
        alphaCanvas(pipeObj, 1).setDelay(0.2f);
        alphaCanvas(AddCharacterObj, 1).setDelay(0.2f);
        alphaCanvas(ConnectorObj, 1).setDelay(0.2f).setOnComplete(() =>
        {
            isClick = true;
        });
        BgBrain.transform.parent.GetComponent<Mask>().enabled = true;
        BgBrain.transform.parent.GetComponent<Image>().enabled = true;
        // down
        LeanTween.move(BgBrain.gameObject, oldPosBrainStroke, 0.4f).setEase(LeanTweenType.easeInQuint);
        LeanTween.move(ButtonBrain.gameObject, oldPos, 0.4f).setEase(LeanTweenType.easeInQuint).setOnComplete(() =>
        {
            LeanTween.scaleY(BgBrain.gameObject, 0.9f, 0.05f).setLoopPingPong(1);
            LeanTween.scaleY(ButtonBrain.gameObject, 0.9f, 0.05f).setLoopPingPong(1);
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.brain_attach);
        });
    }
    private LTDescr alphaCanvas(CanvasGroup canvasGr, float alpha, OnEndEffect end = null)
    {
        // Starting from the opposite alpha makes every fade run its full range; a fade to 0 starts
        // at 1. The 0.5 s tween is returned so callers can add a delay or a completion.
        canvasGr.alpha = 1 - alpha;
        return LeanTween.alphaCanvas(canvasGr, alpha, 0.5f);
    }
    private void rotatePipeImage()
    {
        for (int i = 0; i < ImagePipes.Length; i++)
        {
            // Random.Range(6, 10) on ints gives 6 to 9 degrees, and the float range gives a period
            // of 7 to 12 s.
            vibrateItem(ImagePipes[i], posImagePipes[i], Random.Range(6, 10), Random.Range(7f, 12f));
        }
    }
    private void vibrateItem(GameObject obj, Vector3 rotateStart, int GocRung, float time)
    {
        // GocRung / 2 is integer division, so 7 starts the pipe at z - 3 and swings it up to z +
        // 7.
        obj.transform.localEulerAngles = new Vector3(rotateStart.x, rotateStart.y, rotateStart.z - (GocRung / 2));
        LeanTween.rotate(obj, new Vector3(rotateStart.x, rotateStart.y, rotateStart.z + GocRung), time).setLoopPingPong().setOnComplete(() =>
        {
          
        });
    }
    private void savePosImagePipe()
    {
        for (int i = 0; i < ImagePipes.Length; i++)
        {
            posImagePipes.Add(ImagePipes[i].transform.localEulerAngles);
        }
    }
    private void OnEnable()
    {
        // On the very first enable this runs before Start, while isFirst is still true, so Start
        // starts the wiggle instead.
        if (!isFirst)
        {
            rotatePipeImage();
        }
    }
    void OnDisable()
    {
        for (int i = 0; i < ImagePipes.Length; i++)
        {
            // Cancelling each pipe's tweens and restoring its saved angle leaves the pipes at rest
            // for the next enable.
            LeanTween.cancel(ImagePipes[i]);
            ImagePipes[i].transform.localEulerAngles = posImagePipes[i];
        }
    }
    /// <summary>
    /// Resting positions filled in by the Start effects; until then they are zero, so a Quit call
    /// would move things to the world origin.
    /// </summary>
    private Vector3 oldPos = Vector3.zero;
    private Vector3 oldPosBrainStroke = Vector3.zero;
    private Vector3 oldPosFillBrainFake = Vector3.zero;
    private bool isClick = true;
    private bool isFirst = true;
}
