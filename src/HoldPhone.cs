/*
 * Slides this page to the origin on Start. Pressing OK slides it off upward and then destroys it,
 * and OnCloseThisPage fires at once, before that tween ends. During the magic-hand tutorial step,
 * MagicHand flashes over the OK button in a loop: 3 s hidden, then 2 s shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HoldPhone : MonoBehaviour {

	public Image Bg ;
	public Button ButtonOk ;

	public delegate void OnClosePage() ;
	public OnClosePage OnCloseThisPage ;

	public GameObject MagicHand ;

	void Start () {
		ButtonOk.onClick.AddListener(() => {
			LeanTween.move(this.gameObject, new Vector3(0,20,0), 0.3f).setEase(LeanTweenType.easeInQuint).setOnComplete(() => {
				Destroy(this.gameObject);
			});
			if(OnCloseThisPage != null){
				OnCloseThisPage();
			}
		});
		LeanTween.move(this.gameObject, new Vector3(0,0,0), 0.3f).setEase(LeanTweenType.easeOutQuint);

		if(GameData.Instance.IsTutorial == TutorialStep.STEP_MAGIC_HAND){
			StartCoroutine("autoShowMagicHand") ;
		}
	}

	IEnumerator autoShowMagicHand() {
		yield return new WaitForSeconds(3); 
		MagicHand.SetActive(true) ;
		MagicHand.transform.position = ButtonOk.transform.position ;
		yield return new WaitForSeconds(2); 
		MagicHand.SetActive(false) ;
		StartCoroutine("autoShowMagicHand") ;
	}
}
