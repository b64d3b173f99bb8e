/*
 * Answer button that passes its assigned Country to a callback when clicked. Setup hides the
 * button when no Country is given; otherwise it stores the callback and the country.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonCanvasBehaviours : MonoBehaviour 
{
	public delegate void OnClickDelegate(Country country);
	private OnClickDelegate onClick;
	private Country country;
	private bool isEnable = false;

	private Button ButtonComponent;

	/// <summary>
	/// Cached in Awake so that SetEnable works even when it is called before Start.
	/// </summary>
	void Awake()
	{
		ButtonComponent = GetComponent<Button> ();
	}
	void Start () 
	{
		ButtonComponent.onClick.AddListener (OnClick);
	}

	private void OnClick()
	{
		if (onClick != null)
			onClick (country);
		Debug.Log ("HI hi");
	}

	public void Setup(OnClickDelegate onClickCallback, Country? country)
	{
		if (country == null) 
		{
			gameObject.SetActive (false);
			return;
		}	
		onClick = onClickCallback;
		this.country = (Country)country;
	}
	public void SetEnable(bool enable)
	{
		ButtonComponent.interactable = enable;
	}

}
