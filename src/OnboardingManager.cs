/*
 * Runs the five-slide onboarding carousel. StartOnboarding builds slide 0, and swipes or dot
 * buttons call createOneIntro, which fades and destroys the previous slide, instantiates the next
 * from PrefabIntro and starts it. Reaching slide 4 hides Skip and the dots and stops swiping. The
 * last slide's end callback, or Skip, ends onboarding and moves the step from ONBOARDING_START to
 * ONBOARDING_SHOW_INTRO.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class OnboardingManager : MonoBehaviour
{
	private void Start()
	{
		this.canSwipe = true;
		this.ButtonSkip.onClick.AddListener(delegate()
		{
			this.endAnimationIntro5();
		});
	}

	public void StartOnboarding()
	{
		this.currentIndexIntro = 0;
		this.createOneIntro(this.currentIndexIntro);
	}

	/// <summary>
	/// A left-to-right swipe goes back one slide and the other direction goes forward. The index
	/// stays within 0..4, and at either end nothing is rebuilt.
	/// </summary>
	private void swipeToSwitch(bool isLefttoR)
	{
		if (isLefttoR)
		{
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
			if (this.currentIndexIntro > 4)
			{
				this.currentIndexIntro = 4;
				return;
			}
		}
		this.createOneIntro(this.currentIndexIntro);
	}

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

	/// <summary>
	/// Clicking a dot moves one slide toward it, not straight to it: from slide 1, tapping dot 3
	/// goes to slide 2. The current slide's dot gets no listener.
	/// </summary>
	private void addListennerButtonDot(int indexButton)
	{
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

	private void createOneIntro(int index)
	{
		// canSwipe is set true only in Start, so once slide 4 is shown, swipes and dot taps stay
		// off for this manager.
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
			// The closure keeps its own reference because saveCurrentIntroObj is replaced by the
			// new slide at the end of this method, before the fade finishes.
			GameObject tempClone = this.saveCurrentIntroObj;
			OMCommon.AlphaCanvasGroup(this.saveCurrentIntroObj, 0f, 0.5f, 1f).setOnComplete(delegate
			{
				UnityEngine.Object.Destroy(tempClone);
			});
		}
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.PrefabIntro[index]);
		// Setting the parent this way keeps the world position, so local position and scale are
		// reset afterwards.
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
			OnBoardingIntro2 intro2 = gameObject.GetComponent<OnBoardingIntro2>();
			intro2.StartIntro(true);
			break;
		}
		case 3:
		{
			OnBoardingIntro3 intro3 = gameObject.GetComponent<OnBoardingIntro3>();
			intro3.StartIntro(true);
			break;
		}
		case 4:
		{
			OnBoardingIntro4 intro4 = gameObject.GetComponent<OnBoardingIntro4>();
			intro4.StartIntro(true);
			break;
		}
		case 5:
		{
			OnBoardingIntro5 intro5 = gameObject.GetComponent<OnBoardingIntro5>();
			intro5.StartIntro(true);
			intro5.callBackEndAnimation = new CallBackEndAnimation(this.endAnimationIntro5);
			break;
		}
		}
		this.saveCurrentIntroObj = gameObject;
	}

	private void endAnimationIntro5()
	{
		// The manager's object is destroyed after the fade, but the step change and
		// callBackEndAnimation happen at once.
		OMCommon.AlphaCanvasGroup(this.ThisCanvas, 0f, 0.5f, 1f).setOnComplete(delegate
		{
			UnityEngine.Object.Destroy(base.gameObject);
		});
		if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_START)
		{
			GameData.Instance.OnBoardingStep = EnumStepOnBoarding.ONBOARDING_SHOW_INTRO;
		}
		if (this.callBackEndAnimation != null)
		{
			this.callBackEndAnimation();
		}
	}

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
			// A press whose world X exceeds 1.91 skips only the rest of this frame; firstPressPos
			// is still recorded, so its release is still measured.
			if (Camera.main.ScreenToWorldPoint(Input.mousePosition).x > 1.91f)
			{
				this.swipeTime = 0f;
				return;
			}
		}
		if (Input.GetMouseButtonUp(0) && !this.isRunEffect)
		{
			this.currentSwipe = (Vector2)Input.mousePosition - this.firstPressPos;
			// A swipe needs more than 40 pixels horizontally and a normalized X above 0.4, which
			// means within about 66 degrees of horizontal. Example: a drag of (100, 50) has a
			// normalized X of about 0.89, so it counts as left-to-right and goes back a slide.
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

	public GameObject ContainerIntro;

	public GameObject[] PrefabIntro;

	public Image Background;

	public Button[] DotObj;

	public Button ButtonSkip;

	public GameObject ThisCanvas;

	public CallBackEndAnimation callBackEndAnimation;

	private int currentIndexIntro;

	private float swipeTime;

	private Vector2 firstPressPos;

	private Vector2 currentSwipe;

	private bool isRunEffect;

	private bool canSwipe;

	private string[] colorBackground = new string[]
	{
		"dce3ce",
		"cfdfe2",
		"fcd0c5",
		"feddb3",
		"dce3ce"
	};

	private GameObject saveCurrentIntroObj;
}
