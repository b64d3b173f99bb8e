using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x0200048B RID: 1163
public class OnboardingManager : MonoBehaviour
{
	// Token: 0x06002C84 RID: 11396 RVA: 0x0004C39F File Offset: 0x0004A59F
	private void Start()
	{
		// Swiping is allowed from the start; createOneIntro turns it off only on the last slide.
		this.canSwipe = true;
		this.ButtonSkip.onClick.AddListener(delegate()
		{
			// Skip jumps straight to the end routine without showing the remaining slides.
			this.endAnimationIntro5();
		});
	}

	// Token: 0x06002C85 RID: 11397 RVA: 0x0004C397 File Offset: 0x0004A597
	public void StartOnboarding()
	{
		this.currentIndexIntro = 0;
		this.createOneIntro(this.currentIndexIntro);
	}

	// Token: 0x06002C86 RID: 11398 RVA: 0x0010FBC8 File Offset: 0x0010DDC8
	private void swipeToSwitch(bool isLefttoR)
	{
		if (isLefttoR)
		{
			// isLefttoR means a rightward swipe, which goes back one slide. The index is clamped
			// to 0..4, and at either end no new slide is created.
			this.currentIndexIntro--;
			if (this.currentIndexIntro < 0)
			{
				this.currentIndexIntro = 0;
				return;
			}
		}
		else
		{
			this.currentIndexIntro++;
			// 4 is the last index, so PrefabIntro and colorBackground need five entries.
			if (this.currentIndexIntro > 4)
			{
				this.currentIndexIntro = 4;
				return;
			}
		}
		this.createOneIntro(this.currentIndexIntro);
	}

	// Token: 0x06002C87 RID: 11399 RVA: 0x0010FC28 File Offset: 0x0010DE28
	private void showDot(int index)
	{
		for (int i = 0; i < this.DotObj.Length; i++)
		{
			if (i == index)
			{
				// Uses the second Image found under each dot, which GetComponentsInChildren
				// returns after the dot's own Image; each dot needs at least two Image components.
				// Inactive ones count too: the last slide hides the dots before they are coloured.
				this.DotObj[i].GetComponentsInChildren<Image>(true)[1].color = OMManagerMain.Instance.ColorOffWhite;
			}
			else
			{
				this.DotObj[i].GetComponentsInChildren<Image>(true)[1].color = OMManagerMain.Instance.ColorBlueDarkDack;
			}
			this.addListennerButtonDot(i);
		}
	}

	// Token: 0x06002C88 RID: 11400 RVA: 0x0010FC9C File Offset: 0x0010DE9C
	private void addListennerButtonDot(int indexButton)
	{
		// Listeners are cleared every refresh so they never stack up. The current dot gets none.
		this.DotObj[indexButton].onClick.RemoveAllListeners();
		if (this.currentIndexIntro == indexButton)
		{
			return;
		}
		this.DotObj[indexButton].onClick.AddListener(delegate()
		{
			if (!this.canSwipe)
			{
				return;
			}
			// A dot click moves one slide toward the target, not straight to it.
			if (indexButton < this.currentIndexIntro)
			{
				this.swipeToSwitch(true);
			}
			else
			{
				this.swipeToSwitch(false);
			}
		});
	}

