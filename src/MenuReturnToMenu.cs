using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// "Return to menu?" dialog: Yes and No call the callbacks set by the opener, then the dialog
/// closes itself.
/// </summary>
public class MenuReturnToMenu : MonoBehaviour
{
	public delegate void OnClickButton();

	public Button ButtonYes;
	public Button ButtonNo;
	public Text TextBottom;
	/// <summary>
	/// One page per kind of question; ShowMenu shows the one at its index.
	/// </summary>
	public GameObject[] Pages;

	public OnClickButton OnClickButtonYes;
	public OnClickButton OnClickButtonNo;

	void Start()
	{
		ButtonYes.onClick.AddListener(() =>
		{
			if (OnClickButtonYes != null)
				OnClickButtonYes();
			Destroy(gameObject);
		});
		ButtonNo.onClick.AddListener(() =>
		{
			if (OnClickButtonNo != null)
				OnClickButtonNo();
			Destroy(gameObject);
		});
	}

	public void ShowMenu(int index)
	{
		for (int i = 0; i < Pages.Length; i++)
		{
			Pages[i].SetActive(i == index);
		}
	}

	public void SetTextBottom(string text)
	{
		TextBottom.text = text;
	}
}
