/*
 * Popup that spawns a heart every 0.2 to 0.8 seconds for as long as it runs. Each heart rises 500
 * units over 2 s while fading over 1.6 s, and is destroyed when the fade ends. The OK override is
 * empty, so OK neither closes this popup nor removes its back-button entry.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BrainDudePopOutRateUs : BrainDudePopOutBase {

	public GameObject PrefabHeart;
	public GameObject CharacterObj;
	public GameObject CanvasCurrent;
	
	public override void Start()
	{
		base.Start();
		StartCoroutine("showHeart");
	}

	IEnumerator showHeart()
	{
		yield return new WaitForSeconds(UnityEngine.Random.Range(0.2f,0.8f));
		createHeart();
		// Starting a fresh copy of itself keeps hearts spawning for as long as this component runs
		// coroutines.
		StartCoroutine("showHeart");
	}

	private void createHeart()
	{
		GameObject go = GameObject.Instantiate<GameObject>(PrefabHeart, this.transform.position, Quaternion.identity);
		go.transform.parent = CanvasCurrent.transform;
		float k = UnityEngine.Random.Range(0.6f,1);
		go.transform.localScale = new Vector3(k,k,k);

		Vector3 pos = CharacterObj.transform.localPosition;
		// Hearts start 200 units below the character, spread from -200 up to 199 sideways with
		// integer Range, and tilt by up to 40 degrees either way.
		pos.x += UnityEngine.Random.Range(-200,200);
		pos.y -= 200;
		go.transform.localPosition = pos;
		Vector3 rot = CharacterObj.transform.localEulerAngles;
		rot.z = UnityEngine.Random.Range(-40,40);
		go.transform.localEulerAngles = rot;
		OMCommon.MoveToY(go,pos.y,pos.y + 500,2f,LeanTweenType.notUsed);
		Ulti.AlphaCanvasGroup(go, 0, 1.6f).setOnComplete(() => {Destroy(go);});
	}

	public override void clickButtonClose()
	{
		base.clickButtonClose();
	}
	public override void clickButtonOK()
	{
	}
}
