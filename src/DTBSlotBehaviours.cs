/*
 * Drives one bomb slot's display. An initializer picks the topic index, which is 0 fuse, 1 number,
 * 2 color-shape or 3 code, and fills that topic's child object. ChangeState then switches among
 * the active, correct, inactive and focus looks. currentTopic, set by the last initializer,
 * decides which child later calls such as SetCode, OnWrong and OnFocus touch. Indicator alpha and
 * tweens are reset before each state change so pulses never stack.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DTBSlotBehaviours : MonoBehaviour 
{
	public Color CorrectColor; 
	public Color ActiveColor; 
	public Image Indicator1; 
	public Image Indicator2; 
	public GameObject CorrectMark; 
	public GameObject[] TopicObjects;

	private SlotState state; 
	private int numberValue;
	private int currentTopic;

	private ColorShapeVariable colorShapeValue;

	void Start()
	{}

	void Update()
	{}

	/// <summary>
	/// Each listed state runs its handler; any other value leaves the slot unchanged.
	/// </summary>
	public void ChangeState(SlotState newState)
	{
		switch(newState)
		{
		case SlotState.Active: OnActive(); break;
		case SlotState.Correct: OnCorrect(); break;
		case SlotState.Inactive: OnInactive(); break; 
		case SlotState.Focus: OnFocus(); break;
		}
	}

	#region Fuse Topic 
	public void FuseInitialize()
	{
		currentTopic = 0;
		ShowContent(0);
	}
	#endregion

	#region Number Topic 
	/// <summary>
	/// The number is written now, but ShowContent(0) shows child 0, so the number child stays
	/// hidden until OnFocus shows it.
	/// </summary>
	public void NumberInitialize(int number)
	{
		currentTopic = 1;
		TopicObjects[currentTopic].GetComponent<Text>().text = number + string.Empty;
		ShowContent(0);
		numberValue = number;
	}
	#endregion

	#region ColorShap Topic 
	public void ColorShapeInitialize(ColorShapeVariable colorShape)
	{
		currentTopic = 2;
		ShowContent(0);
		colorShapeValue = colorShape;
		ChangeImageComponent changeImage = TopicObjects[2].GetComponent<ChangeImageComponent>();
		changeImage.SetImage(colorShape.Shape);
		changeImage.SetColor(colorShape.Color);
	}
	#endregion

	#region Code Topic 
	/// <summary>
	/// Unlike the other topics, the code child is shown at once with a "?" placeholder until
	/// SetCode fills it.
	/// </summary>
	public void CodeInitialize(int number)
	{
		currentTopic = 3;
		ShowContent(currentTopic);
		TopicObjects[currentTopic].GetComponent<Text>().text = "?";
		numberValue = number;
	}

	public void SetCode(int code)
	{
		TopicObjects[currentTopic].GetComponent<Text>().text = code + string.Empty;
	}

	public void CheckCode(bool isCorrect)
	{
		if(isCorrect)
		{
			TopicObjects[currentTopic].GetComponent<Text>().color = CorrectColor;
			Indicator1.color = CorrectColor;
			Indicator2.color = CorrectColor;
		}
		else
		{
			TopicObjects[3].GetComponent<Text>().color = ActiveColor;;
		}
	}

	public void ResetCode()
	{
		TopicObjects[currentTopic].GetComponent<Text>().color = Color.white;
		TopicObjects[currentTopic].GetComponent<Text>().text = "?";
		Indicator1.color = ActiveColor;
		Indicator2.color = ActiveColor;
	}
	#endregion

	/// <summary>
	/// Activating first runs Reset, which hides every child, so only the child at index ends up
	/// visible; index must be within TopicObjects.
	/// </summary>
	private void ShowContent(int index)
	{
		ChangeState(SlotState.Active);
		HideTopicObjects();
		TopicObjects[index].SetActive(true);
	}

	private void HideTopicObjects()
	{
		CorrectMark.SetActive(false); 
		for (int i = 0; i < TopicObjects.Length; ++i)
		{
			TopicObjects[i].SetActive(false);
		}
	}

	private void OnActive()
	{
		Reset();
		gameObject.SetActive(true);
		Indicator1.color = ActiveColor;
		Indicator2.color = ActiveColor;
	}

	/// <summary>
	/// Reset hides the topic content, then the mark pops from zero scale to full size in 0.15 s.
	/// </summary>
	private void OnCorrect()
	{
		Reset();
		Indicator1.color = CorrectColor;
		Indicator2.color = CorrectColor;
		CorrectMark.SetActive(true);
		CorrectMark.transform.localScale = new Vector3(0f, 0f, 0f);
		LeanTween.scale(CorrectMark, Vector3.one, 0.15f);
	}

	private void OnInactive()
	{
		Reset();
		gameObject.SetActive(false);
	}


	/// <summary>
	/// Shakes the current topic child between x - 0.04 and x + 0.04 world units, 0.05 s per leg,
	/// until StopAnimation restores orPosition after duration seconds.
	/// </summary>
	public void OnWrong(float duration)
	{

		Transform rectTransform = TopicObjects[currentTopic].transform;
		orPosition = rectTransform.position;
		rectTransform.position = new Vector2(orPosition.x - 0.04f, orPosition.y);
		int tweenId = LeanTween.moveX(TopicObjects[currentTopic], orPosition.x + 0.04f, 0.05f).setLoopPingPong().id;

		StartCoroutine(StopAnimation(tweenId, duration, rectTransform));
	}

	IEnumerator StopAnimation(int id, float duration, Transform rectTransform)
	{
		yield return new WaitForSeconds(duration);
		// Unity's object test is false once the object is destroyed, so restoring and cancelling
		// are skipped then.
		if(rectTransform.gameObject)
		{
			rectTransform.position = orPosition;
			LeanTween.cancel(id);
		}
	}


	private void Reset()
	{
		Indicator1.GetComponent<CanvasGroup>().alpha = 1f;
		Indicator2.GetComponent<CanvasGroup>().alpha = 1f;
		LeanTween.cancel(Indicator1.gameObject);
		LeanTween.cancel(Indicator2.gameObject);
		HideTopicObjects();
	}

	/// <summary>
	/// For number and color-shape slots this first reveals the hidden content, and ShowContent's
	/// Reset cancels any earlier pulse. The indicators then pulse alpha between 1 and 0.5 every 0.3
	/// s.
	/// </summary>
	private void OnFocus()
	{
		if(currentTopic == 2 || currentTopic == 1)
		{
			ShowContent(currentTopic);
		}

		LeanTween.alphaCanvas(Indicator1.GetComponent<CanvasGroup>(), 0.5f, 0.3f).setLoopPingPong();
		LeanTween.alphaCanvas(Indicator2.GetComponent<CanvasGroup>(), 0.5f, 0.3f).setLoopPingPong();
	}

	public void RemoveFocus()
	{
		Indicator1.GetComponent<CanvasGroup>().alpha = 1f;
		Indicator2.GetComponent<CanvasGroup>().alpha = 1f;
		LeanTween.cancel(Indicator1.gameObject);
		LeanTween.cancel(Indicator2.gameObject);
	}
	
	private Vector2 orPosition;
}
