/*
 * Reveals a set of characters in stages. The first is shown at once, characters 1 and 2 fade in
 * after one second, 3 and 4 half a second later, and then the power object appears. AllCharacter
 * needs at least five entries.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class OnBoardingIntro4 : MonoBehaviour
{
	public void StartIntro(bool isFirst)
	{
		if (isFirst)
		{
			OMCommon.AlphaCanvasGroup(base.gameObject, 1f, 0.5f, 1f);
		}
		this.AllCharacter[0].gameObject.SetActive(true);
		base.StartCoroutine("showEffect");
	}

	private IEnumerator showEffect()
	{
		yield return new WaitForSeconds(1f);
		this.showCharacter(1);
		this.showCharacter(2);
		yield return new WaitForSeconds(0.5f);
		this.showCharacter(3);
		this.showCharacter(4);
		yield return new WaitForSeconds(0.5f);
		this.PowerObj.gameObject.SetActive(true);
		OMCommon.AlphaCanvasGroup(this.PowerObj, 1f, 0.5f, 1f);
		yield break;
	}

	private void showCharacter(int index)
	{
		this.AllCharacter[index].gameObject.SetActive(true);
		OMCommon.AlphaCanvasGroup(this.AllCharacter[index], 1f, 0.5f, 1f);
	}

	public GameObject[] AllCharacter;

	public GameObject PowerObj;
}
