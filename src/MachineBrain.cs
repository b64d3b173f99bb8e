/*
 * Plays the end-of-round transition: the player's earned metric balls fly into a brain machine,
 * and the scene then fades back to the online home view. StartEffect spawns one physics ball per
 * earned ball, picks an animation by ball count and starts the timed waitToShowMachine coroutine.
 * After about six seconds, effectBeforeQuit closes the scene, or during the profile onboarding
 * step the onboarding flow takes over and ends through onBoardingWaitToEnd. Outside that step,
 * tapping ButtonCover runs cancelEffect to skip ahead, and isClickMe blocks it once the sequence
 * has reached its end or been cancelled. The two looping sounds are kept in fields so each exit
 * path can stop them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MachineBrain : MonoBehaviour {
	public GameObject PrefabBallMoveArray;
	public CanvasGroup     Background;
	public Button ButtonCover;
	public CanvasGroup MachineBodyObj;
	public GameObject ContainerBall;
	public AllPipeLine AllPipeLineObj;
	public GameObject[] ArrFillBodyMachine;
	public GameObject PageShowResult;
	public GameObject TopObj;
	public GameObject BottomObj;
	public CanvasGroup PipeObj;
	public Image BodyCharacter;

	public Animator AnimationObj;

	public OMFinish OMFinishObj;
	public FinishOnboarding OnboardingObj;

	bool isClickMe = false;
	bool isStillOnboarding;

	List<OneDataCharacter> ListCharacters;

	GameObject saveSoundMachine;
	GameObject saveSoundBuildingBuble;

	OMBubbleText saveBubble;

	void Start () {
		// During profile onboarding the cover button does not get cancelEffect;
		// waitToShowOnboarding later gives it a login-page listener instead.
		if(GameData.Instance.OnBoardingStep != EnumStepOnBoarding.ONBOARDING_PROFILE)
			ButtonCover.GetComponent<Button>().onClick.AddListener(cancelEffect);
		ListCharacters = OMManagerMain.Instance.assetData.ListCharacters;
		// The machine body shows the sprite of the bottom player's current character.
		OneDataCharacter data = ListCharacters [GameData.Instance.UserPlayerBottom.CurrentIndexCharacter];
		BodyCharacter.sprite = data.SpriteCharacter;

	}

	public void StartEffect(OMBubbleText bubble){
		saveBubble = bubble;
        SoundManager.Instance.ChangeVolumeMusicBackground(0.5f);
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.bubble_pop, false);

        List<GameObject> listMove = new List<GameObject> ();
		int totalBalls = bubble.totalBalls;

		// Each ball starts at one of the bubble's metric icons, scaled to 0.3 and pushed in a
		// random direction by setData.
		for (int i = 0; i < totalBalls; i++) {
			GameObject obj = Instantiate (PrefabBallMoveArray);
			obj.transform.parent = ContainerBall.transform;
			float scale = 0.3f;
			obj.transform.localScale = new Vector3 (scale, scale, scale);

			setData (obj, bubble, i);

			listMove.Add (obj);
		}
		// The animation is picked by count: 0 balls plays AnimationNoBall, 1 to 19 play
		// AnimationLittleBall, and 20 or more play AnimationMoreBall.
		if (totalBalls == 0) {
			AnimationObj.Play ("AnimationNoBall");
		} else if (totalBalls < 20) {
			AnimationObj.Play ("AnimationLittleBall");
		} else {
			AnimationObj.Play ("AnimationMoreBall");
		}
		// The coroutine is started by name so cancelEffect can stop it with the string overload of
		// StopCoroutine.
		StartCoroutine ("waitToShowMachine", listMove);
	}
	void setData(GameObject obj, OMBubbleText bubble, int i){
		// Balls are dealt to metrics in turn: with 3 metric types, balls 0, 3 and 6 go to slot 0
		// and ball 4 goes to slot 1.
		int metricIndex = i % bubble.numberTypeMetric;
		OneEarnMetric metric = bubble.GetMetrics (metricIndex);

		obj.transform.position = metric.IconImg.transform.position;
		obj.GetComponent<Image> ().color = metric.saveData.ColorIcon;

		obj.GetComponent<BallMoveArray> ().isDestroyWhenCollider = true;
		Rigidbody2D rb2D = obj.AddComponent<Rigidbody2D> ();
		rb2D.useAutoMass = true;
		rb2D.AddForce(new Vector2(Random.Range(-30f,30f),Random.Range(-30f,30f)));
	}

	float getYMoveMachine(){
		// Target local Y of the machine slide: 162 in the profile onboarding step, -172 otherwise.
		return GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_PROFILE ? 162 : -172;
	}

	IEnumerator waitToShowMachine(List<GameObject> list){
		yield return new WaitForSeconds (0.0f);


		// The result page, top and bottom are destroyed only after the background has faded in.
		Ulti.AlphaCanvasGroup (Background, 1.0f, 0.5f).setOnComplete (() => {
			Destroy(PageShowResult);
			Destroy(TopObj);
			Destroy(BottomObj);
		});

		LeanTween.moveLocalY (MachineBodyObj.gameObject, getYMoveMachine(), 5.8f).setOnComplete (() => {
			if(saveSoundBuildingBuble != null)
				Destroy (saveSoundBuildingBuble);
			if(saveSoundMachine != null)
				Destroy (saveSoundMachine);
		});
        saveSoundMachine = SoundManager.Instance.PlaySoundWithId (SoundMenuId.brain_machine_hum , true);

        yield return new WaitForSeconds (2.0f);
        saveSoundBuildingBuble = SoundManager.Instance.PlaySoundWithId(SoundMenuId.bubble_bubbling, true);

        // Each pipe gets totalBalls / numberTypeMetric balls by integer division, so 30 balls over
        // 3 metrics gives 10 each.
        AllPipeLineObj.StartCreateBall (OMFinishObj.listMetrics, saveBubble.totalBalls / saveBubble.numberTypeMetric);
		// listMetrics is indexed by fill-part index, so it needs at least as many entries as there
		// are fill parts; a part lights only if its metric earned something.
		for (int i = 0; i < ArrFillBodyMachine.Length; i++) {
			if(OMFinishObj.listMetrics[i].MoneyEarn > 0)
				ArrFillBodyMachine[i].SetActive (true);
		}
		if(GameData.Instance.OnBoardingStep != EnumStepOnBoarding.ONBOARDING_PROFILE)
			showHomeView ();
		yield return new WaitForSeconds (4.0f);

		// From here on cancelEffect returns at once, so the closing steps run only once.
		isClickMe = true;
		if (GameData.Instance.OnBoardingStep != EnumStepOnBoarding.ONBOARDING_PROFILE) {
			effectBeforeQuit ();
		} else {
			ShowOnBoarding ();
		}
	}

	public void ShowOnBoarding(){
		StartCoroutine ("waitToShowOnboarding");
	}
	IEnumerator waitToShowOnboarding(){
		// showHomeView and effectBeforeQuit read this flag to choose the onboarding variant.
		isStillOnboarding = true;
		OnboardingObj.gameObject.SetActive (true);

		OMCommon.AlphaCanvasGroup (OnboardingObj.gameObject, 1.0f,0.5f,1.0f);

		OnboardingObj.StartOnboarding (saveBubble, OMFinishObj.listMetrics);

		OnboardingObj.saveMachineBody = MachineBodyObj;
		yield return new WaitForSeconds (0.5f);

		// The login page opens either when the cover is tapped or after the four-second wait
		// below.
		ButtonCover.GetComponent<Button>().onClick.AddListener(() => {
			OnboardingObj.ShowLoginPage();
			ButtonCover.gameObject.SetActive(false);
		});

		// The onboarding object calls this when its own effect ends, which brings the machine back
		// and closes the scene.
		OnboardingObj.callBackEndEffect = () => {
			StartCoroutine("onBoardingWaitToEnd");
		};
		yield return new WaitForSeconds (4.0f);
		OnboardingObj.ShowLoginPage ();
		ButtonCover.gameObject.SetActive(false);
	}

	IEnumerator onBoardingWaitToEnd(){
		// The machine body's alpha and active state are restored before it slides to -170.
		MachineBodyObj.GetComponent<CanvasGroup> ().alpha = 1;
		MachineBodyObj.gameObject.SetActive (true);
		LeanTween.moveLocalY (MachineBodyObj.gameObject, -170, 0.5f);

		yield return new WaitForSeconds (0.2f);
		showHomeView ();

		yield return new WaitForSeconds (0.4f);
		effectBeforeQuit ();
	}

	void effectBeforeQuit(){
		if (saveSoundBuildingBuble != null)
			Destroy (saveSoundBuildingBuble);
		if(saveSoundMachine != null)
			Destroy (saveSoundMachine);

		// Both fades take one second; the back-button, music and avatar resets wait for the
		// background fade to finish.
		float time = 1.0f;
		LeanTween.alphaCanvas (MachineBodyObj, 0, time);
		LeanTween.alphaCanvas (Background, 0, time).setOnComplete (() => {

			MainMenu.Instance.RemoveOneBackButton();
			SoundManager.Instance.PlayMusicBackgroundId(SoundMenuId.music_upbeat_fun, true);
			Destroy(OMFinishObj.gameObject);
			if(isStillOnboarding){
				TopBarAvatar.Instance.ResetAll(true);
				// In onboarding the avatar is reset with true and then scaled 0.4 seconds later.
				LeanTween.delayedCall(0.4f, () => {
					TopBarAvatar.Instance.ScaleAvatar();
				});
			} else {
				TopBarAvatar.Instance.ResetAll(false);
			}
		
		});
	}
	void cancelEffect(){
		// Ignored once the sequence has reached its end or has already been cancelled.
		if (isClickMe)
			return;

		if (saveSoundBuildingBuble != null)
			Destroy (saveSoundBuildingBuble);
		if(saveSoundMachine != null)
			Destroy (saveSoundMachine);
		
		isClickMe = true;
		// These are destroyed here because cancelling the background tween drops the fade callback
		// that would otherwise destroy them.
		Destroy(PageShowResult);
		Destroy(TopObj);
		Destroy(BottomObj);
		StopCoroutine("waitToShowMachine");

		LeanTween.cancel (Background.gameObject);
		LeanTween.cancel (MachineBodyObj.gameObject);

		// Moves the machine to its target in 0.2 seconds instead of the 5.8-second slide.
		LeanTween.moveLocalY (MachineBodyObj.gameObject, getYMoveMachine(), 0.2f);
		AllPipeLineObj.StopCreateBall ();
		AllPipeLineObj.UpdateAllBrain ();
		if (GameData.Instance.OnBoardingStep != EnumStepOnBoarding.ONBOARDING_PROFILE) {
			StartCoroutine ("waitToQUit", 0.2f);
		}

	}
	IEnumerator waitToQUit(float time){
		showHomeView();
		yield return new WaitForSeconds (time);
		effectBeforeQuit ();
	}
	void showHomeView(){
		MenuOnlineMode.Instance.gameObject.SetActive(true);
		OnlineMenuHome home = MenuOnlineMode.Instance.ContainerTabObj.GetContainer (0).GetComponent<OnlineMenuHome>();
		// Copies each fill amount from the pipeline into the home view, one per fill part.
		for (int i = 0; i < ArrFillBodyMachine.Length; i++) {
			home.UpdateFullBrain(i, AllPipeLineObj.GetFillAmount(i));
		}
		MenuOnlineMode.Instance.OnlyTestFinishOnline (isStillOnboarding);
	}
}
