/*
 * Builds a grid of row by column buttons from a text or image prefab and spaces them evenly inside
 * this RectTransform. Setup picks the prefab. CreateButtons destroys the previous buttons and
 * works out margins from the container size captured in Awake and the prefab size. It then
 * positions each new button and reorders Buttons through sufferedIndex. SetEnableAllButton
 * forwards to each button's ButtonCanvasBehaviours.
 */
using System.Collections.Generic;
using UnityEngine;

public class ButtonCanvasContainer : MonoBehaviour 
{
	public GameObject TextButtonPrefab;
	public GameObject ImageButtonPrefab;
	public int Row;
	public int Column;
	public ButtonType Type;
	public const int MARGIN = 20;

	private float verticalMargin;
	private float horizontalMargin;
	private Vector2 currentSize;
	private ButtonType currentType;

	[System.NonSerialized]
	public List<GameObject> Buttons = new List<GameObject>();

	void Awake()
	{
		currentSize = GetComponent<RectTransform> ().sizeDelta;
	}

	void Start () 
	{
		
	}

	public void Setup(int row, int column, ButtonType type, List<int> sufferedIndex)
	{
		currentType = type;
		switch (type) 
		{
		case ButtonType.IMAGE:
			CreateButtons (row, column, sufferedIndex, ImageButtonPrefab);
			break;
		case ButtonType.TEXT:
			CreateButtons (row, column, sufferedIndex, TextButtonPrefab);
			break;
		}
	}

	private void CreateButtons(int row, int column, List<int> sufferedIndex, GameObject prefab)
	{
		foreach (var button in Buttons) 
		{
			Destroy (button);
		}
		Buttons.Clear ();

		// Must run before positioning, because CalculateButtonPosition reads the margin fields.
		Vector2 margin = CalculateMargin (row, column, prefab.GetComponent<RectTransform> ().sizeDelta);
		horizontalMargin = margin.x;
		verticalMargin = margin.y;

		List<GameObject> createdButtons = new List<GameObject> ();
		for (int rowIndex = 0; rowIndex < row; rowIndex++) 
		{
			for (int columnIndex = 0; columnIndex < column; columnIndex++) 
			{
				GameObject button = Instantiate (prefab);
				button.transform.parent = gameObject.transform;
				RectTransform rectTransform = button.GetComponent<RectTransform> ();
				rectTransform.anchoredPosition = CalculateButtonPosition (rowIndex, columnIndex, rectTransform.sizeDelta);
				rectTransform.localScale = Vector3.one;
				rectTransform.localEulerAngles = Vector3.zero;
				createdButtons.Add (button);
				Buttons.Add (button);
			}
		}

		// sufferedIndex needs at least row*column valid indices. createdButtons[i] moves to slot
		// sufferedIndex[i], so {2,0,1} puts the first button at slot 2.
		for (int i = 0; i < Buttons.Count; i++) 
		{
			Buttons [sufferedIndex [i]] = createdButtons [i];
		}
	}

	private Vector2 CalculateButtonSize(int row, int column)
	{
		float width = (currentSize.x - horizontalMargin * (column + 1)) / column;
		float height = (currentSize.y - verticalMargin * (row + 1)) / row;
		return new Vector2 (width, height);
	}

	private Vector2 CalculateButtonPosition(int rowIndex, int columnIndex, Vector2 buttonSize)
	{
		// Offsets are measured from the container centre. For example, width 600, button width 100
		// and margin 50 put column 0 at -300+50+50 = -200 and column 1 at -50.
		float x = -currentSize.x / 2f + (buttonSize.x / 2f + horizontalMargin) + (buttonSize.x + horizontalMargin) * columnIndex;
		float y = -currentSize.y / 2f + (buttonSize.y / 2f + verticalMargin) + (buttonSize.y + verticalMargin) * rowIndex;
		return new Vector2 (x, y);
	}

	public void SetEnableAllButton(bool enable)
	{
		for (int i = 0; i < Buttons.Count; i++) 
		{
			Buttons [i].GetComponent<ButtonCanvasBehaviours> ().SetEnable (enable);
		}
	}

	/// <summary>
	/// Splits the space left over into column+1 equal gaps. For example, width 600 with three
	/// 100-wide buttons gives (600-300)/4 = 75; buttons that overfill the container give a negative
	/// margin.
	/// </summary>
	private Vector2 CalculateMargin(int row, int column, Vector2 buttonSize)
	{
		Vector2 margin = new Vector2 ();
		margin.x = (currentSize.x - column * buttonSize.x) / (column + 1);
		margin.y = (currentSize.y - row * buttonSize.y) / (row + 1);
		return margin;
	}
}
