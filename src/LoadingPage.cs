/*
 * Runs a loading-screen animation that drops coffee beans into a glass in an endless chain. Each
 * effect call spawns one bean and starts StartBeanCoffee, which calls effect again a second later.
 * Start begins the chain on the first run, and OnEnable restarts it whenever the object is enabled
 * again after that.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class LoadingPage : MonoBehaviour
{
	public GameObject PrefabBeanCoffee;
	public Image GlassFull;
	public Canvas currentCanvas;
	public GameObject PosStart;
	public Text TextTips;
	public GameObject ContainerBean;
	public bool IsLoadingOnlyHaveCoffeeMachine;
	private bool isFirst = false;
	void Start()
	{
		GlassFull.fillAmount = 0.35f;
		if (!isFirst)
		{
			effect();
			StartCoroutine(StartBeanCoffee());
		}
		isFirst = true;
		if (!IsLoadingOnlyHaveCoffeeMachine)
		{
			TextTips.text = OMManagerMain.Instance.GetTextTips();
		}
	}
	void OnEnable()
	{
		if (isFirst)
		{
			effect();
			StartCoroutine(StartBeanCoffee());
		}
	}
	IEnumerator StartBeanCoffee()
	{
		yield return new WaitForSeconds(1f);
		effect();
	}
	/// <summary>
	/// A bean scales in, stretches and falls 550 local units, then fades after a 0.4 s delay. It is
	/// destroyed and adds 0.01 to the glass fill, which resets to 0 once it reaches 0.9, so the
	/// glass keeps cycling.
	/// </summary>
	void effect()
	{
		GameObject one = Instantiate(PrefabBeanCoffee, PosStart.transform.position, Quaternion.identity);
		one.transform.parent = ContainerBean.transform;
		one.transform.localScale = Vector3.zero;
		LeanTween.scale(one, Vector3.one, 0.3f).setOnComplete(
		() => {
			LeanTween.scaleY(one, 1.3f, 0.3f).setEase(LeanTweenType.easeInQuint);
			LeanTween.moveLocalY(one, one.transform.localPosition.y - 550f, 0.6f).setEase(LeanTweenType.easeInQuint);
			Ulti.AlphaCanvasGroup(one, 0f, 0.2f).setOnComplete(
				() => {
					Destroy(one);
					GlassFull.fillAmount += 0.01f;
					if (GlassFull.fillAmount >= 0.9f)
					{
						GlassFull.fillAmount = 0f;
					}
				}
			).setDelay(0.4f);
		});
		StartCoroutine(StartBeanCoffee());
	}
}