	// Token: 0x06002C89 RID: 11401 RVA: 0x0010FD04 File Offset: 0x0010DF04
	private void createOneIntro(int index)
	{
		// Reads currentIndexIntro rather than index; every caller passes the same value. On the
		// last slide, Skip, the dots and swiping are all disabled, so the slide ends only through
		// its own callback.
		if (this.currentIndexIntro == 4)
		{
			this.ButtonSkip.gameObject.SetActive(false);
			this.DotObj[0].transform.parent.gameObject.SetActive(false);
			this.canSwipe = false;
		}
		else
		{
			this.ButtonSkip.gameObject.SetActive(true);
			this.DotObj[0].transform.parent.gameObject.SetActive(true);
		}
		this.showDot(index);
		this.Background.color = Ulti.HexToColor32(this.colorBackground[index], byte.MaxValue);
		if (this.saveCurrentIntroObj != null)
		{
			// Captured in a local so the callback destroys the old slide even after
			// saveCurrentIntroObj points to the new one.
			GameObject tempClone = this.saveCurrentIntroObj;
			OMCommon.AlphaCanvasGroup(this.saveCurrentIntroObj, 0f, 0.5f, 1f).setOnComplete(delegate
			{
				UnityEngine.Object.Destroy(tempClone);
			});
		}
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.PrefabIntro[index]);
		// Setting parent keeps world position, so the local position and scale are reset right
		// after.
		gameObject.transform.parent = this.ContainerIntro.transform;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
		switch (index + 1)
		{
		case 1:
		{
			OnBoardingIntro1 component = gameObject.GetComponent<OnBoardingIntro1>();
			component.StartIntro(true);
			break;
		}
		case 2:
		{
			OnBoardingIntro2 component2 = gameObject.GetComponent<OnBoardingIntro2>();
			component2.StartIntro(true);
			break;
		}
		case 3:
		{
			OnBoardingIntro3 component3 = gameObject.GetComponent<OnBoardingIntro3>();
			component3.StartIntro(true);
			break;
		}
		case 4:
		{
			OnBoardingIntro4 component4 = gameObject.GetComponent<OnBoardingIntro4>();
			component4.StartIntro(true);
			break;
		}
		case 5:
		{
			OnBoardingIntro5 component5 = gameObject.GetComponent<OnBoardingIntro5>();
			component5.StartIntro(true);
			// Assigned after StartIntro, which is still in time because showEffect waits 4 s
			// before it reads the callback.
			component5.callBackEndAnimation = new CallBackEndAnimation(this.endAnimationIntro5);
			break;
		}
		}
		this.saveCurrentIntroObj = gameObject;
	}

	// Token: 0x06002C8A RID: 11402 RVA: 0x0010FEDC File Offset: 0x0010E0DC
	private void endAnimationIntro5()
	{
		OMCommon.AlphaCanvasGroup(this.ThisCanvas, 0f, 0.5f, 1f).setOnComplete(delegate
		{
			UnityEngine.Object.Destroy(base.gameObject);
		});
		// The step only moves from ONBOARDING_START, so skipping again on a later run does not
		// move it back.
		if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_START)
		{
			GameData.Instance.OnBoardingStep = EnumStepOnBoarding.ONBOARDING_SHOW_INTRO;
		}
		if (this.callBackEndAnimation != null)
		{
			this.callBackEndAnimation();
		}
	}

	// Token: 0x06002C8B RID: 11403 RVA: 0x0010FF64 File Offset: 0x0010E164
	private void Update()
	{
		if (!this.canSwipe)
		{
			return;
		}
		bool mouseButtonDown = Input.GetMouseButtonDown(0);
		if (mouseButtonDown)
		{
			this.firstPressPos = Input.mousePosition;
			// A press on the far right in world x resets swipeTime and skips storing the start
			// point for swipe checks. firstPressPos is still updated.
			if (Camera.main.ScreenToWorldPoint(Input.mousePosition).x > 1.91f)
			{
				this.swipeTime = 0f;
				return;
			}
		}
		if (Input.GetMouseButtonUp(0) && !this.isRunEffect)
		{
			this.currentSwipe = (Vector2)Input.mousePosition - this.firstPressPos;
			// A swipe needs more than 40 px of horizontal travel and a mostly horizontal direction
			// (normalized x above 0.4). swipeTime must also be under 0.5, but it is never
			// increased here, so that check always passes.
			if (this.currentSwipe.x > 40f && this.currentSwipe.normalized.x > 0.4f && (double)this.swipeTime < 0.5)
			{
				this.swipeToSwitch(true);
				this.swipeTime = 0f;
				return;
			}
			if (this.currentSwipe.x < -40f && this.currentSwipe.normalized.x < -0.4f && (double)this.swipeTime < 0.5)
			{
				this.swipeToSwitch(false);
				this.swipeTime = 0f;
				return;
			}
			this.swipeTime = 0f;
		}
	}

	// Token: 0x04002298 RID: 8856
	public GameObject ContainerIntro;

	// Token: 0x04002299 RID: 8857
	public GameObject[] PrefabIntro;

	// Token: 0x0400229B RID: 8859
	public Image Background;

	// Token: 0x0400229C RID: 8860
	public Button[] DotObj;

	// Token: 0x0400229D RID: 8861
	public Button ButtonSkip;

	// Token: 0x0400229E RID: 8862
	public GameObject ThisCanvas;

	// Token: 0x0400229F RID: 8863
	public CallBackEndAnimation callBackEndAnimation;

	// Token: 0x040022A0 RID: 8864
	private int currentIndexIntro;

	// Token: 0x040022A1 RID: 8865
	private float swipeTime;

	// Token: 0x040022A2 RID: 8866
	private Vector2 firstPressPos;

	// Token: 0x040022A3 RID: 8867
	private Vector2 currentSwipe;

	// Token: 0x040022A4 RID: 8868
	private bool isRunEffect;

	// Token: 0x040022A5 RID: 8869
	private bool canSwipe;

	// Token: 0x040022A6 RID: 8870
	private string[] colorBackground = new string[]
	{
		"dce3ce",
		"cfdfe2",
		"fcd0c5",
		"feddb3",
		"dce3ce"
	};

	// Token: 0x040022A7 RID: 8871
	private GameObject saveCurrentIntroObj;
}
