/*
 * A tab button with two ways to show that it is active: sliding BgHome along local x, or switching
 * the alpha of its own image and BgHome. isActive stops repeated activations; deactivation always
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class OneButtonTab : MonoBehaviour
{
    public Image Icon;
    public Image BgHome;
    public Image mySprite;
    public Color32 colorMe;
	private bool isActive;

	/// <summary>
	/// Each enable resets both images to colorMe, including its alpha, which overrides any alpha
	/// set by the local methods.
	/// </summary>
	private void OnEnable()
	{
        mySprite.color = colorMe;
        BgHome.color = colorMe;
	}

    public void ChangeColor(float duration)
    {
    }

    public void SetActiveButton()
    {
		if (isActive)
		{
			return;
		}
		isActive = true;

        // Cancelling first stops an in-progress slide from fighting the new one.
        LeanTween.cancel(BgHome.gameObject);
        LeanTween.moveLocalX(BgHome.gameObject, 0, 0.5f).setEase(LeanTweenType.easeOutQuint);
    }

    public void SetActiveButtonLocal()
    {
        if (isActive)
            return;
        isActive = true;

        // 255 is fully opaque in a Color32 alpha byte, and 0 is invisible.
        setAlphaImage(gameObject.GetComponent<Image>(), 255);
        setAlphaImage(BgHome, 255);
    }

    public void SetInactiveButtonLocal()
    {
        isActive = false;
        setAlphaImage(gameObject.GetComponent<Image>(), 0);

        setAlphaImage(BgHome, 0);
    }

    void setAlphaImage(Image img, byte alpha)
    {
        Color32 c = img.color;
        c.a = alpha;
        img.color = c;
    }

    public void SetInactiveButton()
    {
		isActive = false;
        LeanTween.cancel(BgHome.gameObject);
        // Slides BgHome to local x -300 over 0.5 s.
        LeanTween.moveLocalX(BgHome.gameObject, -300, 0.5f).setEase(LeanTweenType.easeOutQuint);
    }
}
