/*
 * Sets up a mini-game entry card, fades it in on Start, and fades and slides it out before
 * destroying it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ButtonMiniGame : MonoBehaviour
{
    public Image Logo;
    public Image Black;
    public Text TextName;
    public Text Description;

    CanvasGroup canvasG;
	// Use this for initialization
	void Start () {
        // HideAlpha uses this cached CanvasGroup, so it must not run before Start.
        canvasG = GetComponent<CanvasGroup>();
        ShowAlpha();
	}

    public void SetData(string nameG, string des, Sprite sprite)
    {
        TextName.text = nameG;
        Description.text = des;
        Logo.GetComponent<Image>().sprite = sprite;
    }

    void ShowAlpha()
    {
        canvasG.alpha = 0;
        LeanTween.alphaCanvas(canvasG, 1, 0.5f).setEase(LeanTweenType.easeOutQuint);
    }

    public void HideAlpha(bool isPreClick)
    {
        canvasG.alpha = 1;
        LeanTween.alphaCanvas(canvasG, 0, 0.5f).setOnComplete(()=> {
            Destroy(this.gameObject);
        }).setEase(LeanTweenType.easeOutQuint);

        // The card moves 4 world units down when isPreClick is true and 4 up otherwise, while it
        // fades over 0.5 seconds.
        Vector3 target = this.transform.position;
        if(isPreClick)
        {
            target.y -= 4;
        }
        else
        {
            target.y += 4;
        }
        LeanTween.move(this.gameObject, target, 0.5f).setEase(LeanTweenType.easeOutQuint);
    }

    public void GrayScalseImage(Color32 c)
    {
        GetComponent<Image>().color = c;
    }
}
