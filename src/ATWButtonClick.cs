using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Answer button of the older Around-the-World scene: shows one country (its flag or its name)
/// and reports it once when tapped, then dims and locks itself.
/// </summary>
public class ATWButtonClick : MonoBehaviour
{
	public delegate void OnClickDelegate(GameObject go, Country country);

	private OnClickDelegate onClick;

	private Country country;

	private Button ButtonComponent;

	private void Awake()
	{
		ButtonComponent = GetComponent<Button>();
	}

	void Start()
	{
		ButtonComponent.onClick.AddListener(OnClick);
	}

	private void OnClick()
	{
		if (onClick != null)
		{
			onClick(gameObject, country);
			SetEnable(false);
		}
	}

	/// <summary>
	/// An IMAGE button shows the country's flag, a TEXT button its name.
	/// </summary>
	public void Setup(OnClickDelegate onClickCallback, Country value, ButtonType type)
	{
		onClick = onClickCallback;
		country = value;
		if (type == ButtonType.IMAGE)
		{
			GetComponent<ChangeImageComponent>().SetImage(country.FlagImage);
		}
		else
		{
			SendMessage("SetTextMessage", country.Name);
		}
	}

	public void SetEnable(bool enable)
	{
		ButtonComponent.interactable = enable;
		if (enable == false)
		{
			GetComponent<CanvasGroup>().alpha = 0.5f;
		}
	}
}
