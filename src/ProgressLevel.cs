/*
 * Moves a fill image inside a mask to show a 0 to 100 percent progress value and labels it with
 * the percentage and level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ProgressLevel : MonoBehaviour {

	public Image MaskObj;
	public Image LevelContent;
	public Image LevelStroke;
	public Text TextLevel;
	public Text TextProgress;

	private float startX;
	private float addX;

	private RectTransform rectContent;

	private int Lv;

	/// <summary>
	/// For a mask 400 wide at local x 0: startX = -200 (its left edge) and addX = 4 per percent, so
	/// 50 percent lands at x = 0.
	/// </summary>
	void Start () {
		LevelStroke.transform.position = transform.position;
		RectTransform tempRectTransform = MaskObj.GetComponent<RectTransform>();
		startX = tempRectTransform.localPosition.x - tempRectTransform.sizeDelta.x * 0.5f ;
		addX = tempRectTransform.sizeDelta.x / 100f;
	}

	void OnEnable()
	{
		string progressText = TextProgress.text.Replace("%", string.Empty);
	}

	void OnDisable()
	{
		
	}

	/// <summary>
	/// Adds 3 every 0.5 s, wraps to 0 at 100, and restarts itself by name, so once started it loops
	/// until stopped.
	/// </summary>
	IEnumerator Test(int L)
	{
		yield return new WaitForSeconds(0.5f);

		L += 3;
		if(L >= 100)
			L = 0;
		UpdateProgress(L);
		StartCoroutine("Test",L);
	}

	/// <summary>
	/// Takes a 0 to 1 fraction; 0.456 floors to 45 percent.
	/// </summary>
	public void IncreaseLevel(float progress)
	{
		int pr = Mathf.FloorToInt(progress * 100);
		UpdateProgress(pr);
	}


	/// <summary>
	/// Depends on Start having set startX and addX; before that both are 0 and the fill tweens to x
	/// 0. The 0.2 s easeOutBack tween briefly overshoots the target.
	/// </summary>
	public void UpdateProgress(int progress)
	{
		rectContent = LevelContent.GetComponent<RectTransform>();
		var temp = rectContent.localPosition;
		temp.x = startX + progress * addX;
		LeanTween.move(rectContent, temp, 0.2f).setEase(LeanTweenType.easeOutBack);
		TextProgress.text = progress + "%";
		Lv = progress;
	}

	public void UpdateLevel(int level)
	{
		TextLevel.text = "Level " + level;
	}

	public int GetProgress()
	{
		return Lv;
	}
}
